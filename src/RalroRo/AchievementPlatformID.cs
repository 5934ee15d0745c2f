/*
 * Holds one achievement's identifier for each platform; the Android client reports under GoogleID.
 */
using System;

namespace RalroRo
{
	[Serializable]
	public class AchievementPlatformID
	{
		public string IPhoneID;
		public string GoogleID;
		public string AmazonID;
		public string FacebookObjectURL;
	}
}
