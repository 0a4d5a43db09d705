/*
 * Shows an exit button at the bottom edge, just right of centre, that grows by a tenth while the
 * mouse is over it and quits the application on a left click there. Start fixes its rectangle once
 * from the screen size, Update hit-tests the mouse each frame and sets scale, and OnGUI draws the
 * texture enlarged around its centre by that scale.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_exit_s : MonoBehaviour
{
    public Texture2D image;

    [HideInInspector]
    public float touch_x;

    [HideInInspector]
    public float touch_y;

    [HideInInspector]
    public float width;

    [HideInInspector]
    public float height;

    [HideInInspector]
    public float mask_width;

    [HideInInspector]
    public float mask_height;

    [HideInInspector]
    public float x;

    [HideInInspector]
    public float y;

    [HideInInspector]
    public float mask_x;

    [HideInInspector]
    public float mask_y;

    private float scale;

    private start_s start_s;

    public button_exit_s()
    {
        this.scale = 1f;
    }

    public virtual void Start()
    {
        // For an 800x480 screen: width 100, height about 73.8, x = 400 - 50 + 100 = 450, y about
        // 406.2, so the left edge sits half a width right of centre.
        this.width = Screen.width / 8f;
        this.height = Screen.height / 6.5f;
        this.x = Screen.width / 2f - this.width / 2f + this.width;
        this.y = Screen.height - this.height;
        this.mask_width = this.width;
        this.mask_height = this.height;
        this.mask_x = this.x;
        this.mask_y = this.y;
        if (this.mask_width != this.width)
        {
            this.mask_x -= (this.mask_width - this.width) / 2f;
        }

        if (this.mask_height != this.height)
        {
            this.mask_y -= (this.mask_height - this.height) / 2f;
        }
    }

    public virtual void Update()
    {
        // Mouse y counts up from the bottom and GUI y counts down from the top, so it is flipped
        // first; the strict comparisons treat the edges as outside.
        if (Screen.height - Input.mousePosition.y > this.y)
        {
            if (Screen.height - Input.mousePosition.y < this.y + this.height)
            {
                if (Input.mousePosition.x > this.x)
                {
                    if (Input.mousePosition.x < this.x + this.width)
                    {
                        this.scale = 1.1f;
                        if (Input.GetMouseButtonDown(0))
                        {
                            Application.Quit();
                        }

                        // Returning keeps the 1.1 scale; every miss falls through to reset it.
                        return;
                    }
                }
            }
        }

        this.scale = 1f;
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1;
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale),
            new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
    }

    public virtual void pause()
    {
        this.enabled = false;
    }

    public virtual void play()
    {
        this.enabled = true;
    }

    public virtual void Main()
    {
    }
}
