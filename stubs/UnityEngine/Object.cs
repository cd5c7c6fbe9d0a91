// Stand-in for the Unity engine: UnityEngine.Object, with Unity's null and bool semantics for
// destroyed objects, Instantiate (prefab placeholders only) and Destroy.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        /// <summary>Destroys at once: a GameObject with its children, or one component.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                go.DestroyNow();
            else if (obj is Component c && !IsNull(c))
                c.gameObject.RemoveComponent(c);
        }

        /// <summary>The components of this type on active objects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null)
                go.transform.root.gameObject.keepOnLoad = true;
        }

        /// <summary>Only prefab placeholders (from Resources.Load) can be instantiated.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject source = original as GameObject;
            if (source == null || source.prefab == null)
                throw new NotSupportedException("Instantiate takes a prefab placeholder: " + original);
            return Prefab.Build(source.prefab, source.name + "(Clone)");
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }
}
