/*
 * While walking is on, the object moves across the horizontal plane in the direction its first
 * child faces. start_stop toggles walking and swaps a material's texture between green (walking)
 * and red (stopped). It also plays or stops the clip, then ignores further calls for two seconds.
 * Each indicator has a normal and a _CH texture, chosen from the system language. Play_Sound and
 * Stop_Sound read language, which Start fills, so they must not run before Start.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class walk : MonoBehaviour
{
    public Texture green;

    public Texture red;

    public Texture green_CH;

    public Texture red_CH;

    public Material mat;

    public float speed;

    public AudioClip sound;

    /// <summary>
    /// Filled in Start from the system language.
    /// </summary>
    private string language;

    private bool walking;

    /// <summary>
    /// True during the two-second lockout after an accepted toggle.
    /// </summary>
    private bool can_call;

    public walk()
    {
    }

    public virtual void Awake()
    {
        // The screen stays awake, so a hands-free walk never dims the display.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Default stopped indicator; Start may replace it with red_CH.
        this.mat.mainTexture = this.red;
    }

    public virtual void Start()
    {
        this.language = Application.systemLanguage.ToString();
        // Any Chinese system language selects the _CH indicator textures. The same test is
        // repeated in Play_Sound and Stop_Sound.
        if (this.language.Equals("Chinese") || this.language == "ChineseSimplified" || this.language == "ChineseTraditional")
        {
            this.mat.mainTexture = this.red_CH;
        }
        else
        {
            this.mat.mainTexture = this.red;
        }
    }

    public virtual void start_stop()
    {
        // Calls made while the lockout is active are dropped, so a burst of triggers toggles only
        // once.
        if (!this.can_call)
        {
            this.can_call = true;
            if (!this.walking)
            {
                this.Play_Sound();
            }
            else
            {
                this.Stop_Sound();
            }

            // Invoke runs on scaled time, so at timeScale 0 the lockout does not end.
            this.Invoke("can_call_false", 2);
        }
    }

    public virtual void Play_Sound()
    {
        if (this.language.Equals("Chinese") || this.language == "ChineseSimplified" || this.language == "ChineseTraditional")
        {
            this.mat.mainTexture = this.green_CH;
        }
        else
        {
            this.mat.mainTexture = this.green;
        }

        this.walking = true;
        // The clip is assigned before Play so the source plays this sound whatever it held before.
        this.GetComponent<AudioSource>().clip = this.sound;
        this.GetComponent<AudioSource>().Play();
    }

    public virtual void Stop_Sound()
    {
        if (this.language.Equals("Chinese") || this.language == "ChineseSimplified" || this.language == "ChineseTraditional")
        {
            this.mat.mainTexture = this.red_CH;
        }
        else
        {
            this.mat.mainTexture = this.red;
        }

        this.walking = false;
        this.GetComponent<AudioSource>().clip = this.sound;
        this.GetComponent<AudioSource>().Stop();
    }

    public virtual void can_call_false()
    {
        // Ends the lockout started in start_stop.
        this.can_call = false;
    }

    public virtual void Update()
    {
        if (this.walking)
        {
            // The first child's forward vector has its y dropped and is not renormalised. At 60
            // degrees pitch the horizontal length is 0.5, which halves the speed. GetChild(0)
            // needs at least one child.
            this.transform.position = this.transform.position + new Vector3(this.transform.GetChild(0).gameObject.transform.TransformDirection(Vector3.forward).x, 0, this.transform.GetChild(0).gameObject.transform.TransformDirection(Vector3.forward).z) * this.speed * Time.deltaTime;
        }
    }

    public virtual void Main()
    {
    }
}
