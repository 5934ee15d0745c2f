// Stand-in for the Unity engine: UnityEngine.Random, only the members the game calls.
using System;

namespace UnityEngine
{
    public static class Random
    {
        // Xorshift128, seeded from the clock at start-up as the engine seeds itself.
        private static uint s0, s1, s2, s3;

        static Random()
        {
            s0 = (uint)Environment.TickCount ^ (uint)DateTime.UtcNow.Ticks;
            s1 = s0 * 1812433253u + 1u;
            s2 = s1 * 1812433253u + 1u;
            s3 = s2 * 1812433253u + 1u;
        }

        private static uint Next()
        {
            uint t = s0 ^ (s0 << 11);
            s0 = s1;
            s1 = s2;
            s2 = s3;
            s3 = s3 ^ (s3 >> 19) ^ t ^ (t >> 8);
            return s3;
        }

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            float value = (Next() & 0x7FFFFFu) / 8388607f;
            return min + (max - min) * value;
        }

        // max is exclusive; min when they are equal; if min > max the result lies in (max, min].
        public static int Range(int min, int max)
        {
            if (min < max)
            {
                return (int)(min + Next() % (uint)((long)max - min));
            }
            if (min > max)
            {
                return (int)(min - Next() % (uint)((long)min - max));
            }
            return min;
        }
    }
}
