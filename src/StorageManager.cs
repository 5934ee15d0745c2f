/*
 * Keeps one live instance per type in memory. It loads each instance lazily through a serializer
 * chosen per type, and it writes instances to a file in the documents folder and, for syncable
 * objects, to the game server. Hook interfaces run at fixed points: OnReBuild and OnUpgrade after
 * a successful load, OnCreateNew when nothing is loaded, OnInvalidate and OnLoaded when an
 * instance is replaced, and OnSave before writing. Pausing the app saves every cached type.
 */
using RalroRo.Helpers;
using RalroRo.Tools.MySQL;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Statikus storage kezelő osztály.
/// Egyelőre file-rendszerrel való mentésben gondolkozik.
/// 
/// Data() -> OnReBuild,OnCreateNew
/// Save()->OnSave
/// Set()-> OnInvalidate,OnLoaded
/// 
/// </summary>
public static class StorageManager
{
	/// <summary>
	/// Cache of live instances keyed by type; Save and SaveToCloud read from it, so a type must be
	/// present here before it is saved.
	/// </summary>
	public readonly static Dictionary<Type, object> data = new Dictionary<Type, object>();
	/// <summary>
	/// Remembers the serializer chosen for each type, including a null result, so the choice is
	/// made only once.
	/// </summary>
	public readonly static Dictionary<Type, ISerializer> serializerByType = new Dictionary<Type, ISerializer>();
	public const string GeneratedDirectory = "Assets/Scripts/Generated";
	public const string GeneratedFilePath = "Assets/Scripts/Generated/StorageManager.cs";

	public static string SaveTimeStamp;


	static Dictionary<Type, string> TypeToFileName = new Dictionary<Type, string>();

	static Action<bool> SaveOnPauseAction;

	/// <summary>
	/// The game server's method that stores a saved object.
	/// </summary>
	public const byte MethodSave = 4;

	/// <summary>
	/// Hooks the pause event once at startup so data is written when the app goes to the
	/// background.
	/// </summary>
	[RuntimeInitializeOnLoadMethod]
	static void Init()
	{
		CoroutineHandler.OnApplicationPauseEvent += CoroutineHandler_OnApplicationPauseEvent;

	}

	private static void CoroutineHandler_OnApplicationPauseEvent(bool pause)
	{
		// Only pausing triggers a save; resuming does nothing.
		if (pause)
		{
			Debug.Log("Saving from pause");
			SaveAll();
		}
	}


	public static ISerializer GetSerializerForType(Type t)
	{
		ISerializer s = null;
		// Protobuf is tried before JSON, so a type that both accept is always stored with
		// Protobuf.
		if (!serializerByType.TryGetValue(t, out s))
		{
			if (ProtobufSerializer.Instance.IsSerializable(t))
			{
				s = ProtobufSerializer.Instance;
			}
			else if (JsonSerializer.Instance.IsSerializable(t))
			{
				s = JsonSerializer.Instance;
			}

			serializerByType.Add(t, s);
		}
		return s;
	}

	public static ISerializer GetSerializerFromVersion(byte versionNumber)
	{
		switch (versionNumber)
		{
			case ProtobufSerializer.Version:
				return ProtobufSerializer.Instance;
			case JsonSerializer.Version:
				return JsonSerializer.Instance;
			// An unknown version byte falls back to JSON, the same as the JSON version.
			default:
				return JsonSerializer.Instance;
		}
	}

	public static T Data<T>() where T : class, new()
	{
		Type t = typeof(T);

		return (T)Data(t);
	}

	public static object Data(Type type)
	{
		object loadedData;
		// The first request loads from disk or creates a new instance; later requests return the
		// same cached object.
		if (!data.TryGetValue(type, out loadedData))
		{
			loadedData = Load(type);
			data.Add(type, loadedData);
		}
		return loadedData;
	}

	public static void Set<T>(T val, bool forceSave = true) where T : class, new()
	{
		Set(typeof(T), val, forceSave);
	}

	public static void Set(Type type,object val, bool forceSave = true)
	{
		SaveTimeStamp = GetReadableTimeStamp;

		// A first Set just stores the value without hooks; replacing an existing one invalidates
		// the old object before the new one gets OnLoaded.
		if (!data.ContainsKey(type))
		{
			data.Add(type, val);
		}
		else
		{
			if (data[type] is IOnInvalidate invalid)
			{
				invalid.OnInvalidate();
			}

			data[type] = val;

			if (data[type] is IOnLoaded loaded)
			{
				loaded.OnLoaded();
			}
		}

		if (forceSave)
		{
			// A forced save always includes the cloud step.
			Save(type, true);
		}

	}

