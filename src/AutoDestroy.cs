/*
 * Counts time down each frame and destroys its object once it drops below zero.
 */
using UnityEngine;
[System.Serializable]
public class AutoDestroy : MonoBehaviour
{
    public float time;
    public void Update()
    {
        time -= Time.deltaTime;
        if (time >= 0) return;
        Destroy(gameObject);
    }
}
