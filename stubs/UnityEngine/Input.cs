// Stand-in for the game engine's input: keys held by name and touches, fed by the host program
// (the example or a test) and read by the scripts.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        private static HashSet<string> held = new HashSet<string>();
        private static HashSet<string> pressed = new HashSet<string>();
        private static HashSet<string> released = new HashSet<string>();
        private static List<Touch> touches = new List<Touch>();

        public static bool multiTouchEnabled { get; set; }

        public static int touchCount => touches.Count;

        /// <summary>True while the key named like the KeyCode is held.</summary>
        public static bool GetKey(KeyCode key) => held.Contains(key.ToString());

        public static bool GetKey(string name) => held.Contains(name);

        /// <summary>True only in the first frame after the key was pressed.</summary>
        public static bool GetKeyDown(string name) => pressed.Contains(name);

        /// <summary>True only in the first frame after the key was let go.</summary>
        public static bool GetKeyUp(string name) => released.Contains(name);

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>The host holds a key down from the next frame on.</summary>
        public static void PressKey(string name)
        {
            held.Add(name);
            pressed.Add(name);
        }

        /// <summary>The host lets a key go.</summary>
        public static void ReleaseKey(string name)
        {
            held.Remove(name);
            released.Add(name);
        }

        /// <summary>The host puts a finger on the screen for the next frame.</summary>
        public static void AddTouch(Touch touch)
        {
            touches.Add(touch);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            touches.Clear();
        }
    }
}
