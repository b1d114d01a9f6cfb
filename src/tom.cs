/*
 * Pauses or plays this object's AudioSource when sent Pause_Sound or Start_Sound messages.
 */
using UnityEngine;
[System.Serializable]
public class tom : MonoBehaviour
{
    public void Start()
    {
    }
    public void Pause_Sound()
    {
        GetComponent<AudioSource>().Pause();
    }
    public void Start_Sound()
    {
        GetComponent<AudioSource>().Play();
    }
}
