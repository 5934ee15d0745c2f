/*
 * Holds bundle version state kept through StorageManager, loaded on first Instance access and
 * cached in a static field; Save writes it back.
 */
using System.Collections.Generic;
using System;

[Serializable]
public class RalroRoBundleData
{
	/// <summary>
	/// Keeps the cached copy out of both serializing and deserializing.
	/// </summary>
	[JsonIgnore(JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing)]
	private static RalroRoBundleData instance;

	[Obsolete]
	public int CurrentGameVersion;
	public int CurrentBundleVersion;
	public Dictionary<int, int> OfflineBundleVersion = new Dictionary<int, int>();

	[JsonIgnore(JsonIgnoreWhen.Serializing | JsonIgnoreWhen.Deserializing)]
	public static RalroRoBundleData Instance
	{
		get
		{
			if( instance == null )
			{
				instance = StorageManager.Data<RalroRoBundleData>();
			}

			return instance;
		}
	}


	public static void Save()
	{
		StorageManager.Save<RalroRoBundleData>( true );
	}
}
