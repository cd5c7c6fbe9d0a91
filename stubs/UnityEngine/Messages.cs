// Stand-in for the Unity engine: how the engine finds and calls a script's message methods
// (Awake, Update, OnClick, ...) by name, public or private, in the class or its bases.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

        static MethodInfo Find(Type type, string name, bool withArgument)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name, withArgument), out MethodInfo found))
                    return found;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        int count = m.GetParameters().Length;
                        if (m.Name == name && (count == 0 || (count == 1 && withArgument)))
                        {
                            if (found == null || count == 1)
                                found = m;
                        }
                    }
                }
                cache[(type, name, withArgument)] = found;
                return found;
            }
        }

        internal static bool Has(MonoBehaviour target, string name)
        {
            return Find(target.GetType(), name, false) != null;
        }

        /// <summary>Calls the method if the behaviour has it; an IEnumerator result runs as a coroutine.
        /// An exception is logged, as Unity logs it, and the caller goes on.</summary>
        internal static bool Call(MonoBehaviour target, string name, object argument)
        {
            MethodInfo method = Find(target.GetType(), name, argument != null);
            if (method == null)
                return false;
            try
            {
                object result = method.Invoke(target, method.GetParameters().Length == 1 ? new[] { argument } : null);
                if (result is IEnumerator routine)
                    target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }
}
