/*
 * Shows a music toggle button left of centre at the bottom edge and keeps the choice in the
 * "music" preference as "1" or "0". Start restores the choice and, when it is on, starts playing
 * mus1 on this object's AudioSource. Update flips the choice on a touch or a mouse click inside
 * the button, saving the preference and starting or stopping the audio, and OnGUI draws image_on
 * or image_off from value. value and scale are the state these three methods share.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_music_s : MonoBehaviour
{
    public Texture2D image_on;

    public Texture2D image_off;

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

    /// <summary>
    /// 1 means on and shows image_on; a toggle treats only 0 as off, so any other number is
    /// switched to 0.
    /// </summary>
    private int value;

    /// <summary>
    /// Counts Update calls; touches are ignored until it passes 10, that is, during the first ten
    /// frames.
    /// </summary>
    private int step;

    public AudioClip mus1;

    public button_music_s()
    {
        this.scale = 1f;
        this.value = 1;
    }

    public virtual void Start()
    {
        this.width = Screen.width / 8f;
        this.height = Screen.height / 6.5f;
        // For an 800x480 screen: width 100, x = 400 - 50 - 100 = 250, so the right edge ends half
        // a width left of centre.
        this.x = Screen.width / 2f - this.width / 2f - this.width;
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

        // An unset key reads back as an empty string, so on first run the preference is written as
        // "1" and music starts on.
        if (PlayerPrefs.GetString("music") == string.Empty)
        {
            print("none");
            PlayerPrefs.SetString("music", "1");
            this.value = 1;
        }
        else
        {
            // The stored text is parsed as a number and truncated to int, so "1" gives 1 and "0"
            // gives 0.
            this.value = (int) UnityBuiltins.parseFloat(PlayerPrefs.GetString("music"));
        }

        // Needs an AudioSource on this object; the clip is assigned whatever the setting, so a
        // later toggle to on plays mus1.
        this.audio.clip = this.mus1;
        if (UnityBuiltins.parseFloat(PlayerPrefs.GetString("music")) == 1f)
        {
            this.audio.Play();
        }
    }

    public virtual void Update()
    {
        this.step++;
        if (this.step > 10)
        {
            int i;
            // scale drops to 1 before the loop and any touch inside the mask lifts it to 1.1; only
            // a touch in its Began phase toggles, so a held finger toggles once.
            for (i = 0, this.scale = 1f;
                i < Input.touchCount;
                i++)
            {
                this.touch_x = Input.GetTouch(i).position.x;
                // Touch y counts up from the bottom, so it is flipped into GUI coordinates before
                // the mask test.
                this.touch_y = Screen.height - Input.GetTouch(i).position.y;
                if (!(this.touch_x <= this.mask_x)
                    && !(this.touch_x >= this.mask_x + this.mask_width)
                    && !(this.touch_y <= this.mask_y)
                    && !(this.touch_y >= this.mask_y + this.mask_height))
                {
                    this.scale = 1.1f;
                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {
                        if (this.value == 0)
                        {
                            this.value = 1;
                            PlayerPrefs.SetString("music", "1");
                            this.audio.Play();
                        }
                        else
                        {
                            this.value = 0;
                            PlayerPrefs.SetString("music", "0");
                            this.audio.Stop();
                        }
                    }
                }
            }
        }

        // This mouse test decides the final scale: a miss reaches the reset at the end and undoes
        // a 1.1 set by the touch loop.
        if (Screen.height - Input.mousePosition.y > this.y)
        {
            if (Screen.height - Input.mousePosition.y < this.y + this.height)
            {
                if (Input.mousePosition.x > this.x)
                {
                    if (Input.mousePosition.x < this.x + this.width)
                    {
                        this.scale = 1.1f;
                        // Fires on the click frame only; each click toggles once. A touch also
                        // simulates a click, and the touch loop above has handled it.
                        if (Input.GetMouseButtonDown(0) && Input.touchCount == 0)
                        {
                            this.scale = 1.1f;
                            if (this.value == 0)
                            {
                                this.value = 1;
                                PlayerPrefs.SetString("music", "1");
                                this.audio.Play();
                            }
                            else
                            {
                                this.value = 0;
                                PlayerPrefs.SetString("music", "0");
                                this.audio.Stop();
                            }
                        }

                        // Returning skips that reset, so the hovered button stays enlarged.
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
        if (this.value == 1)
        {
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_on);
        }
        else
        {
            GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image_off);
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
