using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using RalroRo.Helpers;
using UnityEngine;

/// <summary>
/// Saves [Serializable] types as JSON text, through Newtonsoft.Json with the project's JsonIgnore
/// honoured. Loading replaces the lists and dictionaries a constructor fills instead of adding to them.
/// </summary>
public class JsonSerializer : BasicSingleton<JsonSerializer>, ISerializer
{
    public const byte Version = 1;

    internal static readonly JsonSerializerSettings Settings = new JsonSerializerSettings
    {
        ContractResolver = new JsonIgnoreContractResolver(),
        ObjectCreationHandling = ObjectCreationHandling.Replace
    };

    public byte VersionNumber
    {
        get
        {
            return Version;
        }
    }

    public void Save(Type t, object o, string fileName)
    {
        FileHelper.WriteAllText(fileName, JsonConvert.SerializeObject(o, t, Settings));
    }

    /// <summary>
    /// A missing file, a file holding null and a file that does not parse all give false.
    /// </summary>
    public bool TryLoad(Type t, ref object returnType, string fileName)
    {
        if (!File.Exists(fileName))
        {
            return false;
        }
        try
        {
            object loaded = JsonConvert.DeserializeObject(FileHelper.ReadAllText(fileName), t, Settings);
            if (loaded == null)
            {
                return false;
            }
            returnType = loaded;
            return true;
        }
        catch (Exception ex)
        {
            Debug.LogError("Error while loading type: " + t + " from: " + fileName + " " + ex.Message);
            return false;
        }
    }

    public bool IsSerializable(Type t)
    {
        return t.IsDefined(typeof(SerializableAttribute), false);
    }

    public byte[] SerializeObject(object o)
    {
        return Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(o, Settings));
    }

    public object DeserializeObject(Type t, byte[] b)
    {
        return JsonConvert.DeserializeObject(Encoding.UTF8.GetString(b), t, Settings);
    }
}
