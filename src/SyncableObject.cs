/*
 * Base for objects carrying a version and a string timestamp, with empty virtual lifecycle hooks
 * that subclasses may override.
 */
using RalroRo.Tools.MySQL;
using System;

[Serializable]
public class SyncableObject : IOnMerge, IOnInvalidate, IOnSave, IOnCreateNew, IOnReBuild, ISyncableObject
{
    [MySQLField(Ignore = true)]
    public int Version;
    /// <summary>
    /// Starts as "0" and is marked as non-null with length 14 for the MySQL mapping.
    /// </summary>
    [MySQLField(Length = "14", NotNull = true)]
    public string TimeStamp = "0";

    public string GetTimeStamp()
    {
        return TimeStamp;
    }

    public void SetTimeStamp(string currentTime)
    {
        TimeStamp = currentTime;
    }

    /// <summary>
    /// Overwrites the same field as SetTimeStamp.
    /// </summary>
    public void SetCloudTimeStamp(string saveTimeStamp)
    {
        TimeStamp = saveTimeStamp;
    }

    public virtual void OnReBuild() { }
    public virtual void OnCreateNew() { }

    public virtual void OnSave() { }
    public virtual void OnUpgrade() { }
    public virtual void OnInvalidate() { }

    /// <summary>
    /// Returns the first array as is; b is not read.
    /// </summary>
    public T[] Merge<T>(T[] a, T[] b)
    {
        return a;
    }
}
