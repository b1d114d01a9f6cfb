using UnityEngine;
/// <summary>
/// Twin of Move for the bed chair: each call slides it along local x for 0.8 s at 1/7 unit per
/// second, forward toward -x as Move slides, backward toward +x.
/// </summary>
[System.Serializable]
public class bed_chair : MonoBehaviour
{
    private float direction;
    private float tame;
    public void Update()
    {
        if (direction != 0)
        {
            tame += Time.deltaTime;
            transform.Translate(direction * Time.deltaTime / 7, 0, 0);
            if (tame > 0.8f)
                direction = 0;
        }
    }
    public void Bed_ChairForward()
    {
        direction = -1;
        tame = 0;
    }
    public void Bed_ChairBackward()
    {
        direction = 1;
        tame = 0;
    }
}
