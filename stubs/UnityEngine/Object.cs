// Part of a stand-in for the Unity engine (a host, not rebuilt): objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Object has no equality operator in this stub, so a destroyed object does not compare equal
    /// to null as it does in Unity; code here tests the destroyed flag instead.
    /// </summary>
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public Object() { FrameRunner.Register(this); }

        public virtual string name { get => _name; set => _name = value; }

        public override string ToString() => name + " (" + GetType().FullName + ")";

        /// <summary>
        /// The object is removed at once in this stub, whereas Unity delays the actual destruction
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            if (obj is GameObject go)
                foreach (var c in go.components.ToArray()) Destroy(c);
            if (obj is Component comp && comp.gameObject != null) comp.gameObject.components.Remove(comp);
            obj.destroyed = true;
            FrameRunner.Unregister(obj);
        }

        public static void DontDestroyOnLoad(Object o) { }

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Instantiate(original);
            if (copy is GameObject go) { go.transform.position = position; go.transform.rotation = rotation; }
            return copy;
        }

        public static Object Instantiate(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is not GameObject src)
            {
                var clone = (Object)original.MemberwiseClone();
                clone.destroyed = false;
                FrameRunner.Register(clone);
                return clone;
            }
            var go = new GameObject(src.name + "(Clone)");
            var made = new List<Component>();
            foreach (var c in src.components)
            {
                if (c is Transform t)
                {
                    go.transform.position = t.position;
                    go.transform.rotation = t.rotation;
                    go.transform.localScale = t.localScale;
                    continue;
                }
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                // Every instance field is copied as it stands, private ones included, so a
                // reference to another component of the source still points at the source. Unity
                // copies only serialized fields and remaps references within the copied object.
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                n.gameObject = go;
                go.components.Add(n);
                made.Add(n);
            }
            foreach (var c in made)
                if (c is MonoBehaviour mb) FrameRunner.AddBehaviour(mb);
            go.SetActive(src.activeSelf);
            return go;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            FrameRunner.Live.OfType<T>().Where(o => o is GameObject g ? g.activeSelf : o is not Component c || (c.gameObject != null && c.gameObject.activeSelf)).ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
        }

        /// <summary>
        /// Only the flag is stored here, whereas Unity also calls OnEnable or OnDisable on the
        /// object's behaviours.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type t)
        {
            var c = (Component)Activator.CreateInstance(t, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb) FrameRunner.AddBehaviour(mb);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(Type t) => components.FirstOrDefault(c => t.IsInstanceOfType(c));

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject Find(string name) =>
            FrameRunner.Live.OfType<GameObject>().FirstOrDefault(g => g.activeSelf && g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
        public T GetComponent<T>() => gameObject == null ? default : gameObject.GetComponent<T>();

        public override string name
        {
            get => gameObject != null ? gameObject.name : base.name;
            set { if (gameObject != null) gameObject.name = value; else base.name = value; }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; set; }

        public Vector3 eulerAngles { get => rotation.euler; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => FrameRunner.StartCoroutine(this, routine);

        public void StopAllCoroutines() => FrameRunner.StopCoroutines(this);

        public static void print(object message) => Debug.Log(message);
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// A camera is found by the name "Main Camera" in this stub, whereas Unity looks for the
        /// MainCamera tag.
        /// </summary>
        public static Camera main =>
            FrameRunner.Live.OfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject != null && c.gameObject.activeSelf && c.gameObject.name == "Main Camera");
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playingName;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        /// <summary>
        /// Any name is accepted here and true is always returned, whereas Unity returns false when
        /// it cannot play the animation.
        /// </summary>
        public bool Play(string name) { playingName = name; return true; }
    }

    public class AnimationState
    {
        public string name;
        public float speed = 1;
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Mesh : Object
    {
        public int vertexCount { get; set; }
    }

    public class AudioClip : Object
    {
        public int samples, channels;
    }

    public class Material : Object
    {
        public Shader shader;
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new Shader in this stub, whereas Unity returns null for a shader it
        /// cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }
}
