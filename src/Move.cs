/*
 * Once En_Move is called, Update slides the object along its local negative x axis at one seventh
 * of a unit per second until tame has accumulated more than 0.8 seconds.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class Move : MonoBehaviour
{
    public bool en_chair;

    public float tame;

    public Move()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (this.en_chair)
        {
            this.tame = this.tame + Time.deltaTime;
            // Translate works in local space here, and -deltaTime / 7 gives 1/7 unit per second.
            this.transform.Translate(-Time.deltaTime / 7, 0, 0);
            // Because tame is only ever added to, an En_Move call after the limit moves the object
            // for a single frame before stopping again.
            if (!(this.tame <= 0.8f))
            {
                this.en_chair = false;
            }
        }
    }

    public virtual void En_Move()
    {
        this.en_chair = true;
    }

    public virtual void Main()
    {
    }
}
