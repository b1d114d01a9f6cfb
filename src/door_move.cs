/*
 * The door is swung about its local y axis. open sets khol_do so Update turns it down toward 90
 * degrees at 45 degrees per second. Ten seconds later close switches to band_kar_do, which turns
 * it back toward 180, and sends Band_Awaz to the "Sound Trigger 1" object. open and close each set
 * one flag and clear the other, so only one direction turns at a time. open is a coroutine and
 * must be started as one for the wait to happen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class door_move : MonoBehaviour
{
    public bool khol_do;

    public bool band_kar_do;

    public AudioClip Khol_do_sound;

    public door_move()
    {
    }

    public IEnumerator open()
    {
        this.khol_do = true;
        this.band_kar_do = false;
        this.GetComponent<AudioSource>().Play();
        // WaitForSeconds uses scaled time, so the countdown halts while timeScale is 0.
        yield return new WaitForSeconds(10);
        this.close();
    }

    public virtual void close()
    {
        this.band_kar_do = true;
        GameObject.Find("Sound Trigger 1").SendMessage("Band_Awaz");
        this.khol_do = false;
    }

    public virtual void Update()
    {
        if (this.khol_do)
        {
            // Starting from 180 the door reaches 90 in two seconds; it can end up to one frame's
            // step below 90.
            if (!(this.transform.localEulerAngles.y <= 90))
            {
                Vector3 vector = this.transform.localEulerAngles;
                vector.y = this.transform.localEulerAngles.y - Time.deltaTime * 45;
                this.transform.localEulerAngles = vector;
            }
        }

        if (this.band_kar_do)
        {
            // It can likewise end up to one frame's step past 180.
            if (!(this.transform.localEulerAngles.y >= 180))
            {
                Vector3 vector = this.transform.localEulerAngles;
                vector.y = this.transform.localEulerAngles.y + Time.deltaTime * 45;
                this.transform.localEulerAngles = vector;
            }
        }
    }

    public virtual void Main()
    {
    }
}
