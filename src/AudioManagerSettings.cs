using System.Collections.Generic;

/// <summary>
/// The AudioManager's settings asset: the names of the sounds that are music (muted with the music
/// setting, and looped); every other sound is a sound effect.
/// </summary>
public class AudioManagerSettings : ScriptableObjectBase<AudioManagerSettings>
{
    public List<string> Music = new List<string>();
}
