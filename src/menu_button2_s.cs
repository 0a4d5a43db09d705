/*
 * Shows a button in the top-left corner that grows while the mouse is over it and loads
 * "scene_menu" on a left click there. Awake caches the start_s component of the object named
 * "start", and it throws if no such object exists. Start sizes the button from the screen, and
 * Update and OnGUI share scale for the hover effect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class menu_button2_s : MonoBehaviour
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

    public menu_button2_s()
    {
        this.scale = 1f;
    }

    public virtual void Awake()
    {
        this.start_s = (start_s) GameObject.Find("start").GetComponent("start_s");
    }

    public virtual void Start()
    {
        // For an 800x480 screen the button is about 114.3 by 80, anchored at (0, 0).
        this.width = Screen.width / 7f;
        this.height = Screen.height / 6f;
        this.x = 0;
        this.y = 0;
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
        // Mouse y is flipped to GUI coordinates, where y grows downward; edges count as outside.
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
                            Application.LoadLevel("scene_menu");
                        }

                        // Returning keeps the 1.1 scale; any miss reaches the reset below.
                        return;
                    }
                }
            }
        }

        this.scale = 1f;
    }

    public virtual void OnGUI()
    {
        // No GUI.depth is set, so this draws at the default depth; the scale is applied around the
        // button centre so it grows evenly on all sides.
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
