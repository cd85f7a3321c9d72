// Stand-in for the Unity engine (not the real one): the objects and components that the game's
// scripts use, with only the members they call. What a player would see or hear is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static void Destroy(Object o)
        {
            // Destroys at once, unlike Unity, which delays destruction until after the current
            // Update loop.
            Engine.Destroy(o);
        }

        public static void DontDestroyOnLoad(Object o)
        {
            ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>
        /// Sends no Awake or OnEnable here, unlike Unity, which calls them during AddComponent on
        /// an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Once the scene is built, a change is printed, and turning the object on wakes and enables
        /// its components.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            // Turning an object off sends no OnDisable, unlike Unity.
            active = value;
            if (!Engine.building && !destroyed)
            {
                Console.WriteLine(name + (value ? " shown" : " hidden"));
                if (value)
                {
                    Engine.Enable(this);
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }
    }

    public class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform newParent)
        {
            // The old parent keeps this child in its list, unlike Unity.
            parent = newParent;
            newParent.children.Add(this);
        }

        public Transform Find(string childName)
        {
            // Matches a direct child's name only, where Unity also follows paths with slashes.
            return children.FirstOrDefault(c => c && c.gameObject.name == childName);
        }

        internal GameObject root
        {
            get { return parent == null ? gameObject : parent.root; }
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message)
        {
            Debug.Log(message);
        }

        /// <summary>
        /// Calls the method after that much game time, unless this component is destroyed first.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.time + time));
        }
    }

    public class Collider : Component
    {
    }

    public class Light : Component
    {
        float value = 1;

        public float intensity
        {
            get { return value; }
            set { this.value = Engine.Changed(this.value, value, gameObject.name + " intensity "); }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays " + clip?.name);
        }
    }

    public class SpriteRenderer : Component
    {
        Color value = new Color(1, 1, 1);

        public Color color
        {
            get { return value; }
            set { this.value = Engine.Changed(this.value, value, gameObject.name + " color "); }
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }

        public static Color green
        {
            get { return new Color(0, 1, 0); }
        }

        public override string ToString()
        {
            // Unity prints each value with three decimals.
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class SerializeField : Attribute
    {
    }
}
