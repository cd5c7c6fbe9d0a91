// Stand-in for the Unity engine: Application. persistentDataPath comes from the environment
// variable UNITY_PERSISTENT_DATA_PATH (a folder under the system's temp folder when unset), so
// tests and runs keep their files apart.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Raise(string condition, LogType type)
        {
            logMessageReceived?.Invoke(condition, string.Empty, type);
        }

        public static bool isMobilePlatform { get { return false; } }

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Path.GetTempPath(), "unity-persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}
