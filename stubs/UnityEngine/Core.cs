// Stand-in for the Unity engine: objects, components, scripts, coroutines, input and the frame loop.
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

        /// <summary>The object leaves the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // In this stub only GameObjects are removed, and destroying a component does nothing,
            // whereas Unity removes the component.
            if (obj is GameObject gameObject) Engine.destroyed.Add(gameObject);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Refresh();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Refresh();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// The name is matched whole, so a path such as "Parent/Child", which Unity's Find accepts,
        /// finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name && o.activeInHierarchy);

        /// <summary>Calls the method, private or public, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A message that no script handles is ignored here, whereas Unity's SendMessage by
            // default logs an error when nothing receives it.
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public new string name => gameObject.name;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() where T : class => GetComponent<T>() ?? Engine.objects
            .Where(o => o.transform.parent == transform)
            .Select(o => o.transform.GetComponentInChildren<T>())
            .FirstOrDefault(found => found != null);
    }

    /// <summary>No rotation: right and TransformDirection give world axes. The parent only carries activity.</summary>
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Transform parent;
        /// <summary>
        /// In this stub this is always world x, whatever the object faces, whereas Unity's right
        /// follows the transform's rotation.
        /// </summary>
        public Vector3 right => Vector3.right;
        public Vector3 TransformDirection(Vector3 direction) => direction;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        readonly List<(IEnumerator routine, float resumeAt)> routines = new List<(IEnumerator, float)>();

        /// <summary>Runs up to the first yield at once, then resumes once its wait has elapsed (null: next frame).</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            Resume((IEnumerator)Method(methodName).Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null));
            return new Coroutine();
        }

        void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : Time.deltaTime)));
        }

        internal void ResumeDue()
        {
            foreach (var due in routines.Where(r => r.resumeAt <= Time.time + 0.0001f).ToList())
            {
                routines.Remove(due);
                Resume(due.routine);
            }
        }

        internal void StopCoroutines() => routines.Clear();

        internal void Call(string methodName, object value = null)
        {
            MethodInfo method = Method(methodName);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }

        MethodInfo Method(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    /// <summary>Fed by the host: an axis keeps its value until changed; a pressed button is down for the next frame only.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static HashSet<string> pressed = new HashSet<string>(), down = new HashSet<string>();

        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void Press(string buttonName) => pressed.Add(buttonName);

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<string>();
        }
    }

    /// <summary>The host's side of the stand-in: the scene's objects and one frame of the engine's loop.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static int frames;

        static IEnumerable<MonoBehaviour> Scripts() => objects.ToList()
            .Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>().ToList());

        static void Run(string message)
        {
            foreach (MonoBehaviour script in Scripts().Where(s => s.started)) script.Call(message);
        }

        /// <summary>Wakes the scripts of active objects, and stops the coroutines of inactive ones.</summary>
        internal static void Refresh()
        {
            foreach (GameObject o in objects.ToList())
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!o.activeInHierarchy) script.StopCoroutines();
                    else if (!script.awoken)
                    {
                        script.awoken = true;
                        script.Call("Awake");
                    }
                }
        }

        /// <summary>One frame of Time.deltaTime: Start, FixedUpdate, bodies move, Update, coroutines, OnGUI, then EndFrame.</summary>
        public static void Frame()
        {
            Time.time = ++frames * Time.deltaTime;
            Input.NextFrame();
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            Run("FixedUpdate");
            foreach (GameObject o in objects.Where(o => o.activeInHierarchy))
                if (o.GetComponent<Rigidbody>() is Rigidbody body) o.transform.position += body.velocity * Time.deltaTime;
            Run("Update");
            foreach (MonoBehaviour script in Scripts().Where(s => s.started)) script.ResumeDue();
            // OnGUI runs once per frame here, whereas Unity calls it once per GUI event, often
            // several times a frame.
            Run("OnGUI");
            EndFrame();
        }

        /// <summary>Destroyed objects leave, then a requested scene loads.</summary>
        public static void EndFrame()
        {
            foreach (GameObject o in destroyed) objects.Remove(o);
            destroyed.Clear();
            if (SceneManager.LoadPending())
            {
                objects.Clear();
                GUI.drawnAlpha = 0;
                EventSystems.EventSystem.current = null;
                SceneManager.GetActiveScene().build();
            }
        }
    }
}
