// Stand-in for the Unity engine (not Unity): objects, components, messages, frames and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Only a null reference is false here; Unity also treats a destroyed object as false.
        /// </summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new();
        internal List<Component> components = new();
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Only the object's own active flag is checked; Unity also skips objects whose parent is
        /// inactive.
        /// </summary>
        public static GameObject Find(string name) => all.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        Component Add(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Exists(r.type.IsInstanceOfType)) Add(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public void SendMessage(string name, object value)
        {
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour m) Engine.Call(m, name, value);
        }

        public void SetActiveRecursively(bool state)
        {
            activeSelf = state;
            foreach (var child in transform.children) child.gameObject.SetActiveRecursively(state);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string name => gameObject.name;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => gameObject.audio;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform p;
        internal List<Transform> children = new();
        public Vector3 localPosition;
        public Quaternion rotation;

        public Transform parent
        {
            get => p;
            set { p?.children.Remove(this); p = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            get => (p ? p.position : Vector3.zero) + localPosition;
            set => localPosition = value - (p ? p.position : Vector3.zero);
        }

        public Transform GetChild(int index) => children[index];

        public Vector3 TransformDirection(Vector3 direction)
        {
            direction = rotation * direction;
            return p ? p.TransformDirection(direction) : direction;
        }

        public void Translate(float x, float y, float z) => localPosition += TransformDirection(new Vector3(x, y, z));
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);
        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
        public void StartCoroutine_Auto(IEnumerator routine) => Engine.Run(routine);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>What a host calls: one frame step, and a reset for a new scene or test.</summary>
    public static class Engine
    {
        static List<(IEnumerator routine, float until, int frame)> waiting = new();
        static int frame;

        public static void Reset()
        {
            GameObject.all.Clear();
            waiting.Clear();
            Time.time = Time.deltaTime = Time.timeSinceLevelLoad = 0;
            Time.timeScale = 1;
            Input.axes.Clear();
            Input.buttons.Clear();
            GUI.drawn.Clear();
        }

        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            var active = GameObject.all.FindAll(g => g.activeSelf).ConvertAll(g => g.components.ToArray());
            var fresh = new List<MonoBehaviour>();
            foreach (var cs in active)
                foreach (var c in cs)
                    if (c is MonoBehaviour m && !m.started) { m.started = true; fresh.Add(m); }
            // Awake runs in the first step together with Start, unlike Unity, which calls Awake as
            // soon as the component is added.
            foreach (var m in fresh) Call(m, "Awake");
            foreach (var m in fresh) Call(m, "Start");
            foreach (var cs in active)
                foreach (var c in cs)
                    if (c is MonoBehaviour m) { Call(m, "FixedUpdate"); Call(m, "Update"); }
            foreach (var w in waiting.ToArray())
                if (w.frame < frame && Time.time >= w.until) { waiting.Remove(w); Run(w.routine); }
        }

        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0), frame));
        }

        internal static void Call(MonoBehaviour m, string name, object value = null)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var method = t.GetMethod(name, any);
                if (method == null) continue;
                var args = method.GetParameters().Length == 0 ? null : new[] { value };
                if (method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator e) Run(e);
                return;
            }
        }
    }
}
