// Stand-in for the Unity engine, the host that loads the game's scripts. It is not Unity: it holds
// only the members that src/ and example/ call, with Unity's names and meanings, on a frame loop of
// simulated time. It draws nothing and plays no sound; its 2D physics is gravity, forces and box
// overlaps, with no bounce and no rotation of the boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Clones a GameObject, or a component's GameObject, with copies of its components' fields,
        /// and returns the clone's object of the same kind.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            // Fields are copied as they stand, so a field that points at the source's own object
            // or component still points at the source; Unity repoints such references at the
            // clone.
            foreach (Component component in source.components.Where(c => !(c is Transform)))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        // Each renderer has its own material.
                        field.SetValue(clone, value is Material material ? new Material { color = material.color } : value);
                    }
                copy.Attach(clone);
            }
            foreach (Component component in copy.components.ToList())
                Engine.Awake(component);
            return original is GameObject ? copy : copy.GetComponent(original.GetType());
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                gameObject.destroyed = true;
            else
                ((Component)obj).destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in its
        /// tag list.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept, destroyed;

        public GameObject(string name) : this(name, false)
        {
        }

        GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            Attach(transform);
            if (!prefab)
                Engine.objects.Add(this);
        }

        /// <summary>
        /// A template outside the scene: Find does not see it, it does not run, and a level change
        /// leaves it. Instantiate puts a running copy into the scene.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public static GameObject Find(string name)
        {
            return Engine.Scene.FirstOrDefault(o => o.name == name);
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            // A component marked by Destroy is skipped at once here, while Unity still returns it
            // until the frame ends.
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().Where(c => !c.destroyed).ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Engine.Awake(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started, destroyed;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        // Runs the routine at once up to its first yield.
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }

        public static void print(object message)
        {
            // Writes to standard output, the stream that Player's show command also writes to,
            // where Unity sends it to its log.
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }

    // Keeps its Euler angles, each in 0..360, instead of Unity's four components.
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        }

        public Vector3 eulerAngles { get { return angles; } }

        static float Wrap(float angle)
        {
            return (angle % 360 + 360) % 360;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    // No sound comes out, and no clip ever ends: a source that was played stays playing.
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        internal Vector2 velocity, force;

        public void AddForce(Vector2 force)
        {
            this.force.x += force.x;
            this.force.y += force.y;
        }
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        internal Vector2 half
        {
            get { return new Vector2(size.x * Math.Abs(transform.localScale.x) / 2, size.y * Math.Abs(transform.localScale.y) / 2); }
        }

        // Whether the point lies within the box grown by the margin on each side.
        internal bool Contains(Vector3 point, Vector2 margin)
        {
            return Math.Abs(point.x - transform.position.x) < half.x + margin.x && Math.Abs(point.y - transform.position.y) < half.y + margin.y;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }
    }

    // Orthographic, on a 1280x720 screen.
    public class Camera : Component
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            // Takes the first camera in the scene whatever its tag; Unity's main is the first
            // enabled camera tagged MainCamera.
            get { return Engine.Scene.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return ViewportToWorldPoint(new Vector3(position.x / 1280, position.y / 720, position.z));
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - 0.5f) * orthographicSize * 2 * 1280 / 720,
                centre.y + (position.y - 0.5f) * orthographicSize * 2, centre.z + position.z);
        }
    }

    public struct Touch
    {
        public Vector2 deltaPosition;
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>
    /// The host sets mousePosition, which buttons are held and the touches for a frame, then steps
    /// it; presses and releases are read against the frame before.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld, escapeHeld;
        public static Touch[] touches = new Touch[0];
        static bool mouseBefore, escapeBefore, mouseDown, mouseUp, escapeDown;

        /// <summary>
        /// Only button 0 is read; any other button always reports false here.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        internal static void NextFrame()
        {
            mouseDown = mouseHeld && !mouseBefore;
            mouseUp = !mouseHeld && mouseBefore;
            escapeDown = escapeHeld && !escapeBefore;
            mouseBefore = mouseHeld;
            escapeBefore = escapeHeld;
        }
    }

    // Kept in a file, a line a key, so that they survive a restart.
    public static class PlayerPrefs
    {
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    values = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return Values.TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : 0; }
        public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
        public static void SetString(string key, string value) { Values[key] = value; }

        /// <summary>
        /// The file is written only here, and Reload drops values set since the last Save, while
        /// Unity also writes them when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
        }

        internal static void Reload()
        {
            values = null;
        }
    }

    public static class Application
    {
        // Acts at the end of the frame.
        public static void LoadLevel(string name)
        {
            // A name missing from Engine.Levels throws from Load at the end of the frame, where
            // Unity logs an error and keeps the current level.
            Engine.pendingLevel = name;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s here; Unity's deltaTime is the measured length of the
        /// last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.Step; } }
    }

    /// <summary>
    /// The host's side: the levels it registers and the frame loop it steps, in Unity's order.
    /// </summary>
    public static class Engine
    {
        public const float Step = 1 / 60f;
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingLevel;
        internal static double time;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> awaking;
        static GameObject pressed;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wake;
        }

        // The live objects of the scene, oldest first.
        public static IEnumerable<GameObject> Scene { get { return objects.Where(o => !o.destroyed); } }

        // Empties the scene and reads PlayerPrefs again, as a new start of the program does.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            pendingLevel = null;
            pressed = null;
            time = 0;
            Input.mouseHeld = Input.escapeHeld = false;
            Input.touches = new Touch[0];
            Input.NextFrame();
            PlayerPrefs.Reload();
        }

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / Step); frames > 0; frames--)
                Frame();
        }

        public static void Frame()
        {
            time += Step;
            Input.NextFrame();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            // Physics advances once each frame by the same step, not on Unity's separate fixed
            // timestep.
            Physics();
            Mouse();
            foreach (MonoBehaviour behaviour in Behaviours())
                if (behaviour.started && !behaviour.destroyed)
                    Send(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
                if (Alive(routine.owner) && time >= routine.wake - 1e-4 && !Advance(routine))
                    routines.Remove(routine);
            Sweep();
            if (pendingLevel != null)
                Load();
        }

        internal static void Awake(Component component)
        {
            if (component.gameObject.prefab)
                return;
            // While Load builds a level, Awake waits until the whole level is built, so fields set
            // right after AddComponent are in place when it runs; Unity calls Awake inside
            // AddComponent.
            if (awaking != null)
                awaking.Add(component);
            else
                Send(component, "Awake");
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            if (Advance(routine))
                routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
                return false;
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Every wait lasts at least until the next frame.
            routine.wake = time + Math.Max(Step, wait == null ? 0 : wait.seconds);
            return true;
        }

        static bool Alive(Component component)
        {
            return !component.destroyed && !component.gameObject.destroyed;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Scene.SelectMany(o => o.components).OfType<MonoBehaviour>().Where(Alive).ToList();
        }

        static List<T> Components<T>() where T : Component
        {
            return Scene.Select(o => o.GetComponent<T>()).Where(c => c != null).ToList();
        }

        static void Physics()
        {
            foreach (Rigidbody2D body in Components<Rigidbody2D>().Where(b => !b.isKinematic))
            {
                body.velocity.x += body.force.x * Step;
                body.velocity.y += (body.force.y - 9.81f) * Step;
                body.force = new Vector2();
                body.transform.position = new Vector3(body.transform.position.x + body.velocity.x * Step,
                    body.transform.position.y + body.velocity.y * Step, body.transform.position.z);
            }
            List<BoxCollider2D> boxes = Components<BoxCollider2D>();
            bool[] moving = boxes.Select(b => b.GetComponent<Rigidbody2D>() != null).ToArray();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (!moving[i] && !moving[j])
                        continue;
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    bool overlapping = a.Contains(b.transform.position, b.half);
                    if (!overlapping)
                        touching.Remove((a, b));
                    else if (touching.Add((a, b)))
                    {
                        // OnCollisionEnter2D is the only contact message sent; Unity's stay, exit
                        // and trigger messages never come.
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
        }

        // The object whose collider lies under the mouse gets the press; the same object gets the release.
        static void Mouse()
        {
            if (Input.GetMouseButtonDown(0) && Camera.main != null)
            {
                Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Among overlapping colliders, the newest scene object takes the press, where
                // Unity picks the nearest hit of a ray from the camera.
                pressed = Components<BoxCollider2D>().LastOrDefault(b => b.Contains(point, new Vector2()))?.gameObject;
                if (pressed != null)
                    SendAll(pressed, "OnMouseDown");
            }
            if (Input.GetMouseButtonUp(0) && pressed != null)
            {
                if (!pressed.destroyed)
                    SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        static void SendAll(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(Alive).ToList())
                Send(behaviour, message, args);
        }

        // A message whose method returns IEnumerator runs as a coroutine.
        static void Send(Component target, string message, params object[] args)
        {
            if (!methods.TryGetValue((target.GetType(), message), out MethodInfo method))
                methods[(target.GetType(), message)] = method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && method.GetParameters().Length == args.Length
                && method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                StartCoroutine((MonoBehaviour)target, routine);
        }

        // Destroyed objects and components leave at the end of the frame, and their routines stop.
        static void Sweep()
        {
            objects.RemoveAll(o => o.destroyed);
            foreach (GameObject gameObject in objects)
                gameObject.components.RemoveAll(c => c.destroyed);
            routines.RemoveAll(r => !Alive(r.owner));
            touching.RemoveWhere(p => !Alive(p.Item1) || !Alive(p.Item2));
        }

        // Every scene object not kept by DontDestroyOnLoad goes, and the named level is built.
        static void Load()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject gameObject in objects.Where(o => !o.kept))
                gameObject.destroyed = true;
            Sweep();
            awaking = new List<Component>();
            Levels[level]();
            List<Component> built = awaking;
            awaking = null;
            foreach (Component component in built)
                Send(component, "Awake");
        }
    }
}
