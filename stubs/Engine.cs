// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, ScriptableObject) and its frame loop. Unity is not rebuilt: this
// holds only what the game's scripts and the start in example/ call, and calls the scripts'
// Awake, OnEnable, Start, Update, OnDisable and OnLevelWasLoaded by name, as Unity does.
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
        public string name;
        internal bool destroyed;

        static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        // A destroyed object compares equal to null and tests false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return !IsNull(obj);
        }

        /// <summary>
        /// Plain reference equality, so a destroyed object is not Equal to null here, though ==
        /// says it is; Unity's Equals follows the same null rule as ==.
        /// </summary>
        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // Returns the bare name; Unity's ToString adds the type in parentheses.
            return name;
        }

        public static void Destroy(Object obj)
        {
            // Destruction happens at once, so OnDisable runs and the object leaves every lookup
            // before this returns; Unity delays destruction until after the current Update loop.
            EngineLoop.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // Walks up to the root and keeps it, so marking a child keeps its whole hierarchy;
            // Unity applies DontDestroyOnLoad only to root objects and warns otherwise.
            var root = (target as GameObject ?? ((Component)target).gameObject).transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return EngineLoop.Live(type).FirstOrDefault();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.Live(typeof(T)).Cast<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, name = name };
            components.Add(transform);
            EngineLoop.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active != value)
            {
                active = value;
                EngineLoop.Refresh(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                EngineLoop.Refresh(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's Find treats a name containing '/' as a path
            // through the hierarchy.
            return EngineLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.gameObject.GetComponent<T>();
                if (component != null)
                {
                    return component;
                }
            }
            return default(T);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// position and eulerAngles are plain stored values, so moving a parent leaves its
        /// children's position unchanged; in Unity position is in world space and follows the
        /// parents.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform newParent)
        {
            if (!ReferenceEquals(parentTransform, null))
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (!ReferenceEquals(newParent, null))
            {
                newParent.children.Add(this);
            }
            EngineLoop.Refresh(gameObject);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            // Only rotations about one axis at a time are used, so world and self agree.
            eulerAngles = new Vector3(Wrap(eulerAngles.x + xAngle), Wrap(eulerAngles.y + yAngle), Wrap(eulerAngles.z + zAngle));
        }

        static float Wrap(float angle)
        {
            return ((angle % 360) + 360) % 360;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    if (this is MonoBehaviour behaviour)
                    {
                        EngineLoop.Refresh(behaviour);
                    }
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool running;
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.Schedule(this, routine, null, 0);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.routines.RemoveAll(r => r.body == routine);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.Schedule(this, null, methodName, time);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// No Awake or OnEnable runs on the new instance; Unity's CreateInstance calls both.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T { name = typeof(T).Name };
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator body;
        internal string method;
        internal double due;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float time
        {
            get { return (float)EngineLoop.now; }
        }

        /// <summary>
        /// Set each frame to the fixed frameLength times timeScale, e.g. 0.02 at scale 1 and 0 at
        /// scale 0; Unity measures it from the real frame time.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>
    /// The host's side of the stand-in: plays frames, wakes objects, runs coroutines and loads
    /// scenes. Run and Reset are the only calls meant for the host.
    /// </summary>
    public static class EngineLoop
    {
        public const float frameLength = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static double now;
        internal static int frame;
        internal static bool building;

        /// <summary>Plays as many frames as fit in the given seconds of unscaled time.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / frameLength - 1e-4);
            for (int i = 0; i < frames && Application.isPlaying; i++)
            {
                Frame();
            }
        }

        /// <summary>Destroys every object and forgets scenes, time, input and the outside stand-ins.</summary>
        public static void Reset()
        {
            building = false;
            foreach (var root in objects.Where(o => o.transform.parent == null).ToList())
            {
                Destroy(root);
            }
            objects.Clear();
            routines.Clear();
            SceneManager.Clear();
            now = 0;
            frame = 0;
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Application.isPlaying = true;
            Outside.Reset();
        }

        /// <summary>
        /// A frame here runs only Start, Update and coroutine steps; Unity's frame also calls
        /// FixedUpdate, LateUpdate and other callbacks, which scripts here never receive.
        /// </summary>
        static void Frame()
        {
            frame++;
            Time.deltaTime = frameLength * Time.timeScale;
            now += Time.deltaTime;
            SceneManager.BeginFrame();
            var live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.running).ToList();
            foreach (var behaviour in live.Where(b => !b.started))
            {
                if (behaviour.running)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in live)
            {
                if (behaviour.running)
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (var routine in routines.ToList())
            {
                if (routine.frame < frame && now >= routine.due - 1e-4 && routines.Contains(routine))
                {
                    Step(routine);
                }
            }
            SceneManager.EndFrame();
        }

        internal static IEnumerable<Object> Live(Type type)
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType);
        }

        internal static Coroutine Schedule(MonoBehaviour owner, IEnumerator body, string method, float time)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var routine = new Coroutine { owner = owner, body = body, method = method, frame = frame, due = now + time };
            routines.Add(routine);
            if (body != null)
            {
                Step(routine);
            }
            return routine;
        }

        static void Step(Coroutine routine)
        {
            if (routine.method != null)
            {
                routines.Remove(routine);
                Call(routine.owner, routine.method);
                return;
            }
            bool more = false;
            try
            {
                more = routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            if (!more)
            {
                routines.Remove(routine);
                return;
            }
            // Any other yielded value, a nested IEnumerator or Coroutine included, waits just one
            // frame; Unity waits for a yielded coroutine to finish.
            var wait = routine.body.Current as WaitForSeconds;
            routine.frame = frame;
            routine.due = now + (wait != null ? wait.seconds : 0);
        }

        /// <summary>Wakes, enables or disables every behaviour under the object to match its state.</summary>
        internal static void Refresh(GameObject gameObject)
        {
            if (building || gameObject.destroyed)
            {
                return;
            }
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Refresh(behaviour);
            }
            foreach (var child in gameObject.transform.children.ToList())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Refresh(MonoBehaviour behaviour)
        {
            if (building || behaviour.destroyed)
            {
                return;
            }
            if (behaviour.gameObject.activeInHierarchy && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            bool active = !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
            if (active && behaviour.enabled && !behaviour.running)
            {
                behaviour.running = true;
                Call(behaviour, "OnEnable");
            }
            else if (!(active && behaviour.enabled) && behaviour.running)
            {
                behaviour.running = false;
                Call(behaviour, "OnDisable");
            }
            if (!active)
            {
                routines.RemoveAll(r => ReferenceEquals(r.owner, behaviour));
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                foreach (var child in gameObject.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (var component in gameObject.components.ToList())
                {
                    Destroy(component);
                }
                var parent = gameObject.transform.parent;
                if (!ReferenceEquals(parent, null))
                {
                    parent.children.Remove(gameObject.transform);
                }
                objects.Remove(gameObject);
            }
            else if (obj is Component component)
            {
                // Destroying a behaviour calls OnDisable but never OnDestroy, which Unity calls on
                // destruction.
                var behaviour = component as MonoBehaviour;
                if (behaviour != null && behaviour.running)
                {
                    behaviour.running = false;
                    Call(behaviour, "OnDisable");
                }
                component.gameObject.components.Remove(component);
                routines.RemoveAll(r => ReferenceEquals(r.owner, component));
            }
            obj.destroyed = true;
        }

        /// <summary>Calls a script's method by name, private or inherited, and logs what it throws.</summary>
        internal static void Call(MonoBehaviour behaviour, string name, params object[] args)
        {
            var type = behaviour.GetType();
            string key = type.FullName + "." + name + "/" + args.Length;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (var t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                }
                methods[key] = method;
            }
            if (method == null)
            {
                return;
            }
            try
            {
                // A Start that returns IEnumerator is only invoked, so its body never runs; Unity
                // runs such a Start as a coroutine.
                method.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
