// Stand-in for the Unity engine (not the real one): the host's side. It keeps the scenes in build
// order, the living objects, the invokes, keys and contacts, and runs frames of 0.02 s in which it
// sends the scripts their messages as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frame = 0.02f;
        const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<(GameObject a, GameObject b)> touching = new List<(GameObject, GameObject)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static double time;
        internal static int? pendingScene;
        internal static bool building;

        /// <summary>
        /// Set when the game calls Application.Quit.
        /// </summary>
        public static bool quit;

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        internal static int SceneIndex(string name)
        {
            return scenes.FindIndex(s => s.name == name);
        }

        /// <summary>
        /// Destroys every object that DontDestroyOnLoad does not keep, builds the scene, then wakes
        /// and enables its active objects.
        /// </summary>
        public static void Load(int index)
        {
            foreach (GameObject go in objects.ToList())
            {
                if (!go.transform.root.kept)
                {
                    Destroy(go);
                }
            }
            touching.RemoveAll(t => t.a.destroyed || t.b.destroyed);
            Console.WriteLine("scene " + scenes[index].name + " loaded");
            int first = objects.Count;
            building = true;
            scenes[index].build();
            building = false;
            foreach (GameObject go in objects.Skip(first).ToList())
            {
                if (go.activeSelf)
                {
                    Enable(go);
                }
            }
        }

        internal static void Enable(GameObject go)
        {
            foreach (Component c in go.components.ToList())
            {
                if (!c.awoken)
                {
                    c.awoken = true;
                    Message(c, "Awake");
                }
                Message(c, "OnEnable");
            }
        }

        /// <summary>
        /// One frame: Start for components not started yet, OnTriggerStay, Update, the invokes that
        /// are due, then the scene load that was asked for. True when it loaded a scene.
        /// </summary>
        public static bool Frame()
        {
            keys.Clear();
            keys.UnionWith(pressed);
            pressed.Clear();
            time += Time.deltaTime;
            List<Component> live = objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();
            foreach (Component c in live)
            {
                if (!c.started && c.gameObject.activeSelf)
                {
                    c.started = true;
                    Message(c, "Start");
                }
            }
            if (Time.timeScale > 0)
            {
                foreach ((GameObject a, GameObject b) in touching.ToList())
                {
                    Contact(a, b, "OnTriggerStay");
                }
            }
            foreach (Component c in live)
            {
                if (c.gameObject.activeSelf)
                {
                    Message(c, "Update");
                }
            }
            foreach (var due in invokes.Where(i => i.due <= time + 1e-6).ToList())
            {
                invokes.Remove(due);
                Message(due.target, due.method);
            }
            if (pendingScene != null)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                Load(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The key is down for Input.GetKeyDown during the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Two objects start or stop touching: each one's components hear of the other's collider.
        /// </summary>
        public static void Touch(GameObject a, GameObject b, bool start)
        {
            bool was = touching.RemoveAll(t => (t.a == a && t.b == b) || (t.a == b && t.b == a)) > 0;
            if (start)
            {
                touching.Add((a, b));
            }
            if (start != was)
            {
                Contact(a, b, start ? "OnTriggerEnter" : "OnTriggerExit");
            }
        }

        static void Contact(GameObject a, GameObject b, string message)
        {
            foreach (Component c in a.components.ToList())
            {
                Message(c, message, b.GetComponent<Collider>());
            }
            foreach (Component c in b.components.ToList())
            {
                Message(c, message, a.GetComponent<Collider>());
            }
        }

        /// <summary>
        /// The oldest living object of that name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return objects.FirstOrDefault(o => o.name == name);
        }

        /// <summary>
        /// Calls a public method on the object's components, as a button or UnitySendMessage does,
        /// with the argument converted to its parameter. False when no component has it.
        /// </summary>
        public static bool Send(GameObject go, string method, string argument)
        {
            object[] args = argument == null ? new object[0] : new object[] { argument };
            bool found = false;
            foreach (Component c in go.components.ToList())
            {
                MethodInfo m = Method(c, method, args.Length);
                if (m != null && m.IsPublic && !c.destroyed)
                {
                    found = true;
                    Run(() => m.Invoke(c, args.Select((a, i) => Convert.ChangeType(a, m.GetParameters()[i].ParameterType)).ToArray()));
                }
            }
            return found;
        }

        /// <summary>
        /// Sends a message to a living component whose class has it, private or public.
        /// </summary>
        static void Message(Component c, string method, params object[] args)
        {
            MethodInfo m = Method(c, method, args.Length);
            if (m != null && !c.destroyed)
            {
                Run(() => m.Invoke(c, args));
            }
        }

        /// <summary>
        /// The method of the component's class with that name and number of parameters, private or
        /// public, or null; looked up once for each class, as messages go out every frame.
        /// </summary>
        static MethodInfo Method(Component c, string name, int parameters)
        {
            (Type, string, int) key = (c.GetType(), name, parameters);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                m = key.Item1.GetMethods(anyMethod).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                methods[key] = m;
            }
            return m;
        }

        /// <summary>
        /// An exception is printed, as on Unity's console, and the game goes on.
        /// </summary>
        static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception shown = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(shown.GetType().Name + ": " + shown.Message);
            }
        }

        /// <summary>
        /// Prints what a player would notice, the label and the new value, when it differs from the
        /// old one, and returns the new value.
        /// </summary>
        internal static T Changed<T>(T old, T value, string label)
        {
            if (!Equals(old, value))
            {
                Console.WriteLine(label + value);
            }
            return value;
        }

        internal static void Destroy(Object o)
        {
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList())
                {
                    Destroy(child.gameObject);
                }
                foreach (Component c in go.components.ToList())
                {
                    Destroy(c);
                }
                objects.Remove(go);
            }
            else if (o is Component component)
            {
                component.gameObject.components.Remove(component);
                invokes.RemoveAll(i => i.target == component);
            }
            o.destroyed = true;
        }
    }
}
