/*
 * Per-build-target settings asset that holds SDK toggles and the Unity Ads game ID.
 */
using RalroRo.Utils;
using UnityEngine;
using  RalroRo.Settings;


namespace RalroRo.Settings.Platform
{
	[ScriptableObject(BuildTargetDependent = true)]
	public class PlatformSettings : ScriptableObject
    {
        public bool AdColony;
        public bool AdMob;
        public bool Chartboost;
        public bool Flurry;
        public bool FlurryAnalytics;
        public bool Vungle;
        public bool GameCenter;
        public bool UnityAds;

        public string UnityAdsGameId;

		//Singleton
		public static PlatformSettings Instance
		{
			get
			{
				if(instance == null)
				{
					// The asset name is PlatformSettings_ followed by the current build target, so
					// each target has its own asset; the result is cached in the static field
					// after the first access.
					instance = ScriptableObjectHelper.CreateOrLoadInstance<PlatformSettings>("PlatformSettings_" + BuildTargetHelper.CurrentBuildTarget);
				}
				return instance;
			}
		}
		private static PlatformSettings instance;

		public void SetupSDKs()
        {
        }
    }
}
