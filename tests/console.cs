using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's statics are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the program as its start does, through the console's commands.</summary>
static class console
{
    /// <summary>Starts the program with preferences in the given file, or in a new one.</summary>
    public static void start(string prefs = null)
    {
        PlayerPrefs.path = prefs ?? Path.GetTempFileName();
        program.scenes();
        Player.Load("scene_menu");
    }

    /// <summary>Runs the commands; returns what the program printed.</summary>
    public static string run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        foreach (string line in lines)
            program.run(line);
        return output.ToString();
    }

    /// <summary>Starts the program and plays from the menu; returns the game scene's start_s.</summary>
    public static start_s game()
    {
        start();
        run("wait 1", "key space");
        return (start_s) GameObject.Find("start").GetComponent("start_s");
    }

    /// <summary>The board as `show` prints it, indexed by row: board()[row][column].</summary>
    public static string[] board()
    {
        string[] lines = run("show").TrimEnd('\n').Split('\n');
        string[] rows = lines[^17..];
        Array.Reverse(rows);
        return rows;
    }

    /// <summary>Puts a settled block of the given colour in a cell, as a landed column leaves it.</summary>
    public static void place(start_s start_s, int x, int y, int index)
    {
        GameObject block = (GameObject) UnityEngine.Object.Instantiate(start_s.block, new Vector3(x * 0.8f, y * 0.8f, 0),
            Quaternion.Euler(0, 0, 0));
        block_s block_s = (block_s) block.GetComponent("block_s");
        block_s.index = index;
        block_s.no_active = 1;
        start_s.all_blocks[x, y] = block;
    }
}
