/*
 * Draws a start screen scaled from a 1280x800 layout. The play button switches to a loading
 * screen, which loads the next scene on a tap or after a timeout; Escape quits.
 */
using UnityEngine;
[System.Serializable]
public class menu : MonoBehaviour
{
    public Texture patti;
    private float native_width = 1280;
    private float native_height = 800;
    public GUIStyle loading_;
    private float waqt;
    private bool loding = false;
    public GUIStyle play_btn;
    public GUIStyle mgames;

    public void Start()
    {
    }
    public void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
            Application.Quit();
    }
    public void OnGUI()
    {
        // Example: a 1920x1200 screen gives rx = ry = 1.5, so every Rect below is written in
        // 1280x800 units.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;

        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        if (loding)
        {
            if (GUI.Button(new Rect(0, 0, native_width, native_height), string.Empty, loading_))
                Application.LoadLevel("Dino_Jungle_patch3");

            // waqt grows on every OnGUI call, and Unity can make more than one call per frame, so
            // the timeout can come before ten real seconds.
            waqt += Time.deltaTime;
            if (waqt > 10)
                Application.LoadLevel("Dino_Jungle_patch3");

        }
        else
        {
            GUI.DrawTexture(new Rect(0, 535, 1280, 265), patti);
            if (GUI.Button(new Rect(625, 702, 306, 98), string.Empty, play_btn))
            {
                loding = true;
                gameObject.SendMessage("HideBanner");
            }

            if (GUI.Button(new Rect(289, 702, 306, 98), string.Empty, mgames))
                Application.OpenURL("market://search?q=pub:App Syridex");
        }
    }
}
