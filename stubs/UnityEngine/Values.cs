// Stand-in for the game engine's value types: vectors, rotations, rectangles, colours and the GUI
// matrix, with the members the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero => new Vector2(0, 0);

        /// <summary>
        /// Unity prints vectors with a fixed number of decimals, while this stub uses 0.###,
        /// trimming trailing zeros, so (1.5, 2) prints as "(1.5, 2)".
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", x, y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "(x:{0:0.#}, y:{1:0.#}, width:{2:0.#}, height:{3:0.#})", x, y, width, height);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    /// <summary>Only the translation and scale a GUI matrix needs; rotation is left out.</summary>
    public struct Matrix4x4
    {
        private Vector3 translation;
        private Vector3 scale;

        public static Matrix4x4 identity => TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

        /// <summary>
        /// Unity's TRS builds the rotation q into the matrix; this stub ignores q.
        /// </summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { translation = pos, scale = s };

        internal Rect Apply(Rect rect) => new Rect(rect.x * scale.x + translation.x, rect.y * scale.y + translation.y, rect.width * scale.x, rect.height * scale.y);
    }

    public static class Mathf
    {
        public static float Ceil(float f) => MathF.Ceiling(f);
    }
}
