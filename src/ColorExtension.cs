using UnityEngine;

/// <summary>
/// Colour helpers: a copy with another alpha, and a random opaque colour.
/// </summary>
public static class ColorExtension
{
    /// <summary>
    /// The same colour with the given alpha.
    /// </summary>
    public static Color SetAlpha(this Color color, float alpha)
    {
        return new Color(color.r, color.g, color.b, alpha);
    }

    /// <summary>
    /// An opaque colour with random red, green and blue.
    /// </summary>
    public static Color Random()
    {
        return new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1f);
    }
}
