using System;
using System.Globalization;

/// <summary>
/// int to and from text: cached strings for small numbers, coin amounts with grouped
/// thousands, and parsing.
/// </summary>
public static class IntExtension
{
    private const int CachedCount = 1000;

    private static readonly string[] cache = new string[CachedCount];

    /// <summary>
    /// The decimal text of the number; 0 to 999 are made once and reused, so labels updated
    /// every frame do not allocate.
    /// </summary>
    public static string ToStringFast(this int value)
    {
        if (value < 0 || value >= CachedCount)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        string text = cache[value];
        if (text == null)
        {
            text = value.ToString(CultureInfo.InvariantCulture);
            cache[value] = text;
        }

        return text;
    }

    /// <summary>
    /// A coin amount with its thousands grouped by commas: 12500 gives "12,500".
    /// </summary>
    public static string ToCoinFormattedString(this int value)
    {
        return value.ToString("#,0", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The number written in the text (0 for null); throws FormatException when it is not one.
    /// </summary>
    public static int ToInt32(this string value)
    {
        return Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }
}
