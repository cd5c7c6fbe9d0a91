// Stand-in for the Unity engine: GameObject, with activation (Awake, OnEnable, OnDisable),
// components, SendMessage and destruction (OnDisable, OnDestroy) in Unity's order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Newtonsoft.Json.Linq.JObject prefab;
        internal bool keepOnLoad;
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public Transform transform { get; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // A destroyed object ignores SetActive in this stub, whereas Unity throws
            // MissingReferenceException.
            if (active == value || destroyed)
                return;
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy)
                Propagate(activeInHierarchy);
        }

        /// <summary>Runs Awake/OnEnable or OnDisable down the part of the hierarchy that changed.</summary>
        internal void Propagate(bool nowActive)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (nowActive)
                    b.Activate();
                else
                    b.Deactivate(true, false);
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.activeSelf)
                    child.gameObject.Propagate(nowActive);
            }
        }

        /// <summary>An active object by name, or by a path from its root ("Root/Child").</summary>
        public static GameObject Find(string name)
        {
            string[] path = name.Trim('/').Split(new[] { '/' }, 2);
            foreach (GameObject go in PlayerLoop.objects)
            {
                if (go.activeInHierarchy && go.name == path[0] && (path.Length == 1 || go.transform.parent == null))
                {
                    Transform found = path.Length == 1 ? go.transform : go.transform.Find(path[1]);
                    if (found != null && found.gameObject.activeInHierarchy)
                        return found.gameObject;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy)
                b.Activate();
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// This stub also returns components on inactive children, unlike Unity, whose default call
        /// skips inactive objects.
        /// </summary>
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>
        /// This stub also searches inactive objects, whereas Unity's default GetComponentInChildren
        /// returns a component only from an active object.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                    break;
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        /// <summary>Calls the named method on every MonoBehaviour of an active object; no receiver
        /// is an error, as Unity reports it.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= Messages.Call(b, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour b)
                b.Deactivate(activeInHierarchy, true);
            c.destroyed = true;
            components.Remove(c);
        }

        internal void DestroyNow()
        {
            if (destroyed)
                return;
            foreach (Transform child in transform.children.ToList())
                child.gameObject.DestroyNow();
            foreach (Component c in components.ToList())
                RemoveComponent(c);
            transform.SetParent(null);
            transform.destroyed = true;
            destroyed = true;
            PlayerLoop.objects.Remove(this);
        }
    }
}
