// Stand-in for the Unity engine: the player loop, driven frame by frame by the start and the
// tests. A frame runs Start (first frame only), Update, the coroutines, LateUpdate and OnGUI, then
// loads a scene asked for during the frame.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public const float DefaultDeltaTime = 1f / 30f;

        static void Each(string message)
        {
            foreach (MonoBehaviour b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (!b.isActiveAndEnabled || !b.awoken)
                    continue;
                if (message == "Start")
                {
                    if (b.started)
                        continue;
                    b.started = true;
                }
                Messages.Call(b, message, null);
            }
        }

        public static void Frame(float deltaTime = DefaultDeltaTime)
        {
            Time.Advance(deltaTime);
            Each("Start");
            Each("Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.Alive && c.Ready)
                    c.Step();
            }
            coroutines.RemoveAll(c => !c.Alive);
            Each("LateUpdate");
            Each("OnGUI");
            SceneManagement.SceneManager.LoadPending();
        }

        /// <summary>Runs frames until the condition holds or the real-time limit passes; network
        /// answers arrive in real time, so each frame also lets a millisecond pass.</summary>
        public static bool RunUntil(Func<bool> condition, float realSeconds = 10f, float deltaTime = DefaultDeltaTime)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > realSeconds)
                    return false;
                Frame(deltaTime);
                Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Destroys every object and starts the clock again, as a fresh player would.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                if (go.transform.parent == null)
                    go.DestroyNow();
            }
            coroutines.Clear();
            Time.Reset();
            GUI.Reset();
            SceneManagement.SceneManager.Reset();
        }
    }
}
