// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that src/,
// example/ and the tests call, and the engine's own part that runs them (class engine): the object
// registry, the frame loop and the mouse state that the host sets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Unity removes a destroyed object at the end of the frame, with its children.
        public static void Destroy(Object obj)
        {
            engine.destroyed.Add((GameObject)obj);
        }

        // No scene is ever loaded here, so every object already lasts as long as the program.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // As Unity's: only components of objects active in hierarchy.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in engine.objects)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        // Self first, then the parents.
        public T GetComponentInParent<T>()
        {
            for (Transform tt = transform; tt != null; tt = tt.parent)
            {
                T c = tt.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps localPosition, so a child set up before or after the move sits where it says.
        public void SetParent(Transform p)
        {
            parent = p;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Only built, to be handed to a tint that nothing draws.
    public struct Vector4
    {
        public Vector4(float x, float y, float z, float w) { }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        // .5 rounds to the even number, as Unity's.
        public static float Round(float f) => MathF.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        static System.Random rnd = new System.Random();

        public static void InitState(int seed) { rnd = new System.Random(seed); }

        // The upper bound is excluded for ints, as Unity's.
        public static int Range(int min, int max) => rnd.Next(min, max);
        public static float Range(float min, float max) => min + (float)rnd.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    // Button 0 only; down and up are true in the first frame after the change.
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        internal static bool held, down, up;

        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        // No browser here: the link is printed.
        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
    }

    // Screen 1280×720, origin bottom-left, the camera's position at the screen's centre, one world
    // unit per pixel.
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>()) return c;
                return null;
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x - transform.position.x + 640, p.y - transform.position.y + 360, p.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - 640 + transform.position.x, p.y - 360 + transform.position.y, p.z);
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    // Nothing is drawn here, so particles have nothing to show.
    public class ParticleSystem : Component
    {
        public void Play() { }
    }

    // No sound here: a sound that starts prints its object's name.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("sfx " + gameObject.name);
        }

        public void PlayDelayed(float delay) { Play(); }

        public void Stop() { isPlaying = false; }
    }

    public static class Resources
    {
        // Text assets are Resources/NAME.csv beside the program.
        public static T Load<T>(string path) where T : Object
        {
            string ff = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
            return File.Exists(ff) ? new TextAsset(File.ReadAllText(ff)) as T : null;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    /// <summary>
    /// The engine's part, driven by the host (example/, tests): frame() runs one frame as Unity
    /// does — Awake once, then Start once, then Update, for each component of each object active
    /// in hierarchy, in creation order; destroyed objects go at the frame's end.
    /// </summary>
    public static class engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly HashSet<Component> awoken = new HashSet<Component>(), started = new HashSet<Component>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool held;

        // A new scene: every object goes, and the mouse is back up at the screen's corner.
        public static void clear()
        {
            objects.Clear();
            destroyed.Clear();
            awoken.Clear();
            started.Clear();
            held = Input.held = false;
            Input.mousePosition = new Vector3(0, 0, 0);
        }

        public static void mouse(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }

        public static void button(bool down) { held = down; }

        public static void frame(float dt)
        {
            Time.deltaTime = dt;
            Input.down = held && !Input.held;
            Input.up = !held && Input.held;
            Input.held = held;

            call("Awake", awoken);
            call("Start", started);
            call("Update", null);

            objects.RemoveAll(gone);
            destroyed.Clear();
        }

        static bool gone(GameObject go)
        {
            for (Transform tt = go.transform; tt != null; tt = tt.parent)
                if (destroyed.Contains(tt.gameObject)) return true;
            return false;
        }

        // once: the components already called, for Awake and Start; Update needs Start done.
        static void call(string name, HashSet<Component> once)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                {
                    if (!go.activeInHierarchy) continue;
                    if (once != null ? !once.Add(c) : !started.Contains(c)) continue;
                    MethodInfo mm = method(c.GetType(), name);
                    try { mm?.Invoke(c, null); }
                    catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
        }

        // Unity's messages are private methods, declared on the class or a base class.
        static MethodInfo method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo mm)) return mm;
            for (Type tt = type; tt != null && mm == null; tt = tt.BaseType)
                mm = tt.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = mm;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts import this namespace and call nothing in it.
    static class placeholder
    {
    }
}
