// Stand-in for the Unity engine (not Unity itself): frames, time, input, scenes and saved prefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// The host's part that the engine has and its API doesn't name: running frames, pressing a key,
    /// finding an object by name (active or not), and starting afresh.
    /// </summary>
    public static class Host
    {
        public const int FramesPerSecond = 30;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour by, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour by, IEnumerator routine, float at, AsyncOperation load)> routines = new List<(MonoBehaviour, IEnumerator, float, AsyncOperation)>();
        internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();

        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Press(KeyCode key) => Input.next.Add(key);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * FramesPerSecond); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Input.down.Clear();
            Input.down.UnionWith(Input.next);
            Input.next.Clear();
            // Time advances by a fixed 1/30 s of scaled time each frame, unlike Unity, which uses
            // the measured frame time.
            Time.time += Time.timeScale / FramesPerSecond;
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            Each("Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.by) Call(i.by, i.method);
            }
            foreach (var r in routines.Where(r => r.at <= Time.time && (r.load == null || r.load.isDone)).ToList())
            {
                routines.Remove(r);
                if (r.by && r.by.gameObject.activeInHierarchy) Step(r.by, r.routine);
            }
            Each("LateUpdate");
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                Remove(d.obj);
            }
            SceneManager.Advance();
        }

        /// <summary>Destroys every object and clears time, input and pending work, for a new start.</summary>
        public static void Reset()
        {
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) Remove(o);
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            Input.next.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            SceneManager.loading = null;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.live && o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Each(string method)
        {
            foreach (var b in Behaviours().Where(b => b.started))
                if (b && b.gameObject.activeInHierarchy) Call(b, method);
        }

        internal static MethodInfo Method(object target, string name) =>
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Calls a script's method by name; like the engine, an exception it throws is logged and play goes on.
        internal static object Call(object target, string name, object arg = null)
        {
            var m = Method(target, name);
            try { return m?.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (Exception e) { Debug.LogError((e.InnerException ?? e).ToString()); return null; }
        }

        // Runs a coroutine to its next yield and keeps it until what it waits for has come.
        internal static void Step(MonoBehaviour by, IEnumerator routine)
        {
            try { if (!routine.MoveNext()) return; }
            catch (Exception e) { Debug.LogError(e.ToString()); return; }
            var wait = routine.Current as WaitForSeconds;
            routines.Add((by, routine, Time.time + (wait?.seconds ?? 0), routine.Current as AsyncOperation));
        }

        internal static void Remove(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                bool was = g.live && g.activeInHierarchy;
                g.destroyed = true;
                if (was) g.Toggle(false);
                foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
                g.transform.parent = null;
                objects.Remove(g);
                foreach (var c in g.components) c.destroyed = true;
            }
            else
            {
                var c = (Component)obj;
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (var c in original.components)
            {
                var k = c.CopyTo(copy);
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
            }
            foreach (var child in original.transform.children.ToList()) Clone(child.gameObject, copy.transform);
            if (parent == null) WakeAll();
            return copy;
        }

        // Objects made since the last wake begin their life: Awake and OnEnable where active.
        internal static void WakeAll()
        {
            var fresh = objects.Where(o => !o.live).ToList();
            foreach (var o in fresh) o.live = true;
            foreach (var o in fresh.Where(o => o.activeInHierarchy))
                foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) b.Enable();
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only four keys exist here, unlike Unity's KeyCode, which covers the whole keyboard and the
    /// mouse buttons Mouse0 to Mouse6.
    /// </summary>
    public enum KeyCode { A, E, Space, Mouse0 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
    }

    /// <summary>Ints and strings kept between launches in a plain text (JSON) file, read on first use.</summary>
    public static class PlayerPrefs
    {
        public const string Path = "PlayerPrefs.json";
        static Dictionary<string, object> data;
        static Dictionary<string, object> Data => data ??= Load();

        static Dictionary<string, object> Load()
        {
            var loaded = new Dictionary<string, object>();
            if (File.Exists(Path))
                foreach (var kv in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(Path)))
                    loaded[kv.Key] = kv.Value.ValueKind == JsonValueKind.Number ? kv.Value.GetInt32() : kv.Value.GetString();
            return loaded;
        }

        /// <summary>
        /// There is no GetFloat or SetFloat, unlike Unity's PlayerPrefs, and Save writes a JSON
        /// file in the working directory rather than the platform's own store.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Data[key] = value;
        public static void SetString(string key, string value) => Data[key] = value;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) => Data.Remove(key);
        public static void DeleteAll() => data = new Dictionary<string, object>();
        public static void Save() => File.WriteAllText(Path, JsonSerializer.Serialize(Data));
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name { get; internal set; } }
    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        static string active;
        internal static AsyncOperation loading;
        /// <summary>Tells the host that a scene is loading, so that it builds the scene's objects.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = active };
        public static void LoadScene(string sceneName) => loading = new AsyncOperation { scene = sceneName, progress = 0.9f };
        /// <summary>
        /// The mode is ignored and every load replaces the scene; Unity's LoadSceneMode also has
        /// Additive, which keeps the scenes already loaded.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => loading = new AsyncOperation { scene = sceneName };

        // At the end of a frame: a load reaches 0.9, then, once allowed, replaces the scene.
        internal static void Advance()
        {
            var op = loading;
            if (op == null) return;
            if (op.progress < 0.9f) { op.progress = 0.9f; return; }
            if (!op.allowSceneActivation) return;
            loading = null;
            foreach (var o in Host.objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Host.Remove(o);
            active = op.scene;
            // sceneLoaded fires before the new objects' Awake and OnEnable, since its handler
            // builds them; in Unity it fires after those and before Start.
            sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            Host.WakeAll();
            op.progress = 1;
            op.isDone = true;
        }
    }
}
