// Stand-in for the Unity engine: a plain replacement with only the members that the scripts, the
// example and the tests call. Lifecycle messages run at once when an object becomes active.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // There is one scene, so nothing is ever unloaded.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Enable();
            }
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Unlike Unity, whose GetComponentInChildren skips inactive objects by default, this stub
        /// also searches hidden children.
        /// </summary>
        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.Cast<Transform>().Select(child => child.gameObject.GetComponentInChildren<T>()).FirstOrDefault(found => found != null);

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (activeInHierarchy != wasActive)
            {
                Propagate(!wasActive);
            }
        }

        private void Propagate(bool active)
        {
            foreach (Component component in components.ToArray())
            {
                if (active)
                {
                    component.Enable();
                }
                else
                {
                    component.Call("OnDisable");
                }
            }
            foreach (Transform child in transform.Cast<Transform>().ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    child.gameObject.Propagate(active);
                }
            }
        }

        /// <summary>
        /// Unity logs an error when no component has the method, since RequireReceiver is its
        /// default, but this stub silently does nothing.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName);
            }
        }
    }

    public class Component : Object
    {
        private bool awoken;
        private bool started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
            if (!started)
            {
                started = true;
                Call("Start");
            }
        }

        internal void Call(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null)?.Invoke(this, null);
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public class Transform : Component, IEnumerable
    {
        private readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Unlike Unity, where a null parent makes the transform a root, a null newParent throws
        /// here.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    /// <summary>
    /// Play runs the state at once: it keeps the state's name and sends the event that the scene
    /// set for that state's clip.
    /// </summary>
    public class Animator : Component
    {
        public Dictionary<string, string> clipEvents = new Dictionary<string, string>();
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
            if (clipEvents.TryGetValue(stateName, out string methodName))
            {
                gameObject.SendMessage(methodName);
            }
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip)
        {
            lastPlayed = clip;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity's PlayerPrefs are saved to
        /// disk.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();
    }

    public static class Random
    {
        /// <summary>
        /// Built on System.Random, so a given seed yields different numbers than Unity's generator
        /// would.
        /// </summary>
        private static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);

        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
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

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }
}
