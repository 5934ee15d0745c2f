using UnityEngine;

public interface ISyncableObject
{

    /// <summary>
    /// Timestamps are plain strings, so ordering depends on the format the implementer writes.
    /// </summary>
    string GetTimeStamp();

    /// <summary>
    /// Setting the time stamp is required to ensure the sync functions correctly.
    /// </summary>
    void SetTimeStamp(string currentTime);

    /// <summary>
    /// This allows the highest level to clean up the timestamp for saving/loading
    /// </summary>
    void SetCloudTimeStamp(string saveTimeStamp);

}
