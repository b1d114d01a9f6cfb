/*
 * Moves the object along the children of waypoint_parent in order, steering toward the current one
 * and moving forward at speed units per second. A waypoint counts as reached within 10 units on
 * the XZ plane. After the last one, the object stops or, with loop set, starts over at the first.
 */
using UnityEngine;
[System.Serializable]
public class waypoint : MonoBehaviour
{
    public GameObject waypoint_parent;
    public float speed = 0.0f;
    float distance = 0.0f;
    int point = 0;
    int i = 0;
    public bool loop = false;
    bool stopped = false;
    Transform[] waypoint_transform;
    public void Awake()
    {
        point = 0;
        // The children are cached only once, here, so waypoints added later are not visited.
        waypoint_transform = new Transform[waypoint_parent.transform.GetChildCount()];
        i = 0;
        for (; i < waypoint_parent.transform.GetChildCount(); i++)
            waypoint_transform[i] = waypoint_parent.transform.GetChild(i).transform;
    }
    public void Update()
    {
        if (!stopped)
        {
            distance = Vector2.Distance(new Vector2(transform.position.x, transform.position.z), new Vector2(waypoint_transform[point].position.x, waypoint_transform[point].position.z));
            // The Slerp factor is speed times deltaTime, so with speed 5 at 60 fps the turn covers
            // about 8% of the remaining angle each frame.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(waypoint_transform[point].position - transform.position), speed * Time.deltaTime);
            //for moving toward a particular point
            transform.position += transform.forward * speed * Time.deltaTime; //for forward direction

            if (distance < 10)
            {
                if (point == waypoint_parent.transform.GetChildCount() - 1)
                {
                    if (loop == false)
                        stopped = true;
                    else
                        point = 0;
                }
                else
                    point += 1; //current position to next one

            }
        }
    }
    // GirlAnim's messages: she walks her path only between En_Walk and Di_Walk.
    public void En_Walk()
    {
        enabled = true;
    }
    public void Di_Walk()
    {
        enabled = false;
    }
}
