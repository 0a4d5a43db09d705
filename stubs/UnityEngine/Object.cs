// Stand-in for the engine: its scene objects and components, as the game's scripts use them.
// Nothing is rendered; objects hold names, tags, positions and components, and no more.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>A live copy of a GameObject and of its components' field values, named "name(Clone)".</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject from = (GameObject) original;
            GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component c in from.components)
                copy.Add(c.Copy(copy));
            Player.Wake();
            return copy;
        }

        /// <summary>Gone at the end of the frame, or once t seconds of game time have passed.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null)
                Player.destroys.Add((obj, Player.time + t));
        }

        // As in the engine, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool a_gone = (object) a == null || a.destroyed;
            bool b_gone = (object) b == null || b.destroyed;
            return a_gone || b_gone ? a_gone && b_gone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => this == other as Object;

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();

        public GameObject(string name) : this(name, true)
        {
        }

        // A prefab is not live: it is only instantiated, never woken, updated or found.
        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform.gameObject = this;
            if (live)
                Player.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Add(c);
            Player.Wake();
            return c;
        }

        internal void Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            if (Player.objects.Contains(this))
                Player.waking.Add(c);
        }

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Player.objects.Find(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Player.objects.FindAll(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public AudioSource audio => (AudioSource) GetComponent("AudioSource");

        public Renderer renderer => (Renderer) GetComponent("Renderer");

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        internal Component Copy(GameObject to)
        {
            Component c = (Component) MemberwiseClone();
            c.gameObject = to;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing: says which clip starts and stops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        // The engine's play on awake: a clip set before the object is created plays at once.
        private void Awake()
        {
            if (clip != null)
                Play();
        }

        public void Play()
        {
            if (clip == null)
                return;
            Console.WriteLine("play " + clip.name);
            isPlaying = true;
        }

        public void Stop()
        {
            if (!isPlaying)
                return;
            Console.WriteLine("stop " + clip.name);
            isPlaying = false;
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
