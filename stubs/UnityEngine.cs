// Stand-in for the Unity engine (UnityEngine with its UI, SceneManagement, AI and Events parts): only what Branch's scripts
// and its example call. Engine runs the frames at 60 a second, takes the host's input, delivers messages and loads the scenes
// the host registers. There is no physics and no rendering: what a player would see or hear is printed, a line per change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new();
        internal static int frame;
        internal static string sceneName, loading;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<GameObject> dying = new();
        static readonly List<(IEnumerator routine, float until)> routines = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static bool quiet;

        public static void Hold(KeyCode key) { if (Input.held.Add(key)) Input.down.Add(key); }
        public static void Release(KeyCode key) { if (Input.held.Remove(key)) Input.up.Add(key); }
        public static void Click() => Input.click = true;

        public static void Frame()
        {
            if (loading != null)
            {
                objects.Clear();
                routines.Clear();
                sceneName = loading;
                loading = null;
                quiet = true;
                scenes[sceneName]();
                quiet = false;
                Print("scene " + sceneName + " loaded");
            }
            frame++;
            // Awake waits here until a behaviour is enabled and its object is active, whereas
            // Unity calls Awake on an active object's scripts even when the script is disabled.
            foreach (var b in Live()) if (!b.awoke) { b.awoke = true; Call(b, "Awake"); }
            foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live()) Call(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (Time.time < r.until) continue;
                routines.Remove(r);
                StartCoroutine(r.routine);
            }
            foreach (var g in dying) if (objects.Remove(g)) Show(g, "destroyed");
            dying.Clear();
            Input.down.Clear();
            Input.up.Clear();
            Input.click = false;
        }

        static List<Behaviour> Live() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();

        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((routine, routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0));
        }

        // calls a script's method by name, private ones included, and prints what it throws, as Unity logs it
        internal static void Call(object target, string method, object argument = null)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument }); }
            catch (TargetInvocationException e) { Print(e.InnerException.ToString().Split('\n')[0] + " in " + key.Item1.Name + "." + method); }
        }

        internal static void Print(string line) { if (!quiet) Console.WriteLine(line); }
        internal static void Show(Object thing, string change) => Print(thing.name + ": " + change);
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Any object that is not null is true, destroyed ones included; Unity makes a destroyed
        /// object compare false and equal to null.
        /// </summary>
        public static implicit operator bool(Object thing) => thing is not null;

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only a GameObject can be destroyed here, because a component makes the cast throw; Unity
        /// removes just that component.
        /// </summary>
        public static void Destroy(Object thing) => Engine.dying.Add((GameObject)thing);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public readonly Transform transform;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active != value) Engine.Show(this, value ? "shown" : "hidden");
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public bool CompareTag(string tag) => this.tag == tag;

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently; Unity's SendMessage, with its
            // default options, logs an error when nothing receives it.
            foreach (var component in components.ToList()) Engine.Call(component, methodName, value);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        bool on = true;

        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);

        // Behaviour, Collider and Renderer each have it in Unity
        public bool enabled
        {
            get => on;
            set
            {
                if (on != value) Engine.Show(this, GetType().Name + (value ? " enabled" : " disabled"));
                on = value;
            }
        }
    }

    public class Behaviour : Component
    {
        internal bool awoke, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new();
        Transform up;
        Vector3 scale = Vector3.one;
        /// <summary>
        /// A plain field that does not follow the parent, unlike Unity's world position, which
        /// moves with its parent.
        /// </summary>
        public Vector3 position;

        public Transform parent
        {
            get => up;
            // The child is never taken off its old parent's list, and a null parent throws, while
            // Unity accepts null to detach the transform.
            set { up = value; value.children.Add(this); }
        }

        public Vector3 localScale
        {
            get => scale;
            set
            {
                if (!scale.Equals(value)) Engine.Show(this, "scale " + value);
                scale = value;
            }
        }

        public Transform GetChild(int index) => children[index];
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new(0f, 0f, 0f);
        public static Vector3 one => new(1f, 1f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static float Distance(Vector3 a, Vector3 b) { var d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Canvas : Behaviour { }
    public class AudioClip : Object { }
    public class Material : Object { }

    public class MeshRenderer : Component
    {
        Material shown;

        public Material material
        {
            get => shown;
            set
            {
                if (shown != value) Engine.Show(this, "material " + value.name);
                shown = value;
            }
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new();

        public bool GetBool(string name) => bools.GetValueOrDefault(name);

        public void SetBool(string name, bool value)
        {
            // Any parameter name is accepted and stored; Unity sets only the parameters its
            // controller defines and warns about others.
            if (GetBool(name) != value) Engine.Show(this, name + " " + value);
            bools[name] = value;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, isPlaying;
        float loudness = 1, tone = 1;

        public float volume
        {
            get => loudness;
            set { Heard("volume", loudness, value); loudness = value; }
        }

        public float pitch
        {
            get => tone;
            set { Heard("pitch", tone, value); tone = value; }
        }

        void Heard(string what, float was, float now)
        {
            if (isPlaying && was != now) Engine.Show(this, clip.name + " " + what + " " + now);
        }

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip sound)
        {
            isPlaying = true;
            Engine.Show(this, "plays " + sound.name);
        }

        public void Stop()
        {
            if (isPlaying) Engine.Show(this, "stops " + clip.name);
            isPlaying = false;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play()
        {
            if (!isPlaying) Engine.Show(this, "particles play");
            isPlaying = true;
        }

        public void Stop()
        {
            if (isPlaying) Engine.Show(this, "particles stop");
            isPlaying = false;
        }
    }

    public enum KeyCode { W, A, S, D, E, F, Q, Space, LeftShift }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new(), down = new(), up = new();
        internal static bool click;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Only the left button (0) can be clicked; Unity also reports the right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString());
        public static void LogWarning(object message) => Engine.Print("warning: " + message);
    }

    public static class Random
    {
        static readonly System.Random numbers = new();

        public static int Range(int min, int max) => numbers.Next(min, max);
    }

    public static class Time
    {
        public static float time => Engine.frame / 60f;
        /// <summary>
        /// Every frame is exactly 1/60 s, so Time.time is frame/60; in Unity both follow the real
        /// frame time.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color grey => new(.5f, .5f, .5f);
        public static Color white => new(1, 1, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class TextAreaAttribute : Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown = "";

        public string text
        {
            get => shown;
            set
            {
                if (shown != value) Engine.Show(this, "\"" + value + "\"");
                shown = value;
            }
        }
    }

    public class Image : Behaviour
    {
        Color shown = Color.white;

        public Color color
        {
            get => shown;
            set
            {
                if (!shown.Equals(value)) Engine.Show(this, "colour " + value);
                shown = value;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new() { name = Engine.sceneName };

        // completes on the next frame; the name is matched as Unity matches it, whatever its case
        public static void LoadScene(string sceneName)
        {
            Engine.loading = Engine.scenes.Keys.FirstOrDefault(k => string.Equals(k, sceneName, StringComparison.OrdinalIgnoreCase));
            if (Engine.loading == null) Engine.Print("Scene '" + sceneName + "' couldn't be loaded: it is not registered");
        }
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? destination;

        public void SetDestination(Vector3 target) => destination = target;

        void Update()
        {
            if (destination is not Vector3 target) return;
            float distance = Vector3.Distance(transform.position, target), step = speed * Time.deltaTime;
            // Moves straight toward the target at speed and snaps onto it within one step, with
            // none of the mesh paths or acceleration of Unity's agent.
            transform.position = distance <= step ? target : transform.position + (target - transform.position) * (step / distance);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}
