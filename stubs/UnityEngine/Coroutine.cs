// Stand-in for the Unity engine: coroutines and what they wait on (null: the next frame;
// WaitForSeconds: game time; another Coroutine; a nested IEnumerator, which a
// CustomYieldInstruction such as WWW is).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs each coroutine as a stack of enumerators. Step advances the innermost one until it
    /// yields, pushing a yielded IEnumerator and popping finished ones, then records what it waits
    /// on. Ready tells when that wait is over, and Alive tells whether the coroutine may still run.
    /// </summary>
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        readonly MonoBehaviour owner;
        object waitingOn;
        int readyFrame;
        float readyTime;

        internal bool done;

        internal Coroutine(MonoBehaviour owner)
        {
            this.owner = owner;
        }

        internal bool Ready
        {
            get
            {
                if (waitingOn is Coroutine c)
                    return c.done;
                if (waitingOn is WaitForSeconds)
                    return Time.time >= readyTime;
                return Time.frameCount >= readyFrame;
            }
        }

        internal bool Alive
        {
            get { return !done && owner && owner.gameObject.activeInHierarchy; }
        }

        internal void Start(IEnumerator routine)
        {
            stack.Push(routine);
            Step();
        }

        internal void Stop()
        {
            stack.Clear();
            done = true;
        }

        /// <summary>Advances the innermost routine to its next yield.</summary>
        internal void Step()
        {
            while (stack.Count > 0 && !done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                waitingOn = top.Current;
                readyFrame = Time.frameCount + 1;
                if (waitingOn is WaitForSeconds wait)
                    readyTime = Time.time + wait.seconds;
                return;
            }
            Stop();
        }
    }
}
