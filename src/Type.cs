/*
 * T_En, run as a coroutine, plays this object's AudioSource after half a second; T_Di stops it.
 */
using UnityEngine;
[System.Serializable]
public class Type : MonoBehaviour
{
    public System.Collections.IEnumerator T_En()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<AudioSource>().Play();
    }
    public void T_Di()
    {
        GetComponent<AudioSource>().Stop();
    }
}
