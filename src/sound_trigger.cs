using UnityEngine;
/// <summary>
/// Sits on "Sound Trigger 1" and "Sound Trigger 2"; a closing door sends Band_Awaz for its sound.
/// </summary>
[System.Serializable]
public class sound_trigger : MonoBehaviour
{
    public void Band_Awaz()
    {
        GetComponent<AudioSource>().Play();
    }
}
