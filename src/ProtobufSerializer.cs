/*
 * Implements ISerializer on top of a protobuf-net TypeModel, saving objects as raw bytes in files
 * and reading them back. The model is found lazily by reflection as a type whose name ends in
 * ProtoSerializer, unless one is assigned through the Serializer setter. Load failures are logged
 * and reported as false rather than thrown.
 */
using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using ProtoBuf.Meta;
using RalroRo.Helpers;
using ProtoBuf;

public class ProtobufSerializer : BasicSingleton<ProtobufSerializer>, ISerializer
{
    public const byte Version = 2;
    public static TypeModel s_Serializer;

    public byte VersionNumber
    {
        get
        {
            return Version;
        }
    }

    public static ProtoBuf.Meta.TypeModel Serializer
    {
        get
        {
            if (s_Serializer == null)
            {
                // If no type matches, null is passed to Activator.CreateInstance, which throws
                // ArgumentNullException; a created model is cached, so the search runs only once.
                Type serializerType = ResolveClassByNameEnding("ProtoSerializer");
                s_Serializer = (TypeModel)Activator.CreateInstance(serializerType);
			}

			return s_Serializer;
        }
        set
        {
            s_Serializer = value;
        }
    }

    public static System.Type ResolveClassByNameEnding(string endsWith)
    {
        var currentAssemblies = AppDomain.CurrentDomain.GetAssemblies();

        var found = false;
        Type type = null;
		var text = string.Empty;
		foreach (var currentAssembly in currentAssemblies)
        {

            text = text + "ass: " + currentAssembly + "\n";

            if (found)
                break;
            
			// The inner loop does not stop at a match, so the last matching type in the first
			// assembly with any match wins; the outer break fires only at the next assembly, after
			// that assembly's name has already been logged.
			foreach (var candidate in currentAssembly.GetTypes())
            {
                if (candidate.Name.EndsWith(endsWith))
                {
                    type = candidate; 
					found = true;
                }
			}
        }

        Debug.Log(text);
		return type; 
	}

	byte[] LoadFile(Type t, string fileName)
	{
		try
		{
			// A missing file and any read exception both give null, which TryLoad treats as
			// nothing to load.
			if (File.Exists(fileName))
				return FileHelper.ReadAllBytes(fileName);
			return null;
		}
		catch
		{
            Debug.Log("ERROR van a mentésben, új Class létrehozvan.");
			return null;
		}
	}

    public void Save(Type t, object o, string fileName)
    {
        // A null object is saved as a zero-length file.
        FileHelper.WriteAllBytes(fileName, o != null ? Serializer.SerializeProtoObject(o) : new byte[0]);
    }

	public bool TryLoad(Type t, ref object returnType, string fileName)
	{
		var data = LoadFile(t, fileName);
		// An empty file (a saved null) is rejected without parsing.
		if (data != null && data.Length > 0)
		{
			try
			{
				// returnType is assigned only on success; on failure the caller's value is left
				// unchanged.
				returnType = Serializer.DeserializeProtoObject(t, data);
				return true;
			}
			catch (Exception ex)
			{
                Debug.Log("Error while loading type: " + t + " from: " + fileName + " " + Serializer.PrintIsNull());
				Debug.LogError("Error message: " + ex.Message +
							  Environment.NewLine +
							  "StackTrace:" +
							  Environment.NewLine +
							  ex.StackTrace +
							  Environment.NewLine +
							  "Source:" +
							  Environment.NewLine +
							  ex.Source);
				return false;
			}
		}
		return false;
	}

    public bool IsSerializable(Type t)
    {
        return t.GetCustomAttributes(typeof(ProtoContractAttribute), true).Length > 0;
    }

    public byte[] SerializeObject(object o)
    {
        return Serializer.SerializeProtoObject(o);
    }

	public object DeserializeObject(Type t, byte[] b)
	{
		return Serializer.DeserializeProtoObject(t, b);
	}

    public object DeserializeObject<T>(byte[] b)
    {
        return Serializer.DeserializeProtoObject<T>(b);
    }

	public object DeepClone(object o)
	{
        return Serializer.DeepClone(o);
	}

}
