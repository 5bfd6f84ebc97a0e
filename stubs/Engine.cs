// Stand-in for the Unity engine (UnityEngine): the frame loop that the host drives, time, input,
// immediate-mode GUI, PlayerPrefs, Application and physics rays and triggers. Not the engine: it
// renders nothing, records what would be drawn or heard, and holds only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side of the stand-in: the scene's objects, the frame loop and what happened.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        /// <summary>What was drawn by the last frame's OnGUI pass, in drawing order.</summary>
        public static readonly List<string> Drawn = new List<string>();
        /// <summary>What happened: addresses opened, levels loaded, sounds, ads, logs.</summary>
        public static readonly List<string> Events = new List<string>();
        public static int PendingLevel = -1;
        public static bool QuitRequested;
        public const float FrameTime = 1f / 60f;

        static double now;
        static readonly List<(double at, int frame, Action run, MonoBehaviour owner, string name)> timers = new List<(double, int, Action, MonoBehaviour, string)>();
        static HashSet<(Collider trigger, Collider other)> touching = new HashSet<(Collider, Collider)>();

        public static void Record(string what) => Events.Add(what);

        /// <summary>Empties the scene, as a level load does.</summary>
        public static void Clear()
        {
            foreach (var o in Objects) o.destroyed = true;
            Objects.Clear();
            timers.Clear();
            PendingLevel = -1;
        }

        /// <summary>Starts the engine afresh, with PlayerPrefs kept in the given file.</summary>
        public static void Reset(string prefsFile)
        {
            Clear();
            now = 0;
            Time.time = Time.deltaTime = Time.smoothDeltaTime = 0;
            Time.frameCount = 0;
            Time.timeScale = 1;
            Screen.width = 1280;
            Screen.height = 800;
            Input.keys.Clear();
            Input.touches.Clear();
            Input.click = null;
            Input.EndFrame();
            Application.platform = RuntimePlatform.Android;
            Application.loadedLevel = 0;
            Application.loadedLevelName = "";
            AudioListener.volume = 1;
            GUI.skin = new GUISkin();
            QuitRequested = false;
            Drawn.Clear();
            Events.Clear();
            PlayerPrefs.Use(prefsFile);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>One frame: Awake and Start for new behaviours, triggers, Update, Invoke and coroutines, OnGUI
        /// (a pass for the click, one for a released key, then the repaint), then delayed Destroy.</summary>
        public static void Frame()
        {
            foreach (var b in Behaviours().Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in Behaviours().Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
            // Each frame moves time on by exactly 1/60 s times timeScale, unlike Unity, where
            // deltaTime is the measured frame time. Here smoothDeltaTime simply equals deltaTime.
            Time.deltaTime = Time.smoothDeltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            Time.frameCount++;
            Triggers();
            foreach (var b in Behaviours()) if (b.enabled) Call(b, "Update");
            RunTimers(t => t.owner != null);
            var passes = new List<EventType>();
            if (Input.click != null) passes.Add(EventType.MouseUp);
            if (Input.anyKeyUp) passes.Add(EventType.KeyUp);
            passes.Add(EventType.Repaint);
            foreach (var pass in passes)
            {
                Event.current.type = pass;
                Drawn.Clear();
                foreach (var b in Behaviours()) if (b.enabled) { GUI.angle = 0; Call(b, "OnGUI"); }
            }
            RunTimers(t => t.owner == null);
            Input.EndFrame();
        }

        static void RunTimers(Func<(double at, int frame, Action run, MonoBehaviour owner, string name), bool> which)
        {
            var due = timers.Where(t => which(t) && t.at <= now + 1e-6 && (t.owner == null || t.frame < Time.frameCount)).OrderBy(t => t.at).ToList();
            timers.RemoveAll(due.Contains);
            foreach (var t in due) if (t.owner == null || !t.owner.destroyed) t.run();
        }

        /// <summary>Runs an action after seconds of game time: owned by a behaviour (Invoke, coroutines) after Update, else at the frame's end.</summary>
        internal static void Later(float seconds, Action run, MonoBehaviour owner = null, string name = null) =>
            timers.Add((now + seconds, Time.frameCount, run, owner, name));

        internal static void Cancel(MonoBehaviour owner, string name) => timers.RemoveAll(t => t.owner == owner && t.name == name);

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner.destroyed || !owner.gameObject.activeInHierarchy || !routine.MoveNext()) return;
            Later(routine.Current is WaitForSeconds w ? w.seconds : 0, () => Step(owner, routine), owner);
        }

        internal static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
                g.transform.parent = null;
                Objects.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Calls a behaviour's message by name, as the engine does; an exception is reported and the frame goes on.</summary>
        internal static void Call(MonoBehaviour b, string name, Collider other = null)
        {
            if (b.destroyed || !b.gameObject.activeInHierarchy) return;
            if (!methods.TryGetValue((b.GetType(), name), out var m))
                methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { other } : null); }
            catch (TargetInvocationException e)
            {
                Record($"exception in {b.GetType().Name}.{name}: {e.InnerException.Message}");
                Console.Error.WriteLine(e.InnerException);
            }
        }

        static IEnumerable<Collider> Colliders() =>
            Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        /// <summary>Sends OnTriggerStay to a trigger's object while another collider overlaps it, and OnTriggerExit once they part.</summary>
        static void Triggers()
        {
            var all = Colliders();
            var overlapping = new HashSet<(Collider trigger, Collider other)>();
            foreach (var trigger in all.Where(c => c.isTrigger))
                foreach (var other in all.Where(c => c.gameObject != trigger.gameObject))
                    if (trigger.enabled && Vector3.Distance(trigger.transform.position, other.transform.position) <= trigger.radius + other.radius)
                    {
                        overlapping.Add((trigger, other));
                        Send(trigger, "OnTriggerStay", other);
                    }
            foreach (var (trigger, other) in touching.Where(p => !overlapping.Contains(p)))
                Send(trigger, "OnTriggerExit", other);
            touching = overlapping;
        }

        static void Send(Collider trigger, string message, Collider other)
        {
            foreach (var b in trigger.gameObject.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
                Call(b, message, other);
        }

        internal static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (var c in Colliders())
            {
                var toCentre = c.transform.position - ray.origin;
                float along = Vector3.Dot(toCentre, ray.direction), r2 = c.radius * c.radius;
                float miss = toCentre.sqrMagnitude - along * along;
                if (miss > r2) continue;
                float distance = along - MathF.Sqrt(r2 - miss);
                if (distance < 0 || distance >= best) continue;
                best = distance;
                hit.point = ray.origin + ray.direction * distance;
                hit.normal = (hit.point - c.transform.position).normalized;
                hit.collider = c;
            }
            return hit.collider != null;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider on the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Engine.Raycast(ray, out hitInfo);
    }

    public static class Time
    {
        public static float time, deltaTime, smoothDeltaTime, timeScale = 1;
        public static int frameCount;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size stays at 1280 by 800 unless code changes it, unlike Unity, which reports
        /// the real display.
        /// </summary>
        public static int width = 1280, height = 800;
    }

    /// <summary>Input that the host gives: held keys, touches (bottom-left origin) and a GUI click (top-left origin).</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly List<Vector2> touches = new List<Vector2>();
        public static Vector2? click;
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => before.Contains(key) && !keys.Contains(key);
        public static bool anyKeyDown => keys.Any(k => !before.Contains(k));
        internal static bool anyKeyUp => before.Any(k => !keys.Contains(k));
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => new Touch { position = touches[index] };
        internal static void EndFrame() => before = new HashSet<KeyCode>(keys);
    }

    public enum EventType { MouseUp, KeyUp, Repaint }

    /// <summary>The GUI event that the current OnGUI pass handles.</summary>
    public class Event
    {
        public static readonly Event current = new Event();
        public EventType type;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
        public GUIStyle button = new GUIStyle { name = "button" };
    }

    /// <summary>Immediate-mode GUI: records what is drawn; a button is pressed in the mouse-up pass when the host's click falls in it.</summary>
    public static class GUI
    {
        public static GUISkin skin = new GUISkin();
        public static int depth;
        public static Matrix4x4 matrix;
        internal static float angle;

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Engine.Drawn.Add($"button style {style.name} at {position}");
            if (Event.current.type != EventType.MouseUp || !(Input.click is Vector2 c) || !position.Contains(c)) return false;
            Input.click = null;
            return true;
        }

        public static void DrawTexture(Rect position, Texture image) =>
            Engine.Drawn.Add($"texture {image?.name} at {position}" + (angle != 0 ? $" turned {angle:0.#}" : ""));

        public static void Label(Rect position, string text, GUIStyle style) => Engine.Drawn.Add($"label \"{text}\" at {position}");
    }

    public static class GUILayout
    {
        /// <summary>
        /// This only records the button and always returns false, so a layout button never responds
        /// to a click here, unlike in Unity.
        /// </summary>
        public static bool Button(Texture image)
        {
            Engine.Drawn.Add($"layout button {image?.name} style {GUI.skin.button.name}");
            return false;
        }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// Only the angle is added up, and DrawTexture later shows it. The pivot is ignored and
        /// GUI.matrix is left untouched, unlike Unity, which rotates the GUI matrix about the
        /// pivot.
        /// </summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) => GUI.angle += angle;
    }

    /// <summary>Kept in a plain file of key, tab, value lines, read at first use and written by Save.</summary>
    public static class PlayerPrefs
    {
        static string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static void Use(string path) { file = path; values = null; }
        public static string GetString(string key) => Values.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => Values[key] = value;
        public static int GetInt(string key) => int.TryParse(GetString(key), out var i) ? i : 0;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel;
        public static string loadedLevelName = "";

        /// <summary>The host builds that scene after the frame.</summary>
        public static void LoadLevel(int index)
        {
            Engine.PendingLevel = index;
            Engine.Record("load level " + index);
        }

        /// <summary>
        /// The address is only recorded. No browser opens, as one would in Unity.
        /// </summary>
        public static void OpenURL(string url) => Engine.Record("open " + url);

        public static void Quit()
        {
            // This only sets the flag that the host's loops check, so the host stops running
            // frames and reading commands.
            Engine.QuitRequested = true;
            Engine.Record("quit");
        }
    }

    public static class Handheld
    {
        static AndroidActivityIndicatorStyle style;
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Handheld.style = style;
        /// <summary>
        /// This only records the request. No indicator is shown.
        /// </summary>
        public static void StartActivityIndicator() => Engine.Record($"activity indicator ({style})");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Record("log " + message);
        /// <summary>
        /// DrawLine and DrawRay do nothing here, unlike Unity, which draws them in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
