using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Fall control on "gui_drawer": pressed while "down" or "s" is held, and the falling column
/// then drops a row every frame; rotate_button_s refuses to rotate meanwhile.
/// </summary>
[Serializable]
public class fall_button_s : MonoBehaviour
{
    public int press;

    public virtual void Update()
    {
        if (Input.GetKey("down") || Input.GetKey("s"))
        {
            this.press = 1;
        }
        else
        {
            this.press = 0;
        }
    }
}
