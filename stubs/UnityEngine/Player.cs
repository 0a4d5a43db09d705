// Stand-in for the engine: input, screen, time, preferences, the application, and the player's
// frame loop that the program's start drives. No rendering, no sound, no device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Screen
    {
        // The portrait screen that the scripts' comments figure with.
        public static int width => 1080;

        public static int height => 1920;
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>Fed by Player between frames; positions have the origin bottom-left, y up.</summary>
    public static class Input
    {
        internal static Vector3 mouse;
        internal static bool click;
        internal static List<Touch> touches = new List<Touch>();
        internal static HashSet<string> held = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();
        internal static HashSet<string> up = new HashSet<string>();

        public static Vector3 mousePosition => mouse;

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        public static bool GetMouseButtonDown(int button) => button == 0 && click;

        public static bool GetKey(string name) => held.Contains(name);

        public static bool GetKeyDown(string name) => down.Contains(name);

        public static bool GetKeyUp(string name) => up.Contains(name);
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static void LoadLevel(string name) => Player.next = name;

        public static void Quit() => Player.quit = true;

        // No browser here: the URL is printed.
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
    }

    /// <summary>Kept in a file, one "key=value" a line, so that settings survive a restart.</summary>
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData,
                Environment.SpecialFolderOption.DoNotVerify), "match3", "playerprefs");

        public static string GetString(string key)
        {
            Dictionary<string, string> all = Read();
            return all.ContainsKey(key) ? all[key] : "";
        }

        public static void SetString(string key, string value)
        {
            Dictionary<string, string> all = Read();
            all[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in all)
                lines.Add(pair.Key + "=" + pair.Value);
            File.WriteAllLines(path, lines);
        }

        private static Dictionary<string, string> Read()
        {
            Dictionary<string, string> all = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                    all[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return all;
        }
    }

    /// <summary>
    /// The engine player's part: scenes registered by name, and the frame loop. A frame starts the
    /// behaviours that have not started, then calls Update and OnGUI on each in creation order;
    /// at its end come the destroys that are due, then a quit or a level load.
    /// </summary>
    public static class Player
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static List<string> draws = new List<string>();
        public static bool running = true;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> waking = new List<Component>();
        internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
        internal static string next;
        internal static bool quit;
        internal static bool building;
        internal static float time;

        /// <summary>An object that is only instantiated: never woken, updated or found.</summary>
        public static GameObject Prefab(string name) => new GameObject(name, false);

        /// <summary>Destroys the scene's objects and builds the named scene; its objects wake together.</summary>
        public static void Load(string name)
        {
            foreach (GameObject g in objects.ToArray())
                Kill(g);
            destroys.Clear();
            next = null;
            quit = false;
            running = true;
            building = true;
            scenes[name]();
            building = false;
            Console.WriteLine("loaded " + name);
            Wake();
        }

        public static void Frame()
        {
            foreach (Behaviour b in Live())
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }

            foreach (Behaviour b in Live())
                if (b.enabled && b.started && !b.destroyed)
                    Send(b, "Update");
            draws.Clear();
            foreach (Behaviour b in Live())
                if (b.enabled && b.started && !b.destroyed)
                {
                    GUI.matrix = Matrix4x4.identity;
                    GUI.color = new Color(1, 1, 1, 1);
                    Send(b, "OnGUI");
                }

            foreach ((Object obj, float due) d in destroys.ToArray())
                if (d.due <= time)
                {
                    destroys.Remove(d);
                    Kill(d.obj);
                }

            time += Time.deltaTime;
            Input.click = false;
            Input.touches.Clear();
            Input.down.Clear();
            Input.up.Clear();
            if (quit)
            {
                foreach (Behaviour b in Live())
                    Send(b, "OnApplicationQuit");
                Console.WriteLine("quit");
                running = false;
            }
            else if (next != null)
                Load(next);
        }

        // Screen coordinates as `show` prints them: origin top-left, y down.
        public static void Click(float x, float y)
        {
            Input.mouse = new Vector3(x, Screen.height - y, 0);
            Input.click = true;
        }

        // As on a device, where the engine simulates the mouse with touches by default.
        public static void Touch(float x, float y)
        {
            Input.touches.Add(new Touch { position = new Vector2(x, Screen.height - y), phase = TouchPhase.Began });
            Click(x, y);
        }

        public static void Press(string key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
            Input.up.Remove(key);
        }

        public static void Release(string key)
        {
            Input.held.Remove(key);
            Input.up.Add(key);
        }

        internal static void Wake()
        {
            if (building)
                return;
            Component[] list = waking.ToArray();
            waking.Clear();
            foreach (Component c in list)
                if (c is Behaviour b)
                    Send(b, "Awake");
        }

        private static List<Behaviour> Live()
        {
            List<Behaviour> all = new List<Behaviour>();
            foreach (GameObject g in objects.ToArray())
                foreach (Component c in g.components)
                    if (c is Behaviour b)
                        all.Add(b);
            return all;
        }

        // Messages are found by name, public or private; an exception is printed and the frame goes on.
        private static void Send(Behaviour b, string message)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        private static void Kill(Object o)
        {
            o.destroyed = true;
            if (o is GameObject g)
            {
                objects.Remove(g);
                foreach (Component c in g.components)
                    c.destroyed = true;
            }
        }
    }
}

namespace UnityScript.Lang
{
    public static class UnityBuiltins
    {
        /// <summary>The number the text holds, or NaN.</summary>
        public static float parseFloat(string value) =>
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN;
    }
}
