using System;

/// <summary>
/// A file of the project referenced by its GUID, as the GUID resolver takes it.
/// </summary>
[Serializable]
public class EditorFileReference
{
    public string GUID;
}
