using UnityEngine;

/// <summary>
/// The banner ads of the platform; this build carries no banner network.
/// </summary>
public static class AdHandler
{
    /// <summary>
    /// Where the banner sits on the screen.
    /// </summary>
    public enum LayoutEnum
    {
        Top,
        Bottom
    }

    /// <summary>
    /// Hides the banner (after the ad-free purchase).
    /// </summary>
    public static void Hide()
    {
        Debug.Log("AdHandler: banner hidden");
    }
}
