/*
 * A singleton ISerializer that reports version byte 2. Its only working helper, LoadFile, returns
 * a file's bytes, or null when the file is absent or reading throws. The interface members return
 * fixed results: Save does nothing, TryLoad reports false, IsSerializable accepts every type, and
 * the serialize, deserialize and clone calls return null.
 */
using RalroRo.Helpers;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Flat-buffer-es serializer/deserializer implementáció
/// </summary>
public class FlatBufferSerializer : BasicSingleton<FlatBufferSerializer>, ISerializer
{
	/// <summary>
	/// This version byte is what StorageManager.SaveToCloud sends next to the serialized data.
	/// </summary>
	public const byte Version = 2;
	public byte VersionNumber => Version;

	Google.FlatBuffers.FlatBufferBuilder fbb = new Google.FlatBuffers.FlatBufferBuilder(1);
	byte[] LoadFile(Type t, string fileName)
	{
		try
		{
			// A missing file gives null without an exception, so callers treat "no save yet" and
			// "unreadable save" the same way.
			return File.Exists(fileName) ? FileHelper.ReadAllBytes(fileName) : null;
		}
		catch 
		{
			// Any exception while reading is only logged, and the caller gets the same null as for
			// a missing file.
			Debug.Log("ERROR van a mentésben, új Class létrehozvan.");			
			return null;
		}
	}

	public void Save(Type t, object o, string fileName)
	{
		
	}

	public bool TryLoad(Type t,ref object returnType, string fileName)
	{	
		return false;
	}

	public bool IsSerializable(Type t)
	{ 
		return true;
	}

	public byte[] SerializeObject(object o)
	{
		return null;	
	}

	public object DeserializeObject(Type t,byte[] b)
	{		
		return null;
	}

	public object DeserializeObject<T>(byte[] b)
	{
		return null;
	}

	public object DeepClone(object o)
	{
		return null;
	}


}
