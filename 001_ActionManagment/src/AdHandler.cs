using UnityEngine;

/// <summary>
/// The banner ads of the platform, shown through its banner client (an IAdHandlerFactory).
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
    /// The banner client of the platform; this build carries no banner network, so none is set.
    /// </summary>
    public static IAdHandlerFactory Factory;

    /// <summary>
    /// Hides the banner (after the ad-free purchase).
    /// </summary>
    public static void Hide()
    {
        Debug.Log("AdHandler: banner hidden");
        if (Factory != null)
            Factory.Hide();
    }
}
