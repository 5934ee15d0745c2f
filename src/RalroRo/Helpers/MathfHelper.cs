using UnityEngine;

namespace RalroRo.Helpers
{
    /// <summary>
    /// Float helpers beside Mathf: comparing aspect ratios and placing a value within a range.
    /// </summary>
    public static class MathfHelper
    {
        /// <summary>
        /// Aspect ratios this close count as the same; the nearest pair the game tells apart
        /// (5:8 and 6:10) are 0.025 apart.
        /// </summary>
        private const float ScaleTolerance = 0.01f;

        /// <summary>
        /// True when the two aspect ratios are the same within a small tolerance.
        /// </summary>
        public static bool ApproximatelyScale(float scale, float other)
        {
            return Mathf.Abs(scale - other) <= ScaleTolerance;
        }

        /// <summary>
        /// Where value lies from min (0) to max (1), clamped to 0..1 (0 when min equals max).
        /// </summary>
        public static float Percentage(float value, float min, float max)
        {
            return Mathf.InverseLerp(min, max, value);
        }
    }
}
