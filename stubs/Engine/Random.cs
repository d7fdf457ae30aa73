// Stand-in for UnityEngine.Random: uniform random numbers.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_random = new System.Random();

        // min <= value <= max.
        public static float Range(float min, float max)
        {
            return min + (float)s_random.NextDouble() * (max - min);
        }

        // min <= value < max (min when max <= min).
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_random.Next(min, max);
        }
    }
}
