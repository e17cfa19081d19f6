// Stand-in for the engine's object model: objects, components, transforms and messages.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public static void Destroy(Object obj, float t = 0)
        {
            // Removal is immediate, unlike Unity, which destroys objects only after the current
            // frame's updates. A delay becomes an engine timer.
            if (t > 0) Engine.After(t, () => Destroy(obj));
            else if (obj is GameObject go) Engine.scene.Remove(go);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>Clones the original's object, its components' field values included, under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = ((Component)(Object)original).gameObject;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var clone = c.Clone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform.parent = parent;
            return (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object joins the loaded scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public static GameObject Find(string name) => Engine.scene.FirstOrDefault(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, adding a component sends no Awake or OnEnable; Step sends only Start
            // and Update.
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>Calls the named method, private ones too, on each MonoBehaviour of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) b.Message(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.tag == tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent { get; internal set; }

        /// <summary>The world position: the parent's world position plus the local one.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            // The world position is the parent's plus the local offset, ignoring the parent's
            // rotation and scale, which Unity applies.
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p)
        {
            var world = position;
            parent = p;
            position = world;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.After(time, () => Message(methodName), (this, methodName));

        public bool IsInvoking(string methodName) => Engine.Pending((this, methodName));

        internal void Message(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}
