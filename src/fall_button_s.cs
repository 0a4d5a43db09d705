using System;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Fall control on "gui_drawer"; rotate_button_s refuses to rotate while it is pressed.
/// </summary>
[Serializable]
public class fall_button_s : MonoBehaviour
{
    public int press;
}
