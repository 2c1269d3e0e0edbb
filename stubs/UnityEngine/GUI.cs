// Stand-in for the game engine's immediate-mode GUI: it draws nothing, it records what each frame's
// last OnGUI pass would draw and answers a button with the host's pending click.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GUIStyle
    {
        public string name { get; set; } = string.Empty;

        public static implicit operator GUIStyle(string name) => new GUIStyle { name = name };
    }

    public class GUISkin : Object
    {
    }

    /// <summary>One label or button the GUI drew, its rectangle in screen pixels.</summary>
    public class Drawn
    {
        public string kind;
        public string text;
        public string style;
        public Rect rect;

        public override string ToString() => kind + " \"" + text?.Replace("\n", "\\n") + "\" [" + style + "] at " + rect;
    }

    public static class GUI
    {
        private static List<Drawn> drawing = new List<Drawn>();
        private static Vector2? click;
        private static Vector2? pendingClick;

        public static GUISkin skin { get; set; }
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

        /// <summary>What the last frame drew.</summary>
        public static IReadOnlyList<Drawn> LastFrame { get; private set; } = new List<Drawn>();

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw("Label", position, text, style);
        }

        /// <summary>True for the first button drawn over the frame's click.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var rect = Draw("Button", position, text, style);
            if (click.HasValue && rect.Contains(click.Value))
            {
                click = null;
                return true;
            }
            return false;
        }

        /// <summary>The host clicks at X, Y (GUI pixels from the top left) in the next frame.</summary>
        public static void Click(float x, float y)
        {
            pendingClick = new Vector2(x, y);
        }

        /// <summary>
        /// Starts an OnGUI pass, dropping what the pass before drew: the first pass of a frame gets
        /// the host's click, the next one none.
        /// </summary>
        internal static void BeginPass()
        {
            drawing = new List<Drawn>();
            click = pendingClick;
            pendingClick = null;
        }

        internal static void EndFrame()
        {
            LastFrame = drawing;
            click = null;
        }

        private static Rect Draw(string kind, Rect position, string text, GUIStyle style)
        {
            var rect = matrix.Apply(position);
            drawing.Add(new Drawn { kind = kind, text = text, style = style?.name, rect = rect });
            return rect;
        }
    }
}
