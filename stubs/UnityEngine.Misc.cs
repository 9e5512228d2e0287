// Stand-in for the Unity engine (UnityEngine): Time, Input, Camera, Physics, Resources, the built-in components
// (Rigidbody, Collider, Animator, renderers, AudioSource), assets (Sprite, AudioClip), Debug, Application,
// Screen, QualitySettings, PlayerPrefs, LayerMask, WaitForSeconds, Coroutine and KeyCode.
// Settings and requests are only recorded; the host (tests, example) reads them back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        internal static float dt, scale = 1f;
        internal static int frames;

        // the frame's delta scaled by timeScale
        public static float deltaTime => dt;
        public static float time => (float)now;
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }

        internal static void Reset() { now = 0; dt = 0; scale = 1f; frames = 0; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
    }

    // keys and the mouse position are set by the host for the next frames
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressNext = new HashSet<KeyCode>(),
            pressNow = new HashSet<KeyCode>(), downNext = new HashSet<KeyCode>(), downNow = new HashSet<KeyCode>();

        /// <summary>
        /// This can be set here, so the host places the mouse itself; in Unity, Input.mousePosition
        /// is read-only.
        /// </summary>
        public static Vector3 mousePosition { get; set; }

        // pressed during the next Step only
        public static void Press(KeyCode key) => pressNext.Add(key);
        // held across frames until released; down on the first frame
        public static void Hold(KeyCode key, bool down)
        {
            if (down) { if (held.Add(key)) downNext.Add(key); }
            else { held.Remove(key); downNext.Remove(key); }
        }

        public static bool GetKey(KeyCode key) => held.Contains(key) || pressNow.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressNow.Contains(key) || downNow.Contains(key);

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1 : 0);
                case "Vertical":
                    return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1 : 0) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1 : 0);
                default:
                    throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        internal static void BeginFrame()
        {
            pressNow.Clear(); pressNow.UnionWith(pressNext); pressNext.Clear();
            downNow.Clear(); downNow.UnionWith(downNext); downNext.Clear();
        }
        internal static void EndFrame() { pressNow.Clear(); downNow.Clear(); }
        internal static void Reset()
        {
            held.Clear(); pressNext.Clear(); pressNow.Clear(); downNext.Clear(); downNow.Clear();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Messages are appended to EngineHost.Log instead of reaching a console, with a "Warning:
        /// " or "Error: " prefix; the test base fails on any logged line starting with "Error".
        /// </summary>
        public static void Log(object message) => EngineHost.Log.Add(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => EngineHost.Log.Add("Warning: " + (message?.ToString() ?? "Null"));
        public static void LogError(object message) => EngineHost.Log.Add("Error: " + (message?.ToString() ?? "Null"));
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // a running coroutine; StopCoroutine takes it
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal double resumeAt;
        internal int resumeFrame;
        internal Coroutine waitFor;
        internal bool done;
        internal Coroutine() { }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int v) => new LayerMask { value = v };
        public static implicit operator int(LayerMask m) => m.value;
    }

    // ---- assets ----
    public sealed class Sprite : Object
    {
        // the host makes sprites with new; Resources.Load gives a blank one for unregistered paths
        public Sprite() { }
        public Sprite(string name) { objName = name; }
    }

    public sealed class AudioClip : Object
    {
        public AudioClip() { }
        public AudioClip(string name) { objName = name; }
    }

    // ---- built-in components ----
    public class Collider : Component
    {
        // the collider is a sphere of this radius (world units) around the object's position
        public float radius = 0.5f;
        internal bool m_Enabled = true;
        // a disabled collider loses its contacts; enabling it again makes new ones
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; if (!value) EngineHost.DropContacts(this); }
        }
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (var t = transform; (object)t != null; t = t.par) { var r = t.go.GetComponent<Rigidbody>(); if (r != null) return r; }
                return null;
            }
        }
    }

    public class Rigidbody : Component
    {
        // a non-kinematic body moves by its velocity every frame
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // the first active, enabled camera tagged "MainCamera"
        public static Camera main
        {
            get
            {
                EngineHost.NotInConstructor("Camera.main");
                foreach (var go in EngineHost.SceneObjects())
                {
                    if (go.tagField != "MainCamera" || !go.activeInHierarchy) continue;
                    var c = go.GetComponent<Camera>();
                    if (c != null && c.m_Enabled) return c;
                }
                return null;
            }
        }

        // orthographic: screen centre is the camera position, the screen height spans 2*orthographicSize;
        // z is the distance in front of the camera
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            float sx = (p.x / Screen.width - 0.5f) * 2 * w, sy = (p.y / Screen.height - 0.5f) * 2 * h;
            var t = transform;
            return t.position + t.right * sx + t.up * sy + t.forward * p.z;
        }
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.forward);
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class AudioSource : Behaviour
    {
        // every clip played, for the host to read
        public readonly List<AudioClip> Played = new List<AudioClip>();
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        /// <summary>
        /// volumeScale is ignored and nothing is heard; the clip is only appended to Played.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Played.Add(clip);
    }

    public class Renderer : Component { }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public sealed class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public int positionCount
        {
            get => points.Length;
            set { var n = new Vector3[Math.Max(0, value)]; Array.Copy(points, n, Math.Min(points.Length, n.Length)); points = n; }
        }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            points[index] = position;
        }
        public Vector3 GetPosition(int index) => points[index];
    }

    // ---- physics ----
    public static class Physics
    {
        // nearest enabled collider sphere of an active object on a layer in layerMask hit within maxDistance
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            var d = ray.direction.normalized;
            float best = float.MaxValue; Collider bestC = null;
            foreach (var c in EngineHost.LiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var oc = ray.origin - c.transform.position;
                float b = Vector3.Dot(oc, d), cc = Vector3.Dot(oc, oc) - c.radius * c.radius;
                if (cc <= 0) continue; // starts inside
                float disc = b * b - cc;
                if (disc < 0) continue;
                float t = -b - (float)Math.Sqrt(disc);
                if (t < 0 || t > maxDistance || t >= best) continue;
                best = t; bestC = c;
            }
            if (bestC == null) return false;
            var rb = bestC.attachedRigidbody;
            hitInfo.transform = rb != null ? rb.transform : bestC.transform;
            hitInfo.point = ray.origin + d * best;
            return true;
        }
    }

    // ---- assets by path ----
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registry = new Dictionary<string, Object>();
        static readonly Dictionary<string, Sprite> blanks = new Dictionary<string, Sprite>();

        // a GameObject or component registered here becomes a prefab (out of the scene)
        public static void Register(string path, Object asset)
        {
            var go = asset as GameObject ?? (asset as Component)?.gameObject;
            if ((object)go != null) { EngineHost.Prefab(go); asset = go; }
            registry[path] = asset;
        }

        // a prefab loads as its GameObject
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (registry.TryGetValue(path, out var a))
            {
                if (a is GameObject g && !systemTypeInstance.IsInstanceOfType(g) && typeof(Component).IsAssignableFrom(systemTypeInstance))
                    return g.GetComponent(systemTypeInstance);
                return systemTypeInstance.IsInstanceOfType(a) ? a : null;
            }
            // Unity's Resources.Load returns null for a path with no asset. Here a Sprite request
            // for such a path gives a blank Sprite named after the path, and the same one on every
            // call until Reset.
            if (systemTypeInstance == typeof(Sprite))
            {
                // nobody registered it: a blank placeholder
                if (!blanks.TryGetValue(path, out var s)) blanks[path] = s = new Sprite(path);
                return s;
            }
            return null;
        }

        internal static void Reset() { registry.Clear(); blanks.Clear(); }
    }

    public static class Application
    {
        // set by Quit
        public static bool QuitRequested { get; internal set; }
        public static void Quit() => QuitRequested = true;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
        public static bool fullScreen { get; internal set; } = true;
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width; Screen.height = height; fullScreen = fullscreen;
        }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = true; }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
        internal static void Reset() => level = 0;
    }

    // kept in memory
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// This does nothing: values are never written out and are lost on Reset, whereas Unity's
        /// PlayerPrefs.Save writes them to disk.
        /// </summary>
        public static void Save() { }
        internal static void Reset() => values.Clear();
    }
}
