using System;

/// <summary>
/// An object the GUID resolver holds a reference to, by its GUID.
/// </summary>
[Serializable]
public class RalroRoBaseRef
{
    public string GUID;
}
