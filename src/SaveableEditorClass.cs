/*
 * Keeps one lazily loaded settings object per type T and stores it as JSON at a path that T
 * declares itself, in a public static ConfigPath field declared directly on T. Instance looks that
 * path up through reflection once per type and caches it. It then deserializes the file if the
 * file exists, and falls back to a new T when the file is missing or parsing throws. Save writes
 * the shared Instance, not the object it is called on, as pretty JSON after creating the
 * directory.
 */
using Newtonsoft.Json;
using RalroRo.Extensions;
using RalroRo.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public abstract class SaveableEditorClass<T>
    where T : class, new()
{
    [JsonIgnore(JsonIgnoreWhen.Deserializing | JsonIgnoreWhen.Serializing)]
    static T instance;

    private static string ConfigPathByType
    {
        get
        {
            var path = string.Empty;
            if (s_configPaths.TryGetValue(typeof(T), out path))
            {
                return path;
            }
            else
            {
                // If T has no such field, GetField returns null and this line throws a
                // NullReferenceException.
                path = (string)(typeof(T).GetField("ConfigPath",
                                                   BindingFlags.Static | BindingFlags.Public | BindingFlags.DeclaredOnly)
                                .GetValue(null));
                s_configPaths.Add(typeof(T), path);
                return path;
            }
        }
    }

    [JsonIgnore(JsonIgnoreWhen.Deserializing | JsonIgnoreWhen.Serializing)]
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                if (File.Exists(ConfigPathByType))
                {
                    try
                    {
                        instance = RalroRo.Extensions.JSONExtension.FromJsonString<T>(RalroRo.Helpers.FileHelper.ReadAllText(ConfigPathByType));
                    }
                    catch (Exception ex)
                    {
                        // A failed parse is cached as a fresh default, so a later Save overwrites
                        // the unreadable file.
                        instance = new T();
                        Debug.LogError($"Error happended: {ex}");
                    }
                }
                else
                    instance = new T();
            }

            return instance;
        }
    }

    protected SaveableEditorClass()
    {
    }

    public void Save()
    {
        DirectoryHelper.CreateIfNotExists(Path.GetDirectoryName(ConfigPathByType));
        FileHelper.WriteAllText(ConfigPathByType, Instance.ToJsonPretty(false));
    }

    static Dictionary<Type, string> s_configPaths = new Dictionary<Type, string>();
}
