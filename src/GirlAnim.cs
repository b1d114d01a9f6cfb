/*
 * Drives a character as a set of Animator integer parameters, timers and coroutines. Update
 * measures her distance to insan. Within 1.1 units she stops, faces it, greets it and plays the
 * take clip on timers. Past 1.15 units she starts walking again through walk_again. Trigger
 * colliders tagged Type, Think and Cartoons start timed typing, yawning and watching routines,
 * each ending in walk_again, and other objects are signalled with SendMessage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;



[Serializable]
public class GirlAnim : MonoBehaviour
{
	/// <summary>
	/// Nothing in this class sets en to false, so the sit check in Update depends only on the
	/// Animator parameters.
	/// </summary>
	private bool en = true;

	private bool en_hello;

	private bool en_auto;

	private bool en_man;

	private bool en_walk;

	private bool en_hello_sound;

	private bool en_take;

	private bool en_walk_stop;

	public bool en_girl;

	/// <summary>
	/// tame counts time since start. tame1 paces the greeting and tame2 paces the take clip while
	/// she is near insan.
	/// </summary>
	private float tame;

	private float tame1;

	private float tame2;

	private float tame3;

	public Transform target;

	public Transform insan;

	public Transform cartoon_screen;

	public GameObject write;

	public GameObject mycol;

	public GameObject banda;

	public GameObject pillow;

	public GameObject think;

	public GameObject chair;

	public GameObject bedchair;

	public AudioClip walk;

	public AudioClip take;

	public Animator anim;

	[NonSerialized]
	public static bool idleState;

	public virtual void Start()
	{
		// Setting en_hello_sound lets the first approach trigger a greeting.
		en_hello_sound = true;
		en_walk_stop = true;
	}

	public virtual void Update()
	{
		float distance = Vector3.Distance(transform.position, insan.transform.position);
		// Between 1.1 and 1.15 neither branch runs, so at 1.12 nothing changes and she doesn't
		// flip between stopping and walking at the edge.
		if (!(distance >= 1.1f))
		{
			// The walk clip stops while she stands; the take clip plays out.
			if (GetComponent<AudioSource>().clip != take)
			{
				GetComponent<AudioSource>().clip = walk;
				GetComponent<AudioSource>().Stop();
			}
			// Only walk_again sets en_hello, so she ignores insan until a walk cycle has begun.
			if (en_hello)
			{
				tame1 += Time.deltaTime;
				tame2 += Time.deltaTime;
				anim.SetInteger("Hello", 0);
				gameObject.SendMessage("Di_Walk");
				anim.SetInteger("Walk", 2);
				en_walk = true;
				en_take = true;
				transform.LookAt(insan);
				// Zeroing x and z after LookAt keeps only the yaw, so she stays upright when the
				// target is higher or lower.
				Vector3 eulerAngles = transform.eulerAngles;
				eulerAngles.x = 0;
				transform.eulerAngles = eulerAngles;
				Vector3 eulerAngles2 = transform.eulerAngles;
				eulerAngles2.z = 0;
				transform.eulerAngles = eulerAngles2;
				// Once tame1 passes 1 second, hello_sound clears en_hello_sound. She then greets
				// only once until leaving sets the flag again.
				if (!(tame1 <= 1f) && en_hello_sound)
				{
					StartCoroutine(hello_sound());
					tame1 = 0f;
				}
				// take_side resets tame2, so the take clip repeats every 30 seconds while she
				// stays near.
				if (!(tame2 <= 30f) && en_take)
				{
					take_side();
				}
			}
		}
		else if (!(distance <= 1.15f) && en_walk)
		{
			// Clearing en_walk makes this branch run once per departure. The reset flags and
			// timers let the next approach greet again.
			StartCoroutine(walk_again());
			en_walk = false;
			en_hello_sound = true;
			en_take = false;
			tame1 = 0f;
			tame2 = 0f;
		}
		tame += Time.deltaTime;
		// tame is never reset, so after 10 seconds these checks run every frame.
		if (!(tame <= 10f))
		{
			if (en_girl && !(tame <= 10f))
			{
				// Yaw drops 80 degrees per second until it is 2 or less, so from 90 it takes about
				// 1.1 seconds.
				if (!(transform.localEulerAngles.y <= 2f))
				{
					Vector3 localEulerAngles = transform.localEulerAngles;
					localEulerAngles.y = transform.localEulerAngles.y - Time.deltaTime * 80f;
					transform.localEulerAngles = localEulerAngles;
				}
				else
				{
					en_girl = false;
				}
			}
			// walk_again later sets Walk to 1, which stops this check from firing again.
			if (this.en && anim.GetInteger("Sit") == 0 && anim.GetInteger("Walk") == 0)
			{
				anim.SetInteger("Sit", 2);
				chair.SendMessage("En_Move");
				StartCoroutine(walk_again());
			}
		}
	}

	public virtual IEnumerator hello_sound()
	{
		en_hello_sound = false;
		anim.SetInteger("Hello", 1);
		pillow.SendMessage("Start_Sound");
		yield return new WaitForSeconds(3f);
		anim.SetInteger("Hello", 2);
	}

	public virtual void take_side()
	{
		anim.SetInteger("Walk", 2);
		GetComponent<AudioSource>().clip = take;
		GetComponent<AudioSource>().Play();
		tame2 = 0f;
	}

	/// <summary>
	/// After 1 second she idles and accepts greetings, then 2 seconds later she walks with the walk
	/// clip.
	/// </summary>
	public virtual IEnumerator walk_again()
	{
		yield return new WaitForSeconds(1f);
		anim.SetInteger("Idle", 1);
		// en_man is set only by Man_bol.
		if (en_man)
		{
			banda.SendMessage("girl_sound");
		}
		en_hello = true;
		yield return new WaitForSeconds(2f);
		anim.SetInteger("Walk", 1);
		gameObject.SendMessage("En_Walk");
		GetComponent<AudioSource>().clip = walk;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(5f);
	}

	/// <summary>
	/// She stands for 40 seconds and yawns for 3, then walks again.
	/// </summary>
	public virtual IEnumerator think_yawn()
	{
		anim.SetInteger("Walk", 2);
		gameObject.SendMessage("Di_Walk");
		yield return new WaitForSeconds(40f);
		anim.SetInteger("Yawn", 1);
		think.SendMessage("Sound_En");
		yield return new WaitForSeconds(3f);
		anim.SetInteger("Yawn", 2);
		think.SendMessage("Sound_Di");
		StartCoroutine(walk_again());
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.GetComponent<Collider>().tag == "Type")
		{
			GetComponent<AudioSource>().clip = walk;
			GetComponent<AudioSource>().Stop();
			transform.LookAt(target);
			Vector3 eulerAngles = transform.eulerAngles;
			eulerAngles.x = 0;
			transform.eulerAngles = eulerAngles;
			Vector3 eulerAngles2 = transform.eulerAngles;
			eulerAngles2.z = 0;
			transform.eulerAngles = eulerAngles2;
			// Snaps her to a fixed world position at the desk before typing starts.
			transform.position = new Vector3(1.32f, 0f, -1.1f);
			anim.SetInteger("Walk", 2);
			gameObject.SendMessage("Di_Walk");
			StartCoroutine(desk_typing());
		}
		else if (other.gameObject.GetComponent<Collider>().tag == "Think")
		{
			GetComponent<AudioSource>().clip = walk;
			GetComponent<AudioSource>().Stop();
			StartCoroutine(think_yawn());
		}
		else if (other.gameObject.GetComponent<Collider>().tag == "Cartoons")
		{
			GetComponent<AudioSource>().clip = walk;
			GetComponent<AudioSource>().Stop();
			StartCoroutine(watch_cartoons());
		}
	}

	/// <summary>
	/// The chair moves forward, typing runs for 40 seconds with write enabled, then the chair moves
	/// back and walking resumes after about 43 seconds in total.
	/// </summary>
	public virtual IEnumerator desk_typing()
	{
		yield return new WaitForSeconds(0.5f);
		bedchair.SendMessage("Bed_ChairForward");
		anim.SetInteger("Typing", 1);
		yield return new WaitForSeconds(2f);
		anim.SetInteger("Typing", 2);
		write.SendMessage("T_En");
		yield return new WaitForSeconds(40f);
		write.SendMessage("T_Di");
		bedchair.SendMessage("Bed_ChairBackward");
		anim.SetInteger("Typing", 3);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine(walk_again());
	}

	public virtual void Start_Sound()
	{
		GetComponent<AudioSource>().clip = walk;
		GetComponent<AudioSource>().Play();
	}

	public virtual void Pause_Sound()
	{
		GetComponent<AudioSource>().clip = walk;
		GetComponent<AudioSource>().Pause();
	}

	public virtual void Auto_bol()
	{
		en_auto = true;
		en_man = false;
	}

	public virtual void Man_bol()
	{
		en_auto = false;
		en_man = true;
	}

	/// <summary>
	/// She faces cartoon_screen for 40 seconds and then walks again.
	/// </summary>
	public virtual IEnumerator watch_cartoons()
	{
		anim.SetInteger("Walk", 2);
		gameObject.SendMessage("Di_Walk");
		transform.LookAt(cartoon_screen);
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.x = 0;
		transform.eulerAngles = eulerAngles;
		Vector3 eulerAngles2 = transform.eulerAngles;
		eulerAngles2.z = 0;
		transform.eulerAngles = eulerAngles2;
		yield return new WaitForSeconds(40f);
		StartCoroutine(walk_again());
	}

}
