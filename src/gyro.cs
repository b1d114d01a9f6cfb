using UnityEngine;
/// <summary>
/// The head follows the phone only while the gyro is on. PauseAuto turns it off on pause and on
/// again on resume or Menu.
/// </summary>
[System.Serializable]
public class gyro : MonoBehaviour
{
    public void gyro_enable()
    {
        Input.gyro.enabled = true;
    }
    public void gyro_disable()
    {
        Input.gyro.enabled = false;
    }
}
