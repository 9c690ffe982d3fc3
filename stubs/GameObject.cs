// Stand-in for Unity's scene objects (Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour) and for the player that runs them: the loaded scene, the frame loop and the
// clock behind Invoke. Only what the game's scripts and the start call is here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(GameObject obj)
        {
            obj.transform.parent = null;
            Engine.Remove(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 position { get; set; }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);

        public Transform FindChild(string name) => Find(name);
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
    }

    /// <summary>
    /// The player's part: the objects of the loaded scene, in the order they were made, and the
    /// game clock in seconds.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static double time;
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes =
            new List<(MonoBehaviour, string, double)>();

        internal static void Remove(GameObject obj)
        {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (var child in obj.transform.children) Remove(child.gameObject);
        }

        /// <summary>Destroys every object of the scene.</summary>
        public static void Clear()
        {
            foreach (var obj in objects) obj.destroyed = true;
            objects.Clear();
        }

        /// <summary>
        /// One frame: Start on scripts that haven't started, then Update and LateUpdate on the
        /// enabled scripts of active objects, then the clock moves on and due Invokes run.
        /// </summary>
        public static void Frame(float deltaTime = 0.1f)
        {
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            bool Live(MonoBehaviour s) => s.enabled && s.gameObject.activeInHierarchy;
            foreach (var s in scripts)
            {
                if (Live(s) && !s.started)
                {
                    s.started = true;
                    s.Call("Start");
                }
            }
            foreach (var s in scripts) if (Live(s)) s.Call("Update");
            foreach (var s in scripts) if (Live(s)) s.Call("LateUpdate");
            time += deltaTime;
            foreach (var due in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(due);
                if (!due.target.gameObject.destroyed) due.target.Call(due.method);
            }
        }
    }
}
