// Stand-in for the Unity engine: the objects and components that the game's scripts use, with Unity's
// lifecycle (Awake, OnEnable, OnDisable, Start, Update) and its messages called by name. It renders and
// simulates nothing; the host's part creates the objects and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// True for any non-null reference. Unity's operator also gives false for a destroyed
        /// object, and this stub cannot destroy one.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return (object)o != null;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted here; Unity throws when a tag is set that is not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Adds the object to the loaded scene with the given components; a RectTransform among them
        /// becomes its transform, as on a UI object.
        /// </summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Engine.objects.Add(this);
            bool ui = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            transform = (Transform)AddComponent(ui ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components)
                if (type != typeof(RectTransform))
                    AddComponent(type);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal IEnumerable<Component> Components
        {
            get { return components.ToArray(); }
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (wasActive != activeInHierarchy)
                Activated(value);
        }

        void Activated(bool active)
        {
            foreach (Component component in Components)
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                if (behaviour == null) continue;
                if (active) behaviour.Wake();
                else if (behaviour.enabled) behaviour.Message("OnDisable");
            }
            foreach (Transform child in transform.children)
                if (child.gameObject.activeSelf)
                    child.gameObject.Activated(active);
        }

        /// <summary>
        /// On an active object the new component's Awake and OnEnable run at once; on an inactive one
        /// they wait for its activation.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
                behaviour.Wake();
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
                if (component is T found)
                    return found;
            return default(T);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default(T);
        }

        /// <summary>The components of this object and its children that are active, as Unity finds them.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectInChildren(found);
            return found.ToArray();
        }

        void CollectInChildren<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (Component component in components)
                if (component is T t)
                    found.Add(t);
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(found);
        }

        /// <summary>
        /// Calls the method of that name, private ones too, on each script of this object: how the
        /// physics messages and the Java plugins' callbacks arrive.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no script has is skipped silently, unlike Unity's default, which logs an
            // error when nothing receives the message.
            foreach (Component component in Components)
                if (component is MonoBehaviour behaviour)
                    behaviour.Message(methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeInHierarchy && o.name == name);
        }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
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

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInParent<T>()
        {
            return gameObject.GetComponentInParent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// A plain field: setting it calls neither OnEnable nor OnDisable, whereas Unity calls them
        /// when a script's enabled changes.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        bool awoken;
        internal bool started;

        /// <summary>Runs the coroutine to its first yield; Engine resumes it when that is due.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing and runs even on an inactive object. Unity returns a Coroutine and
            // logs an error instead of starting one on an inactive object.
            Engine.Resume(new Engine.Routine { owner = this, body = routine });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake");
            }
            if (enabled)
                Message("OnEnable");
        }

        internal void Message(string methodName, object value = null)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; private set; }
        internal readonly List<Transform> children = new List<Transform>();

        public void SetParent(Transform parent)
        {
            if (this.parent != null) this.parent.children.Remove(this);
            this.parent = parent;
            if (parent != null) parent.children.Add(this);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class RectTransform : Transform
    {
    }
}
