/*
 * Draws a fixed two-line credit label over the whole screen at GUI depth -1, so its placement and
 * look come entirely from current_font.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class music_by_s : MonoBehaviour
{
    public GUIStyle current_font;

    public music_by_s()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1;
        GUI.Label(new Rect(0, 0, Screen.width, Screen.height),
            "Music By \n Sam Porter", this.current_font);
    }

    public virtual void Main()
    {
    }
}
