namespace ProceduralPalette
{
    /// <summary>
    /// Conversions between 0..1 colour channels and 0..255 byte values.
    /// </summary>
    public static class ProceduralPalette
    {
        /// <summary>
        /// The byte value of a 0..1 channel: value × 256 rounded down, held to 0..255, so 1 and
        /// above give 255.
        /// </summary>
        public static int FloatToByte(double value)
        {
            int byteValue = (int)(value * 256);
            if (byteValue > 255)
            {
                return 255;
            }

            if (byteValue < 0)
            {
                return 0;
            }

            return byteValue;
        }
    }
}
