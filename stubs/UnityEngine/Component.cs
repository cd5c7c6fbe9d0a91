// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour (enable state, the
// Awake/OnEnable/Start/OnDisable/OnDestroy bookkeeping and coroutines).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting enabled runs no OnEnable or OnDisable in this stub, unlike Unity, which calls
        /// them when the value changes on an active object.
        /// </summary>
        public bool enabled { get; set; } = true;

        public bool isActiveAndEnabled
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Call(this, "Awake", null);
            }
            if (enabled && !destroyed && gameObject.activeInHierarchy)
                Messages.Call(this, "OnEnable", null);
        }

        internal void Deactivate(bool wasActive, bool destroying)
        {
            if (awoken && enabled && wasActive)
                Messages.Call(this, "OnDisable", null);
            StopAllCoroutines();
            if (destroying && awoken)
                Messages.Call(this, "OnDestroy", null);
        }

        /// <summary>Runs the routine up to its first yield at once, as Unity does.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because " + name + " is inactive");
                return null;
            }
            Coroutine c = new Coroutine(this);
            coroutines.Add(c);
            PlayerLoop.coroutines.Add(c);
            c.Start(routine);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines)
                c.Stop();
            coroutines.Clear();
        }
    }
}
