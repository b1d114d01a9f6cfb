/*
 * Moves the object 0.05 units toward -z each frame, which is 3 units per second at 60 fps.
 */
using UnityEngine;
[System.Serializable]
public class move_dino_seedha : MonoBehaviour
{
    public void Start()
    {
    }
    // Update is called once per frame
    public void Update()
    {
        Vector3 position = transform.position;
        position.z = transform.position.z - 0.05f;
        transform.position = position;
    }
}
