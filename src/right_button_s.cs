/*
 * Turns the right arrow or d key into a step-then-repeat signal on the right field of my_block_s.
 * Nothing is drawn, though Start still computes a bottom-row rectangle and a hit mask 20 pixels
 * larger. Update does nothing while my_block_s is unset, and otherwise it rewrites right every
 * frame.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class right_button_s : MonoBehaviour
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

    public GameObject my_block;

    /// <summary>
    /// Assigned from outside this class; while it is null, Update leaves all state alone.
    /// </summary>
    public triple_block_s my_block_s;

    /// <summary>
    /// Frames the key has been held: frame 1 sets right to 1, frames 2 to 10 set 0, and from frame
    /// 11 on it is 1 every frame, which gives one step and then auto-repeat.
    /// </summary>
    public int stat_right;

    public int press;

    private GameObject my_camera;

    public right_button_s()
    {
        this.scale = 1f;
    }

    public virtual void Start()
    {
        this.width = Screen.width / 4f;
        this.height = Screen.height / 8f;
        this.x = this.width;
        this.y = Screen.height - this.height;
        // The mask grows by 20 around the centred rectangle: on 800x480 the button is 200 by 60 at
        // (200, 420), and the mask is 220 by 80 at (190, 410).
        this.mask_width = this.width + 20f;
        this.mask_height = this.height + 20f;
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

        this.my_camera = GameObject.Find("camera");
    }

    public virtual void Update()
    {
        this.press = 0;
        if (this.my_block_s != null)
        {
            if (Input.GetKey("right") || Input.GetKey("d"))
            {
                this.press = 1;
                this.scale = 1.1f;
                this.stat_right++;
                if (this.stat_right == 1)
                {
                    this.my_block_s.right = 1;
                }
                else
                {
                    this.my_block_s.right = 0;
                }

                if (this.stat_right > 10)
                {
                    this.my_block_s.right = 1;
                }

                if (Input.GetKeyUp("right") || Input.GetKeyUp("d"))
                {
                    this.stat_right = 0;
                    this.my_block_s.right = 0;
                }
            }

            // With neither key held, the counter and right are cleared, so the next press starts a
            // fresh step.
            if (this.press == 0)
            {
                this.scale = 1f;
                this.stat_right = 0;
                this.my_block_s.right = 0;
            }
        }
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
