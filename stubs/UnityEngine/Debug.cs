// Stand-in for the Unity engine: Debug. Every message goes to Application.logMessageReceived,
// which the start prints and tests read. Safe to call from worker threads.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        static readonly object gate = new object();

        static void Send(LogType type, object message)
        {
            lock (gate)
            {
                Application.Raise(message == null ? "Null" : message.ToString(), type);
            }
        }

        public static void Log(object message) { Send(LogType.Log, message); }

        public static void LogWarning(object message) { Send(LogType.Warning, message); }

        public static void LogError(object message) { Send(LogType.Error, message); }

        public static void LogException(Exception exception) { Send(LogType.Exception, exception); }
    }
}
