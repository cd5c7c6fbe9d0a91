// Stand-in for the Unity engine: the asset types Resources.Load returns. TextAsset holds a text
// file, AudioClip a .wav (its length read from the header) and Texture2D a .png.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string path)
        {
            bytes = File.ReadAllBytes(path);
        }

        public byte[] bytes { get; }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public class AudioClip : Object
    {
        /// <summary>Seconds of sound: the data chunk's size over the header's byte rate.</summary>
        public float length { get; }

        public AudioClip(string path)
        {
            byte[] wav = File.ReadAllBytes(path);
            int byteRate = BitConverter.ToInt32(wav, 28);
            for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32(wav, at + 4))
            {
                if (Encoding.ASCII.GetString(wav, at, 4) == "data")
                {
                    length = (float)BitConverter.ToInt32(wav, at + 4) / byteRate;
                    break;
                }
            }
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }
}
