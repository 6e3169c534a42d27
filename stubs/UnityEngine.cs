// Stand-in for the Unity engine's objects, components and messages (namespace UnityEngine).
// A plain stand-in, not an engine: no drawing, no sound output, no physics simulation.
// EngineHost plays the engine's part: it builds scenes, runs frames and sends the messages.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        string _name = string.Empty;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Only components are searched, so FindObjectsOfType&lt;GameObject&gt;() gives an empty
        /// array here, while Unity returns the active game objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject gameObject in EngineHost.Objects)
            {
                if (gameObject.activeInHierarchy)
                {
                    foreach (Component component in gameObject.Components)
                    {
                        if (component is T match)
                        {
                            found.Add(match);
                        }
                    }
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Gives the bare name; Unity's Object.ToString adds the type in parentheses after it.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        bool _activeSelf = true;

        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Apart from RectTransform, the listed types are ignored here, while Unity adds each
            // of them as a component.
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            Components.Add(transform);
            EngineHost.Objects.Add(this);
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            // Only activation sends messages here: turning an object off sends nothing, unlike
            // Unity, which sends OnDisable.
            _activeSelf = value;
            if (!wasActive && activeInHierarchy)
            {
                EngineHost.Activated(this);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            Components.Add(component);
            // While a scene builder runs, Awake and OnEnable wait until it returns; Unity's
            // AddComponent sends them before it returns.
            if (component is MonoBehaviour behaviour)
            {
                EngineHost.Added(behaviour);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in Components)
            {
                if (component is T match)
                {
                    return match;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Calls the one-parameter method of that name on every script of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in Components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    MethodInfo method = Messages.Find(behaviour.GetType(), methodName, 1);
                    // A missing receiver is skipped silently, while Unity's SendMessage logs an
                    // error by default.
                    if (method != null)
                    {
                        Messages.Call(method, behaviour, value);
                    }
                }
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject gameObject in EngineHost.Objects)
            {
                // Matches the whole name only; Unity's GameObject.Find also takes a path with
                // slashes.
                if (gameObject.name == name && gameObject.activeInHierarchy)
                {
                    return gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it sends no OnEnable or OnDisable, unlike Unity's enabled
        /// property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Awoken;
        internal bool Started;

        /// <summary>
        /// Calls the parameterless method of that name once pTime seconds of game time have passed.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            EngineHost.Schedule(this, methodName, time);
        }

        /// <summary>
        /// No script here returns IEnumerator, so the method runs at once; value is passed only when
        /// the method takes one parameter.
        /// </summary>
        public void StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Messages.Find(GetType(), methodName, -1);
            if (method == null)
            {
                throw new MissingMethodException(GetType().Name, methodName);
            }
            if (method.GetParameters().Length == 1)
            {
                Messages.Call(method, this, value);
            }
            else
            {
                Messages.Call(method, this);
            }
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null)
                {
                    _parent._children.Remove(this);
                }
                // The local position is kept, so the world position shifts to follow the new
                // parent; assigning Unity's parent keeps the world position instead.
                _parent = value;
                if (_parent != null)
                {
                    _parent._children.Add(this);
                }
            }
        }

        /// <summary>
        /// Translation only: the parents' rotations and scales don't move their children.
        /// </summary>
        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
            set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        /// <summary>
        /// Finds a direct child by name, active or not.
        /// </summary>
        public Transform FindChild(string name)
        {
            foreach (Transform child in _children)
            {
                if (child.name == name)
                {
                    return child;
                }
            }
            return null;
        }

        public void Translate(Vector3 translation)
        {
            // Adds to the local position as is, ignoring rotation; Unity's Translate moves along
            // the object's own axes by default.
            localPosition += translation;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Rect rect
        {
            // Always starts at (0, 0); in Unity the rect's x and y are the negative of pivot times
            // size.
            get { return new Rect(0f, 0f, sizeDelta.x, sizeDelta.y); }
        }
    }

    public class AsyncOperation
    {
        internal Action Builder;
        internal bool Done;

        public float progress { get; internal set; }
        /// <summary>
        /// Starts false here, unlike Unity, where it starts true, so a load only completes once a
        /// script sets it.
        /// </summary>
        public bool allowSceneActivation { get; set; }
    }

    /// <summary>
    /// Finds and calls the engine's messages by name, on the most derived class that declares them.
    /// </summary>
    static class Messages
    {
        static readonly Dictionary<string, MethodInfo> _cache = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// pParameters is the parameter count wanted, or -1 for none or one.
        /// </summary>
        public static MethodInfo Find(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            MethodInfo found;
            if (_cache.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int count = method.GetParameters().Length;
                    if (method.Name == name && (parameters < 0 ? count <= 1 : count == parameters))
                    {
                        found = method;
                        break;
                    }
                }
            }
            _cache[key] = found;
            return found;
        }

        public static void Send(MonoBehaviour behaviour, string name)
        {
            MethodInfo method = Find(behaviour.GetType(), name, 0);
            if (method != null)
            {
                Call(method, behaviour);
            }
        }

        public static void Call(MethodInfo method, object target, params object[] arguments)
        {
            try
            {
                method.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                // The script's own exception is rethrown and ends Step; Unity logs an exception
                // thrown in a message and goes on with the frame.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>
    /// The engine's part: scene loading, the frame loop with its messages and delayed calls, and the
    /// console that Debug and the stand-ins print to, each line behind the game time.
    /// </summary>
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;

        public static readonly List<GameObject> Objects = new List<GameObject>();

        class Invocation
        {
            public MonoBehaviour Target;
            public string Method;
            public double Due;
        }

        static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        static readonly List<Invocation> _invocations = new List<Invocation>();
        static readonly List<AsyncOperation> _loads = new List<AsyncOperation>();
        static readonly Dictionary<int, Action> _scenes = new Dictionary<int, Action>();
        static List<Action> _deferred = new List<Action>();
        static int _building;
        static double _time;

        public static Action<string> Output = Console.WriteLine;

        /// <summary>
        /// Clears every object, delayed call, scene and pref, and sets the game time back to 0.
        /// </summary>
        public static void Reset()
        {
            Objects.Clear();
            _behaviours.Clear();
            _invocations.Clear();
            _loads.Clear();
            _scenes.Clear();
            _deferred.Clear();
            _building = 0;
            _time = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Clear();
            Application.QuitRequested = false;
            PlayerPrefs.FilePath = null;
        }

        public static void RegisterScene(int index, Action builder)
        {
            _scenes[index] = builder;
        }

        /// <summary>
        /// Runs a scene builder; once it has set every field, the new scripts get Awake and OnEnable
        /// in creation order, as a scene load does.
        /// </summary>
        public static void LoadScene(Action builder)
        {
            int first = _behaviours.Count;
            _building++;
            try
            {
                builder();
            }
            finally
            {
                _building--;
            }
            for (int i = first; i < _behaviours.Count; i++)
            {
                Enable(_behaviours[i]);
            }
        }

        public static void Print(string message)
        {
            Output(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0,8:0.00}  {1}", Time.time, message));
        }

        /// <summary>
        /// Runs pAction at the start of the next frame, as a plug-in's answer arrives.
        /// </summary>
        public static void Defer(Action action)
        {
            _deferred.Add(action);
        }

        /// <summary>
        /// Runs one frame: the deferred answers, Start for new scripts, Update for every enabled
        /// script of an active object in creation order, the delayed calls that are due, and the
        /// scene loads that were allowed. The input set for this frame is cleared after it.
        /// </summary>
        public static void Step()
        {
            _time += FrameTime;
            Time.time = (float)_time;
            Time.deltaTime = FrameTime;

            List<Action> deferred = _deferred;
            _deferred = new List<Action>();
            foreach (Action action in deferred)
            {
                action();
            }

            MonoBehaviour[] behaviours = _behaviours.ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour) && !behaviour.Started)
                {
                    behaviour.Started = true;
                    Messages.Send(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (Live(behaviour))
                {
                    if (!behaviour.Started)
                    {
                        behaviour.Started = true;
                        Messages.Send(behaviour, "Start");
                    }
                    // Only Start and Update are sent in a frame; scripts get no FixedUpdate or
                    // LateUpdate here, both of which Unity also sends.
                    Messages.Send(behaviour, "Update");
                }
            }

            Invocation due;
            while ((due = NextDue()) != null)
            {
                _invocations.Remove(due);
                MethodInfo method = Messages.Find(due.Target.GetType(), due.Method, 0);
                if (method == null)
                {
                    Debug.LogError("Invoke: no method " + due.Method + " on " + due.Target.GetType().Name);
                    continue;
                }
                Messages.Call(method, due.Target);
            }

            foreach (AsyncOperation load in _loads.ToArray())
            {
                if (load.allowSceneActivation && !load.Done)
                {
                    load.Done = true;
                    // The objects already loaded stay, so scenes pile up; Unity's non-additive
                    // scene load destroys the previous scene's objects first.
                    LoadScene(load.Builder);
                    load.progress = 1f;
                }
            }

            Input.Clear();
        }

        internal static AsyncOperation Load(int index)
        {
            Action builder;
            if (!_scenes.TryGetValue(index, out builder))
            {
                throw new ArgumentException("no scene registered for index " + index);
            }
            AsyncOperation load = new AsyncOperation();
            load.Builder = builder;
            load.progress = 0.9f;
            _loads.Add(load);
            return load;
        }

        internal static void Schedule(MonoBehaviour target, string method, float delay)
        {
            Invocation invocation = new Invocation();
            invocation.Target = target;
            invocation.Method = method;
            invocation.Due = _time + delay;
            _invocations.Add(invocation);
        }

        internal static void Added(MonoBehaviour behaviour)
        {
            _behaviours.Add(behaviour);
            if (_building == 0)
            {
                Enable(behaviour);
            }
        }

        internal static void Activated(GameObject gameObject)
        {
            if (_building > 0)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in _behaviours.ToArray())
            {
                if (IsUnder(behaviour.transform, gameObject.transform))
                {
                    Enable(behaviour);
                }
            }
        }

        static bool IsUnder(Transform transform, Transform root)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                if (t == root)
                {
                    return true;
                }
            }
            return false;
        }

        static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!behaviour.Awoken)
            {
                behaviour.Awoken = true;
                Messages.Send(behaviour, "Awake");
            }
            if (behaviour.enabled)
            {
                Messages.Send(behaviour, "OnEnable");
            }
        }

        static bool Live(MonoBehaviour behaviour)
        {
            return behaviour.enabled && behaviour.Awoken && behaviour.gameObject.activeInHierarchy;
        }

        static Invocation NextDue()
        {
            Invocation next = null;
            foreach (Invocation invocation in _invocations)
            {
                if (invocation.Due <= _time + 1e-6 && (next == null || invocation.Due < next.Due))
                {
                    next = invocation;
                }
            }
            return next;
        }
    }
}
