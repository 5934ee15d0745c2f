using System;

/// <summary>
/// A sound picked in the inspector: the AudioManager's sound name, and whether it is played at all.
/// </summary>
[Serializable]
public class SoundEntry
{
    public bool Enabled;
    public string Name;
}
