/*
 * Stretches back_image over the whole screen on every GUI pass, reading the screen size each time
 * so the picture follows resolution changes.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class back_image_s : MonoBehaviour
{
    public Texture2D back_image;

    public back_image_s()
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
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),
            this.back_image);
    }

    public virtual void Main()
    {
    }
}
