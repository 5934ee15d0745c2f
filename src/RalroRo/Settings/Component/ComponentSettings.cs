namespace RalroRo.Settings.Component
{
	using UnityEngine;

	//this class holds all the basic settings about each component including store IDs, version number, stuffs, etc.
	public class ComponentSettings : ScriptableObjectBase<ComponentSettings>

	{
		/// <summary>
		/// Store ids are plain strings, one per platform, and nothing here validates them.
		/// </summary>
		public string iOSStoreID;
		public string AndroidStoreID;
		public bool CrashReport;
		public string CrashReportId;
		/// <summary>The host pinged to check the connection before a crash report is sent.</summary>
		public string CrashPingAddress = "8.8.8.8";
		/// <summary>Where crash reports are posted; {0} is CrashReportId.</summary>
		public string CrashReportUrl = "https://a:b@perf-events.cloud.unity3d.com/api/projects/{0}/crash_log";
		public int AppBuild;
	}
}
