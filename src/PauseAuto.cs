/*
 * Escape toggles a pause state held in isgp. Pausing pauses or stops the tom, girl and band
 * sounds, disables gyro input by message and sets timeScale to 0. Resuming restores time, restarts
 * those sounds and re-enables the gyro. While paused, OnGUI draws the pause texture and two
 * buttons in a 1280x800 layout scaled to the real screen. One button loads the Menu scene and the
 * other resumes. en_sound, set by the girl_sound message, decides whether the girl's sound
 * restarts on resume.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class PauseAuto : MonoBehaviour
{
    /// <summary>
    /// True while the pause screen is shown and time is stopped.
    /// </summary>
    private bool isgp;

    /// <summary>
    /// Only girl_sound sets this, and nothing here clears it.
    /// </summary>
    private bool en_sound;

    private float native_width;

    private float native_height;

    public Texture gp_tex;

    public GUIStyle resume;

    public GUIStyle menu_btn;

    public GameObject banda;

    public GameObject girl;

    public GameObject tom;

    public PauseAuto()
    {
        // Design resolution; every Rect in OnGUI is given in this 1280x800 space.
        this.native_width = 1280;
        this.native_height = 800;
    }

    public virtual void OnGUI()
    {
        float rx = Screen.width / this.native_width;
        float ry = Screen.height / this.native_height;
        // Example: on a 1920x1200 screen rx = ry = 1.5, so the button at x 506 is drawn at x 759.
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));
        if (this.isgp)
        {
            // Centers the texture on (640, 400), the middle of the design space; width / 2 is
            // integer division.
            GUI.DrawTexture(new Rect(640 - this.gp_tex.width / 2, 400 - this.gp_tex.height / 2, this.gp_tex.width, this.gp_tex.height), this.gp_tex);
            if (GUI.Button(new Rect(506f, 420f, 104f, 90f), string.Empty, this.menu_btn))
            {
                // timeScale is static and outlives the scene load, so it is reset first or the
                // menu would start frozen.
                Time.timeScale = 1f;
                this.gameObject.SendMessage("gyro_enable");
                Application.LoadLevel("Menu");
            }

            if (GUI.Button(new Rect(670f, 420f, 104f, 90f), string.Empty, this.resume))
            {
                Time.timeScale = 1f;
                this.tom.SendMessage("Start_Sound");
                if (this.en_sound)
                {
                    this.girl.SendMessage("Start_Sound");
                }

                this.gameObject.SendMessage("gyro_enable");
                this.banda.SendMessage("Play_Sound");
                this.isgp = false;
            }
        }
    }

    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // These run on every Escape press, pausing or resuming; the resume branch then
            // restarts the sounds.
            this.tom.SendMessage("Pause_Sound");
            this.girl.SendMessage("Pause_Sound");
            this.banda.SendMessage("Stop_Sound");
            if (this.isgp)
            {
                Time.timeScale = 1f;
                this.tom.SendMessage("Start_Sound");
                if (this.en_sound)
                {
                    this.girl.SendMessage("Start_Sound");
                }

                this.gameObject.SendMessage("gyro_enable");
                this.banda.SendMessage("Play_Sound");
                this.isgp = false;
            }
            else
            {
                this.gameObject.SendMessage("gyro_disable");
                // Code driven by Time.deltaTime, such as Move, door_move and walk, stops moving,
                // while Update and OnGUI still run so Escape and the buttons keep working.
                Time.timeScale = 0f;
                this.isgp = true;
            }
        }
    }

    public virtual void girl_sound()
    {
        this.en_sound = true;
    }

    public virtual void Main()
    {
    }
}
