// Stand-in for the Unity engine: Resources.Load reads the game's src/Resources folder as copied
// next to the program. A path names a file without its extension: .json/.txt/.bytes load as
// TextAsset, .wav as AudioClip, .png as Texture2D and .prefab (a prefab placeholder) as a
// GameObject that Object.Instantiate builds copies of.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object asset) && asset)
                return asset;
            string folder = Path.Combine(Root, Path.GetDirectoryName(path) ?? string.Empty);
            string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0)
                return null;
            string file = files[0];
            switch (Path.GetExtension(file))
            {
                case ".wav": asset = new AudioClip(file); break;
                case ".png": asset = new Texture2D(); break;
                case ".prefab": asset = Prefab.Template(file); break;
                default: asset = new TextAsset(file); break;
            }
            asset.name = Path.GetFileName(path);
            loaded[path] = asset;
            return asset;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }
    }
}
