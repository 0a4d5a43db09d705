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
}
