// Stand-in for the Unity engine (not Unity itself): objects, components and behaviours, plainly.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public virtual string name { get => _name; set => _name = value; }
        public static implicit operator bool(Object o) => o != null && !o.destroyed;
        public override string ToString() => name;
        public static void Destroy(Object obj, float t = 0f) => Host.doomed.Add((obj, Time.time + t));
        public static GameObject Instantiate(GameObject original) => Host.Clone(original, null);
        /// <summary>
        /// Only a GameObject is accepted here; Unity also takes a component and keeps that
        /// component's object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, live;
        bool self = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Host.objects.Add(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => self;
        public bool activeInHierarchy => self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            self = value;
            if (live && was != activeInHierarchy) Toggle(value);
        }

        // Runs OnEnable (after a first Awake) or OnDisable down the hierarchy.
        internal void Toggle(bool on)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList())
                if (on) b.Enable(); else Host.Call(b, "OnDisable");
            foreach (var child in transform.children.ToList())
                if (child.gameObject.self) child.gameObject.Toggle(on);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            // A GameObject made with new stays asleep until a scene load or Instantiate wakes it,
            // so AddComponent on it runs no Awake, unlike Unity, which wakes it at once.
            if (live && activeInHierarchy && c is MonoBehaviour b) b.Enable();
            return c;
        }

        // Calls the method, public or not, on every behaviour of an active object.
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            var receivers = components.OfType<MonoBehaviour>().Where(b => Host.Method(b, methodName) != null).ToList();
            if (receivers.Count == 0) Debug.LogError("SendMessage " + methodName + " has no receiver!");
            foreach (var b in receivers) Host.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component CopyTo(GameObject to)
        {
            // A shallow copy: fields pointing into the original's hierarchy still point there,
            // unlike Unity's Instantiate, which redirects them to the clone.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = to;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        internal void Enable()
        {
            if (!awoken) { awoken = true; Host.Call(this, "Awake"); }
            Host.Call(this, "OnEnable");
        }
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Time.time + time));
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));
        public void StartCoroutine(IEnumerator routine) => Host.Step(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain field: moving a parent leaves its children in place, unlike Unity, where
        /// position follows the hierarchy.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;
        public Transform parent
        {
            get => _parent;
            set { _parent?.children.Remove(this); _parent = value; value?.children.Add(this); }
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Transform GetChild(int index) => children[index];
        // The world Y axis turned by the rotation (Z, then X, then Y, as the engine turns).
        public Vector3 up
        {
            get
            {
                var e = eulerAngles * (Mathf.PI / 180);
                float sx = Mathf.Sin(e.x), cx = Mathf.Cos(e.x), sy = Mathf.Sin(e.y), cy = Mathf.Cos(e.y), sz = Mathf.Sin(e.z), cz = Mathf.Cos(e.z);
                return new Vector3(-sz * cy + cz * sx * sy, cz * cx, sz * sy + cz * sx * cy);
            }
        }
    }

    public class Collider : Component { }
    public class Collision { public GameObject gameObject; }

    public class ParticleSystem : Component
    {
        public void Play() => Debug.Log("[particles] " + name + " plays");
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Debug.Log("[animator] " + this.name + ": " + name);
    }

    public class AudioClip : Object { }
    public static class AudioListener { public static float volume = 1; }

    public class AudioSource : Component
    {
        public bool mute;
        public AudioClip clip;
        public void Play() => PlayOneShot(clip);
        public void PlayOneShot(AudioClip clip)
        {
            if (!mute && AudioListener.volume > 0) Debug.Log("[sound] " + clip?.name);
        }
    }
}
