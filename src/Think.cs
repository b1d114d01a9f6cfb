/*
 * Sound_En, run as a coroutine, plays this object's AudioSource after half a second; Sound_Di
 * stops it at once.
 */
using UnityEngine;
[System.Serializable]
public class Think : MonoBehaviour
{
    public void Start()
    {
    }
    public void Update()
    {
    }
    public System.Collections.IEnumerator Sound_En()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().Play();
    }
    public void Sound_Di()
    {
        GetComponent<AudioSource>().Stop();
    }
}
