// Stand-in for Unity: scene objects, the MonoBehaviour life cycle, coroutines and the frame step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            live.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public GameObject gameObject => this;
        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (value == active) return;
            active = value;
            if (value)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                    if (behaviour.enabled) behaviour.Call("OnEnable");
        }

        public T AddComponent<T>() where T : Component, new() => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.Call("Awake");
                if (active) behaviour.Call("OnEnable");
            }
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => live.FirstOrDefault(o => o.active && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public void Rotate(float x, float y, float z)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Call(string method, params object[] args)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found == null) return;
            try { found.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { body = routine };
            EngineHost.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class YieldInstruction
    {
        internal virtual bool keepWaiting => false;
    }

    public class WaitForSeconds : YieldInstruction
    {
        readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
        internal override bool keepWaiting => Time.time < until;
    }

    public class Coroutine : YieldInstruction
    {
        internal IEnumerator body;
        internal bool done;
        internal int steppedAt;

        internal void Step()
        {
            steppedAt = EngineHost.frameCount;
            if ((body.Current as YieldInstruction)?.keepWaiting == true) return;
            try { done = !body.MoveNext(); }
            catch (Exception e) { Debug.Log(e); done = true; }
        }
    }

    /// <summary>What Unity's player loop does for the host: one frame at a time.</summary>
    public static class EngineHost
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static DateTime lastFrame = DateTime.Now;
        internal static int frameCount;

        public static void Frame()
        {
            var now = DateTime.Now;
            Time.deltaTime = Math.Min((float)(now - lastFrame).TotalSeconds, 1 / 3f); // Unity's maximumDeltaTime
            Time.time += Time.deltaTime;
            lastFrame = now;
            frameCount++;
            var behaviours = Behaviours();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (var behaviour in behaviours) behaviour.Call("Update");
            // A coroutine that ran during this frame goes on in the next one.
            foreach (var coroutine in coroutines.Where(c => c.steppedAt < frameCount).ToList()) coroutine.Step();
            coroutines.RemoveAll(c => c.done);
            Input.pressed.Clear();
            var scene = SceneManager.pending;
            SceneManager.pending = null;
            if (scene != null) SceneManager.loader(scene);
        }

        static List<MonoBehaviour> Behaviours() => GameObject.live.Where(o => o.activeSelf)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        /// <summary>The host's key press: Input.GetKeyDown answers true for it during the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.pressed.Add(key);

        public static void Pause(bool pause)
        {
            foreach (var behaviour in Behaviours()) behaviour.Call("OnApplicationPause", pause);
        }

        /// <summary>Destroys every object that DontDestroyOnLoad did not keep, as loading a scene does; with keepNone, all objects and coroutines, as a new start of the game.</summary>
        public static void DestroyScene(bool keepNone = false)
        {
            GameObject.live.RemoveAll(o => keepNone || !o.kept);
            if (keepNone) coroutines.Clear();
        }
    }
}
