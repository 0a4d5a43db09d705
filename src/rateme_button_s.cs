/*
 * Shows a button in the bottom-right corner that reacts only to touches: a finger inside enlarges
 * it, and a touch starting there opens a fixed app-store URL. Awake caches the start_s component
 * of the object named "start", and it throws if that object is missing. Start lays out the
 * rectangle and a matching hit mask, Update scans touches and sets scale, and OnGUI draws the
 * texture scaled about its centre.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rateme_button_s : MonoBehaviour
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

    public rateme_button_s()
    {
        this.scale = 1f;
    }

    public virtual void Awake()
    {
        this.start_s = (start_s) GameObject.Find("start").GetComponent("start_s");
    }

    public virtual void Start()
    {
        this.width = Screen.width / 4f;
        this.height = Screen.height / 7f;
        // For an 800x480 screen the button is 200 by about 68.6 at x = 600 and y about 411.4,
        // flush with the right and bottom edges.
        this.x = Screen.width - this.width;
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
        int i;
        // scale resets to 1 each frame; each touch inside the mask sets 1.1, and edges count as
        // outside.
        for (i = 0, this.scale = 1f;
            i < Input.touchCount;
            i++)
        {
            this.touch_x = Input.GetTouch(i).position.x;
            this.touch_y = Screen.height - Input.GetTouch(i).position.y;
            if (!(this.touch_x <= this.mask_x)
                && !(this.touch_x >= this.mask_x + this.mask_width)
                && !(this.touch_y <= this.mask_y)
                && !(this.touch_y >= this.mask_y + this.mask_height))
            {
                this.scale = 1.1f;
                // Began holds for one frame per finger, so a held touch opens the URL once;
                // several fingers starting inside in the same frame each open it.
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    Application.OpenURL("market://details?id=com.zalnotro.columns4");
                }
            }
        }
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
