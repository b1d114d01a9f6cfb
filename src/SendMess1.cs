/*
 * When a collider tagged "Player" enters this trigger, the "open" message goes to the assigned
 * door object, which door_move handles by swinging open and closing ten seconds later.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript;
using UnityScript.Lang;

[Serializable]
public class SendMess1 : MonoBehaviour
{
    public GameObject door;

    public SendMess1()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Other tags are ignored, and each entry sends open again, starting another ten-second
        // close timer alongside any already running.
        if (other.GetComponent<Collider>().tag == "Player")
        {
            this.door.SendMessage("open");
        }
    }

    public virtual void Main()
    {
    }
}
