// Stand-in for the Unity engine: vectors, rotations, Mathf and Random, only as far as the game's
// scripts in src/ call them.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        internal float x, y;

        internal Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static bool operator ==(Vector2 a, Vector2 b)
        {
            // Exact comparison. Unity's == also counts vectors within a tiny distance of each
            // other as equal.
            return a.x == b.x && a.y == b.y;
        }

        public static bool operator !=(Vector2 a, Vector2 b)
        {
            return !(a == b);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override bool Equals(object other)
        {
            return other is Vector2 v && this == v;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y);
        }
    }

    public struct Vector3
    {
        internal float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 1e-5f ? this * (1 / length) : new Vector3(0, 0, 0);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static bool operator ==(Vector3 a, Vector3 b)
        {
            // Exact, like Vector2's; Unity treats nearly equal vectors as equal.
            return a.x == b.x && a.y == b.y && a.z == b.z;
        }

        public static bool operator !=(Vector3 a, Vector3 b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Vector3 v && this == v;
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(x, y, z);
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    /// <summary>
    /// A rotation as a unit quaternion.
    /// </summary>
    public struct Quaternion
    {
        internal float x, y, z, w;

        internal Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion identity
        {
            get { return new Quaternion(0, 0, 0, 1); }
        }

        /// <summary>
        /// Degrees about z, then x, then y, as the engine applies Euler angles.
        /// </summary>
        internal static Quaternion Euler(Vector3 degrees)
        {
            Quaternion about(float angle, float ax, float ay, float az)
            {
                double half = angle * Math.PI / 360;
                float s = (float)Math.Sin(half);
                return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
            }
            return Multiply(about(degrees.y, 0, 1, 0), Multiply(about(degrees.x, 1, 0, 0), about(degrees.z, 0, 0, 1)));
        }

        internal static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        internal Vector3 Apply(Vector3 v)
        {
            Vector3 axis = new Vector3(x, y, z);
            Vector3 t = Vector3.Cross(axis, v) * 2;
            return v + t * w + Vector3.Cross(axis, t);
        }
    }

    public static class Mathf
    {
        public static float Exp(float power)
        {
            return (float)Math.Exp(power);
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        /// <summary>
        /// An int from minInclusive up to maxExclusive, which is left out.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return maxExclusive <= minInclusive ? minInclusive : source.Next(minInclusive, maxExclusive);
        }
    }
}