	public static void Clear<T>() where T : class, new()
	{
		Clear(typeof(T));
	}

	public static void Clear(Type type)
	{
		// With forceSave on, the null value is saved before the entry is dropped, and the type
		// hooks are skipped because null matches no interface.
		Set(type, null);
		data.Remove(type);
	}

	static object Load(Type t)
	{
		object loaded = null;
		var serializer = GetSerializerForType(t);
		// A failed load falls back to a fresh instance with OnCreateNew; a successful one goes
		// through OnReBuild and then OnUpgrade.
		if (!serializer.TryLoad(t,ref loaded, GetFileName(t)))
		{
			loaded = NewClass(t);
		}
		else
		{
			Rebuild(loaded);
		}

		return loaded;
	}

	public static object NewClass(Type type)
	{		
		var a = Activator.CreateInstance(type);

		if (a is IOnCreateNew create)
		{
			create.OnCreateNew();
		}

		return a;
	}

	public static void Rebuild(object t)
	{
		if (t is IOnReBuild rebuild)
		{
			rebuild.OnReBuild();
		}

		UpgradeClass(t);
	}

	public static void UpgradeClass(object t)
	{
		if (t is SyncableObject sync)
		{
			sync.OnUpgrade();
		}

	}


	public static void ClearAll()
	{
		// Every cached object gets OnInvalidate before the cache is emptied, and none of them is
		// saved.
		foreach(Type t in data.Keys)
		{
			if (data[t] is IOnInvalidate invalid)
			{
				invalid.OnInvalidate();
			}
		}
		data.Clear();
	}

	public static void SaveAll()
	{

		var types = data.Keys;
		if (types.Count > 0)
		{
			// One timestamp is taken for the whole batch, so every type saved together carries the
			// same value.
			SaveTimeStamp = GetReadableTimeStamp;

			foreach(var type in types)
			{
				Save(type);
			}
		}

	}

	public static void Save<T>(bool cloud = true) where T : class, new()
	{
		SaveTimeStamp = GetReadableTimeStamp;
		// Loading first makes sure the type is in the cache, so the indexer in Save does not throw
		// KeyNotFoundException.
		Data<T>();

		Save(typeof(T), cloud);
	}

	private static string GetTimeStamp
	{
		get
		{		
			return DateHelper.GetRealTime();
		}
	}

	private static string GetReadableTimeStamp
	{
		get
		{
			return DateHelper.GetTimeStamp();
		}
	}

	private static void Save(Type t,bool cloud=true)
	{
		// Steps run in this order: stamp the time, run OnSave, write the local file, then send to
		// the cloud if the object is syncable and the WebSocket proxy is enabled.
		if (data[t] is ISyncableObject syncableObject)
		{
			syncableObject.SetTimeStamp(SaveTimeStamp);
		}

		if (data[t] is IOnSave onSave)
		{
			onSave.OnSave();
		}
	

		var serializer = GetSerializerForType(t);
		
		serializer.Save(t, data[t], GetFileName(t));
		if (cloud && data[t] is ISyncableObject && WebSocketProxySettings.Instance.IsEnabled)
		{
			SaveToCloud(serializer, data[t],t);

		}

	}

	public static string GetFileName(Type t)
	{
		string fileName = null;
		if (!TypeToFileName.TryGetValue(t, out fileName))
		{
			// For example, a type Foo.Bar maps to the path Documents/Foo.Bar, and that path is
			// cached after the first lookup.
			fileName = System.IO.Path.Combine(PathHelper.Documents, t.UnderlyingSystemType.ToString());
			TypeToFileName.Add(t, fileName);
		}
		return fileName;
	}


	/// <summary>
	/// Sends the type's name, the serializer's version and the serialized object to the game server,
	/// which keeps the last copy of each type.
	/// </summary>
	public static void SaveToCloud(ISerializer serializer, object o, Type t)
	{
		// The payload has three parts in this order: the encoded type name, a single version byte,
		// and the serialized object, sent under MethodSave.
		byte[] type = WebSocketProxy.Encode(t.ToString());
		byte[] version = new byte[] { serializer.VersionNumber };
		byte[] data = serializer.SerializeObject(o);
		WebSocketProxy.Send(null, new byte[] { MethodSave }, new byte[][] { type, version, data });
	}
}
