// Stand-in for the Unity engine: Random (Range with exclusive int max; InitState seeds it for repeatable tests).
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => min == max ? min : min < max ? rng.Next(min, max) : rng.Next(max + 1, min + 1);
        public static float Range(float min, float max) => min + (max - min) * (float)rng.NextDouble();
    }
}
