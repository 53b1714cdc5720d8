// Stands in for Unity's value types: Vector2, Vector3, Quaternion (Unity's ZXY euler order), Color, Rect, AnimationCurve.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public static float Distance(Vector3 a, Vector3 b) => Sub(a, b).Length();

        internal float Length() => MathF.Sqrt(x * x + y * y + z * z);
        internal static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        internal static Vector3 Sub(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        internal static Vector3 Mul(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        internal static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(D(a.x, b.x), D(a.y, b.y), D(a.z, b.z));
        static float D(float a, float b) => b == 0 ? a : a / b;
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // Unity applies z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            const float r = MathF.PI / 360;
            var qx = new Quaternion(MathF.Sin(x * r), 0, 0, MathF.Cos(x * r));
            var qy = new Quaternion(0, MathF.Sin(y * r), 0, MathF.Cos(y * r));
            var qz = new Quaternion(0, 0, MathF.Sin(z * r), MathF.Cos(z * r));
            return Mul(Mul(qy, qx), qz);
        }

        internal Vector3 Euler()
        {
            const float d = 180 / MathF.PI;
            float sx = Math.Clamp(2 * (w * x - y * z), -1, 1), ex, ey, ez;
            ex = MathF.Asin(sx);
            if (MathF.Abs(sx) < 0.9999f)
            {
                ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            }
            else { ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)); ez = 0; }
            return new Vector3(Deg(ex * d), Deg(ey * d), Deg(ez * d));
        }
        static float Deg(float a) { a %= 360; if (a < 0) a += 360; return a >= 359.9999f ? 0 : a; }

        internal static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        internal Quaternion Inverse() => new Quaternion(-x, -y, -z, w);
        internal Vector3 Rotate(Vector3 v)
        {
            var q = Mul(Mul(this, new Quaternion(v.x, v.y, v.z, 0)), Inverse());
            return new Vector3(q.x, q.y, q.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color green => new Color(0, 1, 0, 1);
        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92156863f, 0.015686275f, 1);
    }

    public struct Rect
    {
        /// <summary>
        /// x and y are internal here, unlike Unity's Rect, where they are public.
        /// </summary>
        internal float x, y;
        public float width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    // Keys [time, value], evaluated linearly and clamped at the ends.
    [Serializable]
    public class AnimationCurve
    {
        internal List<Vector2> keys = new List<Vector2>();

        public float Evaluate(float time)
        {
            if (keys.Count == 0) return 0;
            if (time <= keys[0].x) return keys[0].y;
            for (int i = 1; i < keys.Count; i++)
                if (time <= keys[i].x)
                {
                    var (a, b) = (keys[i - 1], keys[i]);
                    // This blends neighbouring keys in a straight line, where Unity would follow
                    // the keys' tangents instead.
                    return b.x == a.x ? b.y : a.y + (b.y - a.y) * (time - a.x) / (b.x - a.x);
                }
            return keys[keys.Count - 1].y;
        }
    }
}
