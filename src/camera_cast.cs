/*
 * Each frame casts a 100-unit ray along the object's forward axis and acts on the collider it
 * hits, chosen by that collider's name. Holding the ray on "Paon" for more than 0.2 seconds sends
 * start_stop to the grandparent. Holding it on DoorD, Door2 or Door3 shows that door's prompt, and
 * after more than one second hides it and sends open to the door. Each door has its own gaze timer
 * and is_open flag, and a reset coroutine clears that flag ten seconds later so the door can open
 * again. Prompts come in two sets, chosen by the system language.
 */
using UnityEngine;
[System.Serializable]
public class camera_cast : MonoBehaviour
{
    /// <summary>
    /// Seconds the ray has stayed on "Paon". tame1 to tame3 do the same for the three doors, and
    /// each drops to 0 when the ray leaves its target.
    /// </summary>
    private float tame;
    private float tame1;
    private float tame2;
    private float tame3;
    private RaycastHit Hit;
    public GameObject sprate1;
    public GameObject sprate2;
    public GameObject sprate3;
    public GameObject sprate1_ch;
    public GameObject sprate2_ch;
    public GameObject sprate3_ch;
    /// <summary>
    /// Set when a door is opened by gaze. While it is set, that door's block takes its else branch,
    /// so no prompt shows and its timer stays at 0.
    /// </summary>
    private bool is_open1 = false;
    private bool is_open2 = false;
    private bool is_open3 = false;
    /// <summary>
    /// Holds the enum name of the system language, which is compared against the three Chinese
    /// names to choose the _ch prompts.
    /// </summary>
    private string language;
    public void Start()
    {
        language = Application.systemLanguage.ToString();
    }
    public void Update()
    {
        Debug.DrawRay(transform.position, this.gameObject.transform.TransformDirection(Vector3.forward) * 100, Color.green); //Lets us see the ray in the screen view
        Physics.Raycast(transform.position, this.gameObject.transform.TransformDirection(Vector3.forward), out Hit, 100);

        // The name checks below decide the target.
        if (Hit.transform != null)
        {
            if (Hit.collider.gameObject.name.Equals("Paon"))
            {
                tame += Time.deltaTime;
                // tame is not reset after sending, so start_stop goes out on every further frame
                // the ray stays on "Paon". At 60 fps the first send comes after about 13 frames.
                if (tame > 0.2f)
                    this.gameObject.transform.parent.parent.gameObject.SendMessage("start_stop");
            }
            else
                tame = 0;

            // The three door blocks run one after another each frame. While the ray is on one
            // door, the other two take their else branches, keeping their prompts hidden and their
            // timers at 0.
            if (Hit.collider.gameObject.name == "DoorD" && !is_open1)
            {
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate1_ch.SetActive(true);
                else
                    sprate1.SetActive(true);

                tame1 += Time.deltaTime;
                // Example: looking steadily at DoorD, tame1 passes 1 after just over a second. The
                // prompt hides, the door is sent open, and is_open1 blocks this door for the next
                // ten seconds.
                if (tame1 > 1 && !is_open1)
                {
                    if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                        sprate1_ch.SetActive(false);
                    else
                        sprate1.SetActive(false);
                    is_open1 = true;
                    Hit.collider.gameObject.SendMessage("open");
                    StartCoroutine(reset_open1());
                }
            }
            else
            {
                // Only the prompt for the current language is hidden here; the no-hit branch below
                // hides both sets.
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate1_ch.SetActive(false);
                else
                    sprate1.SetActive(false);
                tame1 = 0;
            }


            if (Hit.collider.gameObject.name == "Door2" && !is_open2)
            {
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate2_ch.SetActive(true);
                else
                    sprate2.SetActive(true);

                tame2 += Time.deltaTime;
                if (tame2 > 1 && !is_open2)
                {
                    if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                        sprate2_ch.SetActive(false);
                    else
                        sprate2.SetActive(false);

                    is_open2 = true;
                    Hit.collider.gameObject.SendMessage("open");
                    StartCoroutine(reset_open2());
                }
            }
            else
            {
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate2_ch.SetActive(false);
                else
                    sprate2.SetActive(false);

                tame2 = 0;
            }

            if (Hit.collider.gameObject.name == "Door3" && !is_open3)
            {
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate3_ch.SetActive(true);
                else
                    sprate3.SetActive(true);

                tame3 += Time.deltaTime;
                if (tame3 > 1 && !is_open3)
                {
                    if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                        sprate3_ch.SetActive(false);
                    else
                        sprate3.SetActive(false);

                    is_open3 = true;
                    Hit.collider.gameObject.SendMessage("open");
                    StartCoroutine(reset_open3());
                }
            }
            else
            {
                if (language.Equals("Chinese") || language.Equals("ChineseSimplified") || language.Equals("ChineseTraditional"))
                    sprate3_ch.SetActive(false);
                else
                    sprate3.SetActive(false);

                tame3 = 0;
            }
        }
        else
        {
            // Nothing hit is looking away from every target: the prompts hide and the timers reset.
            tame = tame1 = tame2 = tame3 = 0;
            sprate1.SetActive(false);
            sprate2.SetActive(false);
            sprate3.SetActive(false);
            sprate1_ch.SetActive(false);
            sprate2_ch.SetActive(false);
            sprate3_ch.SetActive(false);
        }
    }
    /// <summary>
    /// Re-enables gaze opening of door 1 ten seconds after it opened. reset_open2 and reset_open3 do
    /// the same for doors 2 and 3.
    /// </summary>
    public System.Collections.IEnumerator reset_open1()
    {
        yield return new WaitForSeconds(10);
        is_open1 = false;
    }
    public System.Collections.IEnumerator reset_open2()
    {
        yield return new WaitForSeconds(10);
        is_open2 = false;
    }
    public System.Collections.IEnumerator reset_open3()
    {
        yield return new WaitForSeconds(10);
        is_open3 = false;
    }
}
