// The host program's part of the Unity stand-in, not Unity's API: it holds the world, builds
// scenes in build order and runs frames, and lets a player (the example or a test) press the
// mouse, touch the screen and move the input axes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int pendingLevel = -1, frameCount;

        public static readonly List<string> OpenedUrls = new List<string>();
        public static readonly List<Exception> Errors = new List<Exception>();

        // Empties the world: no objects, scenes, saved prefs, input or time.
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Remove(o);
            objects.Clear();
            components.Clear();
            toDestroy.Clear();
            coroutines.Clear();
            scenes.Clear();
            pendingLevel = Application.loadedLevel = -1;
            OpenedUrls.Clear();
            Errors.Clear();
            PlayerPrefs.DeleteAll();
            Physics.Reset();
            Time.timeScale = 1;
            Time.elapsed = 0;
            Input.held = Input.down = Input.pressPending = false;
            Input.touchList = new Touch[0];
            Input.axes.Clear();
            Input.mousePosition = Vector3.zero;
            Screen.width = 1280;
            Screen.height = 800;
        }

        // Adds a scene to the build order: its name and the method that builds its objects.
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        // Loads a scene by name and runs its first frame.
        public static void Load(string name)
        {
            Application.LoadLevel(name);
            Run();
        }

        public static void Run(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        // The mouse goes down at this screen point; GetMouseButtonDown is true in the next frame.
        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y, 0);
            Input.held = Input.pressPending = true;
        }

        public static void Release() => Input.held = false;

        public static void SetTouches(params Touch[] touches) => Input.touchList = touches;

        public static void SetAxis(string name, float value) => Input.axes[name] = value;

        static void Frame()
        {
            if (pendingLevel >= 0)
            {
                int level = pendingLevel;
                pendingLevel = -1;
                foreach (GameObject o in objects.Where(o => !o.transform.root.gameObject.kept).ToList()) Remove(o);
                Application.loadedLevel = level;
                scenes[level].build();
            }
            Input.down = Input.pressPending;
            Input.pressPending = false;

            List<MonoBehaviour> live;
            do
            {
                live = Live<MonoBehaviour>().Where(b => !b.awoken).ToList();
                foreach (MonoBehaviour b in live)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            } while (live.Count > 0);
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            if (Time.timeScale > 0)
            {
                Each("FixedUpdate");
                Physics.Step(Time.deltaTime);
            }
            Each("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.frame < frameCount && Time.elapsed >= c.resumeAt && !Step(c)) coroutines.Remove(c);
            }
            Each("OnGUI");
            foreach (Object o in toDestroy.ToList())
            {
                if (o is GameObject go) Remove(go);
                else if (o is Component c && c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            toDestroy.Clear();
            Time.elapsed += Time.deltaTime;
            frameCount++;
        }

        // The components of type T that are not destroyed, on objects active in the scene.
        internal static List<T> Live<T>() where T : Component =>
            components.OfType<T>().Where(c => !c.destroyed && c.gameObject.activeInHierarchy).ToList();

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.enabled && b.started))
            {
                if (!b.destroyed && b.gameObject.activeInHierarchy) Call(b, message);
            }
        }

        static void Remove(GameObject o)
        {
            foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
            o.transform.parent?.children.Remove(o.transform);
            o.destroyed = true;
            foreach (Component c in o.components) c.destroyed = true;
            objects.Remove(o);
            components.RemoveAll(c => c.gameObject == o);
        }

        // Sends a message to every behaviour of an active object.
        internal static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.destroyed && target.activeInHierarchy) Call(b, message, argument);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static object Call(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = methods[key] = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Fail(e.InnerException, b.name);
                return null;
            }
        }

        // Runs a coroutine to its next yield; false once it has ended.
        internal static bool Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Fail(e, c.owner.name);
                return false;
            }
            c.frame = frameCount;
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.elapsed + w.seconds : 0;
            return true;
        }

        // As in Unity, a script's exception is printed and the frame goes on.
        internal static void Fail(Exception e, string objectName = null)
        {
            Console.Error.WriteLine((objectName == null ? "" : objectName + ": ") + e);
            Errors.Add(e);
        }
    }
}
