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
		public int AppBuild;
	}
}
