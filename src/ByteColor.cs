/*
 * Stores ARGB channels as ints and caches hue, saturation and brightness, computed in the
 * constructor; the fields are public, so after changing R, G or B, RecalculateHSL must be called
 * again. The implicit cast to Color divides each channel by 255.
 */
using UnityEngine;

public struct ByteColor
{
    public int A;
    public int R;
    public int G;
    public int B;
    public float H;
    public float S;
    public float L;

    public ByteColor(int A, int R, int G, int B)
    {
        this.A = A;
        this.R = R;
        this.G = G;
        this.B = B;
        H = 0;
        S = 0;
        L = 0;
        RecalculateHSL();
    }

    public static ByteColor FromArgb(int A, int R, int G, int B)
    {
        return new ByteColor(A, R, G, B);
    }

    public static ByteColor FromArgb(int R, int G, int B)
    {
        return new ByteColor(255, R, G, B);
    }

    public float GetHue()
    {
        return H;
    }

    public float GetSaturation()
    {
        return S;
    }

    public float GetBrightness()
    {
        return L;
    }

    /// <summary>
    /// Hue ends in [0,1) as degrees over 360, saturation is chroma over the largest channel, and
    /// brightness is that largest channel; black and grays give hue and saturation 0. Example: pure
    /// green (0,255,0) gives hue 120/360 = 0.333, saturation 1, brightness 1.
    /// </summary>
    public void RecalculateHSL()
    {
        H = 0;
        S = 0;
        L = 0;

        float r = R / 255f;
        float g = G / 255f;
        float b = B / 255f;

        float max = Mathf.Max(r, Mathf.Max(g, b));

        if (max <= 0)
            return;

        float min = Mathf.Min(r, Mathf.Min(g, b));
        float chroma = max - min;

        if (max > min)
        {
            if (g == max)
                H = ((b - r) / chroma) * 60.0f + 120.0f;
            else if (b == max)
                H = ((r - g) / chroma) * 60.0f + 240.0f;
            else if (b > g)
                H = ((g - b) / chroma) * 60.0f + 360.0f;
            else
                H = ((g - b) / chroma) * 60.0f;

            if (H < 0.0f)
                H = H + 360.0f;
        }
        else
            H = 0.0f;
        H *= 1.0f / 360.0f;

        S = (chroma == 0.0f) ? 0.0f : (chroma / max);

        L = max;
    }

    public static implicit operator Color(ByteColor byteColor)
    {
        return new Color(byteColor.R / 255f, byteColor.G / 255f, byteColor.B / 255f, byteColor.A / 255f);
    }
}
