/*
 * Drives the game from standard input. It registers a builder for each of the two scenes, loads
 * the menu, then turns each typed line into input and frames through Player until the game quits
 * or input runs out. Builders create the named objects that scripts look up with GameObject.Find,
 * and they hand start_s its prefabs, which are never live and are only instantiated. The show
 * command prints the GUI draws of the last frame and, in the game scene, a text board built from
 * the tagged blocks.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start, in the engine player's place: it builds the two scenes from the project's classes
/// (the engine's scene files are not part of the scripts), loads scene_menu and runs frames on
/// the commands typed on standard input. Textures and clips are blank placeholders, each named
/// "class.field" after the field it fills.
/// </summary>
public static class program
{
    public static void Main()
    {
        scenes();
        Player.Load("scene_menu");
        string line;
        // running turns false after a frame in which Application.Quit was called, and a null line
        // means standard input has closed, as at the end of a piped command file.
        while (Player.running && (line = Console.ReadLine()) != null)
        {
            run(line);
        }
    }

    public static void scenes()
    {
        // Builders only run inside Player.Load, which holds back Awake until the whole scene
        // exists, so objects can find each other whatever the order below.
        Player.scenes["scene_menu"] = () =>
        {
            add<back_image_s>(new GameObject("back_image"));
            GameObject scroll = new GameObject("scroll");
            scroll.AddComponent<Renderer>();
            add<scroll_s>(scroll);
            add<set_fps_s>(new GameObject("set_fps"));
            add<button_play_s>(new GameObject("button_play"));
            GameObject music = new GameObject("button_music");
            music.AddComponent<AudioSource>();
            add<button_music_s>(music);
            add<button_exit_s>(new GameObject("button_exit"));
            add<music_by_s>(new GameObject("music_by"));
        };
        Player.scenes["scene1"] = () =>
        {
            GameObject start = new GameObject("start");
            start.AddComponent<AudioSource>();
            start_s start_s = add<start_s>(start);
            start_s.triple_block = prefab<triple_block_s>("triple_block");
            start_s.block = prefab<block_s>("block");
            // Clones copy the prefab's tag, so every block instantiated from it, including those
            // of the falling column, is found by board.
            start_s.block.tag = "all_blocks";
            start_s.submit_button = prefab<submit_button_s>("submit_button");
            start_s.again_button = prefab<button_play_s>("again_button");
            start_s.sound_exp = Player.Prefab("sound_exp");
            // The stub AudioSource plays a clip set before its Awake, so each clone of sound_exp
            // prints "play explosion" as soon as it is instantiated.
            start_s.sound_exp.AddComponent<AudioSource>().clip = new AudioClip { name = "explosion" };
            // These four components share one object because triple_block_s fetches fall_button_s
            // and right_button_s from gui_drawer by type name.
            GameObject gui_drawer = new GameObject("gui_drawer");
            add<gui_s>(gui_drawer);
            add<fall_button_s>(gui_drawer);
            add<right_button_s>(gui_drawer);
            add<rotate_button_s>(gui_drawer);
            new GameObject("camera");
            add<fps_s>(new GameObject("fps"));
            add<menu_button2_s>(new GameObject("menu_button2"));
            add<menu_button_s>(new GameObject("menu_button"));
            add<rateme_button_s>(new GameObject("rateme_button"));
            add<touch_button_script>(new GameObject("touch_button"));
        };
    }

    /// <summary>
    /// One console command: wait N, click X Y, touch X Y, key NAME, hold NAME N, show.
    /// </summary>
    public static void run(string line)
    {
        // Runs of spaces are skipped, so "click  10 20" gives three words; a missing or
        // non-numeric argument throws out of run, and Main does not catch it.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.Length > 0 ? word[0] : "")
        {
            case "wait":
                frames(int.Parse(word[1]));
                break;
            case "click":
                Player.Click(int.Parse(word[1]), int.Parse(word[2]));
                // The frame clears the click and the touches at its end, so each click is seen by
                // the Update and OnGUI of exactly one frame.
                frames(1);
                break;
            case "touch":
                Player.Touch(int.Parse(word[1]), int.Parse(word[2]));
                frames(1);
                break;
            case "key":
                Player.Press(word[1]);
                frames(1);
                // Release runs after the frame has cleared the up set, so GetKeyUp shows in the
                // next frame, while GetKey and GetKeyDown hold during this one.
                Player.Release(word[1]);
                break;
            case "hold":
                Player.Press(word[1]);
                // For "hold down 10", GetKeyDown is true only in the first of the ten frames,
                // while fall_button_s reports press in each of them.
                frames(int.Parse(word[2]));
                Player.Release(word[1]);
                break;
            case "show":
                foreach (string drawn in Player.draws)
                {
                    Console.WriteLine(drawn);
                }

                // The menu scene has no "start" object, so no board is printed there.
                if (GameObject.Find("start") != null)
                {
                    board();
                }

                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: wait N, click X Y, touch X Y, key NAME, hold NAME N, show");
                break;
        }
    }

    private static void frames(int count)
    {
        // The loop stops once a frame has quit, so a "wait 100" after a quit runs no further
        // frames.
        for (int f = 0; f < count && Player.running; f++)
        {
            Player.Frame();
        }
    }

    // The game scene's board, rows 16 (top) to 0: '.' for an empty cell, else the block's colour.
    private static void board()
    {
        // The board is 17 rows by 6 columns, indexed [y][x]; a block at world (1.6, 2.4) rounds to
        // x 2, y 3 and writes its index digit there, so colour 1 shows as '1'.
        char[][] rows = new char[17][];
        for (int y = 0; y < 17; y++)
        {
            rows[y] = "......".ToCharArray();
        }

        foreach (GameObject block in GameObject.FindGameObjectsWithTag("all_blocks"))
        {
            Vector3 at = block.transform.position;
            block_s block_s = (block_s) block.GetComponent("block_s");
            rows[Mathf.RoundToInt(at.y / 0.8f)][Mathf.RoundToInt(at.x / 0.8f)] = (char) ('0' + block_s.index);
        }

        for (int y = 16; y >= 0; y--)
        {
            Console.WriteLine(new string(rows[y]));
        }
    }

    private static GameObject prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = Player.Prefab(name);
        add<T>(prefab);
        return prefab;
    }

    // Adds the component and fills its textures, clips and styles with blank placeholders.
    private static T add<T>(GameObject owner) where T : Component, new()
    {
        T component = owner.AddComponent<T>();
        // GetFields returns only public fields, so private ones are left null; each placeholder is
        // named after its class and field, which is the name that show prints for a texture and
        // that Play prints for a clip.
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            string name = typeof(T).Name + "." + field.Name;
            if (field.FieldType == typeof(Texture2D))
                field.SetValue(component, new Texture2D(1, 1) { name = name });
            if (field.FieldType == typeof(AudioClip))
                field.SetValue(component, new AudioClip { name = name });
            if (field.FieldType == typeof(GUIStyle))
                field.SetValue(component, new GUIStyle());
        }

        return component;
    }
}
