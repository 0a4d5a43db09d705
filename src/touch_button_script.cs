/*
 * Tracks touches in a small hit area at the top-left corner and sets scale to 1.1 while a finger
 * is inside it, and to 1 otherwise; the drawn rectangle has zero size. Start fixes the geometry
 * once, Update scans touches, and OnGUI draws image at the unscaled rectangle.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class touch_button_script : MonoBehaviour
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

    public touch_button_script()
    {
        this.scale = 1f;
    }

    public virtual void Start()
    {
        this.width = 0;
        this.height = 0;
        this.x = 0;
        this.y = 0;
        // With a zero-size rectangle at the origin, the mask is 100 by 100 centred on (0, 0):
        // mask_x = 0 - (100 - 0) / 2 = -50, so only the 50 by 50 part from 0 to 50 lies on screen.
        this.mask_width = this.width + 100f;
        this.mask_height = this.height + 100f;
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
        for (i = 0, this.scale = 1f;
            i < Input.touchCount;
            i++)
        {
            this.touch_x = Input.GetTouch(i).position.x;
            // Touch y is flipped to the top-down GUI axis before the test.
            this.touch_y = Screen.height - Input.GetTouch(i).position.y;
            if (!(this.touch_x <= this.mask_x)
                && !(this.touch_x >= this.mask_x + this.mask_width)
                && !(this.touch_y <= this.mask_y)
                && !(this.touch_y >= this.mask_y + this.mask_height))
            {
                this.scale = 1.1f;
            }
        }
    }

    public virtual void OnGUI()
    {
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
