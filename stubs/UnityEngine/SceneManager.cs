// Stand-in for the Unity engine: scene loading. LoadScene takes effect at the end of the frame:
// every root object not kept with DontDestroyOnLoad is destroyed, then sceneLoaded tells the
// start, which builds the new scene's objects (there are no scene files).
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string pending;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        internal static void LoadPending()
        {
            if (pending == null)
                return;
            Scene scene = new Scene { name = pending };
            pending = null;
            foreach (GameObject go in PlayerLoop.objects.ToList())
            {
                if (go.transform.parent == null && !go.keepOnLoad && go.prefab == null)
                    go.DestroyNow();
            }
            sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            pending = null;
        }
    }
}
