/*
 * Each frame snaps this object to banda's position, 0.75 units lower, and sets its yaw to face
 * opposite the cameras object's yaw.
 */
using UnityEngine;
[System.Serializable]
public class height_factor : MonoBehaviour
{
    public GameObject banda;
    public GameObject cameras;
    Vector3 fwd_cameras;
    public void Start()
    {
    }
    public void Update()
    {
        Vector3 position = transform.position;
        position.x = banda.transform.position.x;
        transform.position = position;

        position = transform.position;
        position.y = banda.transform.position.y - 0.75f;
        transform.position = position;

        position = transform.position;
        position.z = banda.transform.position.z;
        transform.position = position;

        Vector3 angles = transform.eulerAngles;
        // Example: cameras at yaw 30 gives this object a yaw of 210.
        angles.y = cameras.transform.eulerAngles.y + 180;
        transform.eulerAngles = angles;
    }
}
