/*
 * Before the first scene loads, checks ChartboostProxySettings.Allowed and runs
 * InitializeCallbackObject, whose body is empty. HasInterstitial reports false, and
 * CacheInterstitial and ShowInterstitial return without effect.
 */
using UnityEngine;

public static class ChartboostProxy
{
    /// <summary>
    /// Automatically initializes plugin at launch
    /// </summary>
    [RuntimeInitializeOnLoadMethod( RuntimeInitializeLoadType.BeforeSceneLoad )]
		public static void InitializePlugin ()
		{
        if( ChartboostProxySettings.Instance.Allowed )
        {
            InitializeCallbackObject ();
        }
		}

    private static void InitializeCallbackObject ()
    {
    }

	#region Interstitial Ads

		public static void CacheInterstitial ()
		{
		}

		public static bool HasInterstitial ()
		{
			return false;
		}

		public static void ShowInterstitial ()
		{
		}

		#endregion
}
