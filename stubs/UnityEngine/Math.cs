// Stand-in for the Unity engine (not Unity): vectors, rotations, colours and maths.
using System;

namespace UnityEngine
{
    public record struct Vector2(float x, float y);

    public record struct Rect(float x, float y, float width, float height);

    /// <summary>
    /// == compares exactly, unlike Unity's Vector3, which counts nearly equal values as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new(0, 0, 0);
        public static Vector3 forward => new(0, 0, 1);
        public float magnitude => MathF.Sqrt(Dot(this, this));
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public override string ToString() => $"({x}, {y}, {z})";
    }

    /// <summary>Kept as Euler angles in degrees; applied in Unity's order: Z, then X, then Y.</summary>
    public record struct Quaternion(Vector3 eulerAngles)
    {
        public static Quaternion Euler(float x, float y, float z) => new(new Vector3(x, y, z));

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float x = v.x, y = v.y, z = v.z;
            Turn(ref x, ref y, q.eulerAngles.z);
            Turn(ref y, ref z, q.eulerAngles.x);
            Turn(ref z, ref x, q.eulerAngles.y);
            return new Vector3(x, y, z);
        }

        static void Turn(ref float a, ref float b, float degrees)
        {
            float c = MathF.Cos(degrees * MathF.PI / 180), s = MathF.Sin(degrees * MathF.PI / 180);
            (a, b) = (a * c - b * s, a * s + b * c);
        }
    }

    /// <summary>
    /// == compares exactly, unlike Unity's Color, which counts nearly equal values as equal.
    /// </summary>
    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public static Color red => new(1, 0, 0, 1);
        public static Color Lerp(Color from, Color to, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public static class Mathf
    {
        public static float PingPong(float t, float length) => length - Math.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Round(float f) => MathF.Round(f);
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static System.Random random = new();
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
