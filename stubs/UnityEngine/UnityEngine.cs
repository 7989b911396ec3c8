// Stand-in for the Unity engine, which is not on these machines: only the members that the game's
// scripts call, plus the engine's own part that makes them run (component messages, the frame loop,
// key input, plain 2D box triggers and level loading). It draws and plays nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // Unity's bool test: false for null and for a destroyed object.
        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destruction happens at once here and no OnDestroy message is sent. Unity destroys at the
        /// end of the frame and sends OnDestroy.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var c in g.components) c.destroyed = true;
                Engine.objects.Remove(g);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        /// <summary>
        /// This stub accepts only a GameObject, and the cast throws for a component. Unity also
        /// takes a component and keeps its object.
        /// </summary>
        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// This only sets the flag. Unity also sends OnEnable or OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        // As in Unity, the new script's Awake runs at once.
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            c.message("Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that was never defined gives an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();

        /// <summary>
        /// A message that no component receives is silently ignored here, while Unity by default
        /// logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToList()) c.message(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        // The message methods are private, so they are found by name.
        internal void message(string method, object value = null)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null && !destroyed) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    // A 1 x 1 box centred on its object.
    public class BoxCollider2D : Collider2D { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    // Keeps its parameters and plays nothing.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.GetValueOrDefault(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    // Plays nothing.
    public class AudioSource : Behaviour { }

    public class HideInInspector : Attribute { }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static class Time
    {
        // Unity's fixed step; one FixedUpdate a frame.
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { LeftArrow, RightArrow, UpArrow, DownArrow }

    // Keys are named "left", "right", "up", "down", "space" and "enter".
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key.ToString().Replace("Arrow", "").ToLower());
        public static bool GetKeyDown(string name) => Engine.held.Contains(name) && !Engine.before.Contains(name);
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; } = "";

        public static void LoadLevel(string name) => Engine.pending = name;
        public static void Quit() => Engine.quit = true;

        internal static void load(string name)
        {
            foreach (var g in Engine.objects.Where(g => !g.kept).ToList()) Object.Destroy(g);
            loadedLevelName = name;
            Engine.levelBuilder?.Invoke(name);
        }
    }

    // The engine's part that the host drives: one frame at a time, with the keys held in it.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        // Builds the named level, as a scene would; registered by the host.
        public static Action<string> levelBuilder;
        public static bool quit;
        internal static HashSet<string> held = new HashSet<string>(), before = held;
        internal static string pending;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static void Frame(params string[] keys)
        {
            before = held;
            held = new HashSet<string>(keys);
            foreach (var s in scripts()) if (!s.started) { s.started = true; s.message("Start"); }
            var from = objects.ToDictionary(g => g, g => g.transform.position);
            foreach (var s in scripts()) s.message("FixedUpdate");
            physics(from);
            foreach (var s in scripts()) s.message("Update");
            if (pending == null) return;
            string level = pending;
            pending = null;
            Application.load(level);
        }

        static IEnumerable<MonoBehaviour> scripts() =>
            objects.ToList().Where(g => g.activeSelf).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());

        /// <summary>
        /// Unity sends trigger messages only when one of the two colliders has a Rigidbody2D. This
        /// stub needs none and gives every box the same size.
        /// </summary>
        static void physics(Dictionary<GameObject, Vector3> from)
        {
            var live = objects.Where(g => g.activeSelf).Select(g => g.GetComponent<BoxCollider2D>()).Where(c => c).ToList();
            // A solid collider moved into another solid one goes back to where it was.
            foreach (var c in live)
                if (!c.isTrigger && from.TryGetValue(c.gameObject, out var p) && !p.Equals(c.transform.position)
                    && live.Any(o => o != c && !o.isTrigger && overlap(c, o)))
                    c.transform.position = p;
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && overlap(live[i], live[j])) now.Add((live[i], live[j]));
            foreach (var pair in now) contact(pair, touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            foreach (var pair in touching.Where(pair => !now.Contains(pair))) contact(pair, "OnTriggerExit2D");
            touching = now;
        }

        static bool overlap(Collider2D a, Collider2D b) =>
            Math.Abs(a.transform.position.x - b.transform.position.x) < 1 && Math.Abs(a.transform.position.y - b.transform.position.y) < 1;

        static void contact((Collider2D a, Collider2D b) pair, string message)
        {
            pair.a.gameObject.SendMessage(message, pair.b);
            pair.b.gameObject.SendMessage(message, pair.a);
        }
    }
}
