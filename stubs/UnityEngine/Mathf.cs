// Stand-in for the Unity engine: Mathf, the float math helpers.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;
        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Sqrt(float f) => (float)Math.Sqrt(f);
        public static float Min(float a, float b) => a < b ? a : b;
        public static float Max(float a, float b) => a > b ? a : b;
        public static float Tan(float f) => (float)Math.Tan(f);
        public static float Pow(float f, float p) => (float)Math.Pow(f, p);
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
        public static float Clamp01(float v) => Clamp(v, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float InverseLerp(float a, float b, float v) => a != b ? Clamp01((v - a) / (b - a)) : 0f;
        /// <summary>Lerp along the shorter way round, in degrees.</summary>
        public static float LerpAngle(float a, float b, float t)
        {
            float d = (b - a) % 360f;
            // When b - a is -180, or -540 and so on, the % result stays at -180, so this turns the
            // negative way. Unity's LerpAngle first wraps the difference into 0..360, which gives
            // +180 and turns the positive way.
            if (d > 180f) d -= 360f; else if (d < -180f) d += 360f;
            return a + d * Clamp01(t);
        }
    }
}
