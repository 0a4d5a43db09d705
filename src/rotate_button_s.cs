/*
 * Turns a press of up or w into a rotation request on the falling block: it sets change to 1 on
 * the triple_block_s of the object named "triple_block(Clone)", unless fall_button_s reports a
 * press. Start lays out a bottom-right rectangle with a mask 40 pixels larger and caches
 * fall_button_s from the object named "gui_drawer".
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class rotate_button_s : MonoBehaviour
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

    private fall_button_s fall_button_s;

    public rotate_button_s()
    {
        this.scale = 1f;
    }

    public virtual void Start()
    {
        this.width = Screen.width / 4f;
        this.height = Screen.height / 8f;
        this.x = this.width * 3f;
        this.y = Screen.height - this.height;
        // On 800x480 the button is 200 by 60 at (600, 420), and the mask is 240 by 100 at (580,
        // 400).
        this.mask_width = this.width + 40f;
        this.mask_height = this.height + 40f;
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

        this.fall_button_s =
            (fall_button_s) GameObject.Find("gui_drawer").GetComponent("fall_button_s");
    }

    public virtual void Update()
    {
        int pressed = 0;
        // GetKeyDown is true only on the press frame, so holding the key asks for one rotation,
        // and scale is 1.1 for just that frame.
        if (Input.GetKeyDown("up") || Input.GetKeyDown("w"))
        {
            pressed = 1;
            this.scale = 1.1f;
            GameObject block = GameObject.Find("triple_block(Clone)");
            // With no block in the scene there is nothing to rotate; a non-zero press on
            // fall_button_s blocks the request.
            if (block != null && this.fall_button_s.press == 0)
            {
                triple_block_s triple_block_s =
                    (triple_block_s) block.GetComponent("triple_block_s");
                triple_block_s.change = 1;
            }
        }

        if (pressed == 0)
        {
            this.scale = 1f;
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
