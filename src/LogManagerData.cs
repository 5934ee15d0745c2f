using System;

/// <summary>
/// The crash report that could not be sent yet, kept through StorageManager until it is sent.
/// </summary>
[Serializable]
public class LogManagerData
{
    public byte[] PreviousMessage;

    public static LogManagerData Instance
    {
        get
        {
            return StorageManager.Data<LogManagerData>();
        }
    }

    public static void Save()
    {
        StorageManager.Save<LogManagerData>(true);
    }
}
