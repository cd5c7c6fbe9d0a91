// Stand-in for the Unity engine: immediate-mode GUI. Labels draw nothing; GUI.Button returns
// true once, in the next OnGUI, for a caption the start has pressed.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        static readonly List<string> pressed = new List<string>();

        /// <summary>The start's part: the player presses the button with this caption.</summary>
        public static void Press(string caption)
        {
            pressed.Add(caption);
        }

        public static void Label(Rect position, string text)
        {
        }

        public static bool Button(Rect position, string text)
        {
            return pressed.Remove(text);
        }

        internal static void Reset()
        {
            pressed.Clear();
        }
    }
}
