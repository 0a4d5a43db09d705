/*
 * Shows a play button centred near the bottom that grows while hovered. A click on it or the space
 * key loads "scene1" and raises loading, after which OnGUI also covers the screen with
 * loading_back and loading_text. Escape quits, and quitting opens a fixed URL through
 * OnApplicationQuit.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class button_play_s : MonoBehaviour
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

    private int step;

    /// <summary>
    /// 0 until a scene load is requested, then 1; nothing in this class sets it back.
    /// </summary>
    private int loading;

    public Texture2D loading_text;

    public Texture2D loading_back;

    public button_play_s()
    {
        this.scale = 1f;
    }

    public virtual void Start()
    {
        // For an 800x480 screen: 120 by 96, x = 340, y = 480 - 124.8 = 355.2, leaving a gap of 0.3
        // button heights below it.
        this.width = Screen.width * 0.15f;
        this.height = Screen.height * 0.2f;
        this.x = (Screen.width - this.width) / 2f;
        this.y = Screen.height - this.height * 1.3f;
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
        if (Screen.height - Input.mousePosition.y > this.y
            && Screen.height - Input.mousePosition.y < this.y + this.height
            && Input.mousePosition.x > this.x
            && Input.mousePosition.x < this.x + this.width)
        {
            this.scale = 1.1f;
            if (Input.GetMouseButtonDown(0))
            {
                Application.LoadLevel("scene1");
                this.loading = 1;
                this.scale = 1f;
            }
        }
        else
        {
            this.scale = 1f;
        }

        // Space needs no hover and works from anywhere in the scene.
        if (Input.GetKeyDown("space"))
        {
            Application.LoadLevel("scene1");
            this.loading = 1;
        }

        if (Input.GetKeyDown("escape"))
        {
            Application.Quit();
        }
    }

    public virtual void OnGUI()
    {
        GUI.depth = -1;
        GUIUtility.ScaleAroundPivot(new Vector2(this.scale, this.scale),
            new Vector2(this.x + this.width / 2f, this.y + this.height / 2f));
        GUI.DrawTexture(new Rect(this.x, this.y, this.width, this.height), this.image);
        if (this.loading == 1)
        {
            GUI.depth = -10;
            // Resetting the matrix undoes ScaleAroundPivot, so the overlay fills exactly the
            // screen instead of being scaled about the button centre.
            GUI.matrix = Matrix4x4.identity;
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height),
                this.loading_back);
            // Text strip at 35% across and 85% down, 40% of the width and 5% of the height; on
            // 800x480 that is 320 by 24 at (280, 408).
            GUI.DrawTexture(
                new Rect(Screen.width * 0.35f, Screen.height * 0.85f,
                    Screen.width * 0.4f, Screen.height * 0.05f),
                this.loading_text);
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

    /// <summary>
    /// Runs when the application quits, so leaving with escape also opens the URL.
    /// </summary>
    public virtual void OnApplicationQuit()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zalnotro.columns4");
    }

    public virtual void Main()
    {
    }
}
