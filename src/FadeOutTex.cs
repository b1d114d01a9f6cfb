/*
 * Each OnGUI call moves the attached GUITexture's color part of the way toward Color.clear, so the
 * texture fades out over time.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class FadeOutTex : MonoBehaviour
{
    public float ForTex;

    public float fadeSpeed;

    public FadeOutTex()
    {
        this.fadeSpeed = 1.5f;
    }

    public virtual void Start()
    {
    }

    public virtual void OnGUI()
    {
        this.FadeToClear();
    }

    public virtual void FadeToClear()
    {
        // Lerp's t is fadeSpeed * deltaTime, so at 1.5 and a 0.02 s frame each call closes 3% of
        // the remaining gap and the steps shrink as the color nears clear.
        this.GetComponent<GUITexture>().color = Color.Lerp(this.GetComponent<GUITexture>().color, Color.clear, this.fadeSpeed * Time.deltaTime);
    }

    public virtual void Main()
    {
    }
}
