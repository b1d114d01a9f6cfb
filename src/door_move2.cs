/*
 * Swings a door between local yaw 180 and 90 at 45 degrees per second. open starts the swing and a
 * sound, and ten seconds later close swings the door back and sends Band_Awaz to the object named
 * "Sound Trigger 2".
 */
using UnityEngine;
[System.Serializable]
public class door_move2 : MonoBehaviour
{
    bool khol_do = false;
    bool band_kar_do = false;
    public AudioClip Khol_do_sound;
    public System.Collections.IEnumerator open()
    {
        khol_do = true;
        band_kar_do = false;
        GetComponent<AudioSource>().Play();
        yield return new WaitForSeconds(10);
        close();
    }
    public void close()
    {
        band_kar_do = true;
        GameObject.Find("Sound Trigger 2").SendMessage("Band_Awaz");
        khol_do = false;
    }
    public void Update()
    {
        // Opening stops once yaw reaches 90, which takes two seconds from 180.
        if (khol_do)
            if (transform.localEulerAngles.y > 90)
            {
                Vector3 angles = transform.localEulerAngles;
                angles.y = transform.localEulerAngles.y - Time.deltaTime * 45;
                transform.localEulerAngles = angles;
            }
        if (band_kar_do)
            if (transform.localEulerAngles.y < 180)
            {
                Vector3 angles = transform.localEulerAngles;
                angles.y = transform.localEulerAngles.y + Time.deltaTime * 45;
                transform.localEulerAngles = angles;
            }
    }
}
