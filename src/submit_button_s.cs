/*
 * Shows a large button centred across the screen that grows while the mouse is over it and opens a
 * fixed app-store URL on a left click there. Awake caches the start_s component of the object
 * named "start", and it throws if that object is missing. Start sizes the button from the screen,
 * and Update and OnGUI share scale for the hover effect.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class submit_button_s : MonoBehaviour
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

    public submit_button_s()
    {
        this.scale = 1f;
    }

    public virtual void Awake()
    {
        this.start_s = (start_s) GameObject.Find("start").GetComponent("start_s");
    }

    public virtual void Start()
    {
        // For an 800x480 screen: about 242.4 by 177.8, x about 278.8 and y = 168, so the button
        // starts 35% down the screen and ends near 72%.
        this.width = Screen.width / 3.3f;
        this.height = Screen.height / 2.7f;
        this.x = (Screen.width - this.width) / 2f;
        this.y = Screen.height * 0.35f;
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
        // Mouse y is flipped into GUI coordinates, where y grows downward; the strict tests leave
        // the edges outside.
        if (Screen.height - Input.mousePosition.y > this.y)
        {
            if (Screen.height - Input.mousePosition.y < this.y + this.height)
            {
                if (Input.mousePosition.x > this.x)
                {
                    if (Input.mousePosition.x < this.x + this.width)
                    {
                        this.scale = 1.1f;
                        // GetMouseButtonDown is true only on the click frame, so one click opens
                        // the URL once.
                        if (Input.GetMouseButtonDown(0))
                        {
                            Application.OpenURL(
                                "https://play.google.com/store/apps/details?id=com.zalnotro.columns4");
                        }

                        // Returning keeps the 1.1 scale; a miss falls through to the reset.
                        return;
                    }
                }
            }
        }

        this.scale = 1f;
    }

    public virtual void OnGUI()
    {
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
