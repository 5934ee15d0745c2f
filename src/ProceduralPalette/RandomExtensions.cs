/*
 * Extension methods on System.Random: NextFloat casts NextDouble to float, NextByte passes it
 * through ProceduralPalette.FloatToByte.
 */
using System;

namespace ProceduralPalette
{
    public static class RandomExtensions
    {
        public static int NextByte(this Random random)
        {
            return ProceduralPalette.FloatToByte(random.NextDouble());
        }

        public static float NextFloat(this Random random)
        {
            return ((float)random.NextDouble());
        }
    }
}
