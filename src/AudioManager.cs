using System.Collections.Generic;
using RalroRo.Attributes;
using UnityEngine;

/// <summary>
/// Plays the game's sounds by name. Each name has its own AudioSourceComp under this persistent
/// object, with a clip named after the sound (a blank clip here). Music and sound effects are muted
/// apart, and MuteEverything silences both on top of that: a muted sound goes on silently, a sound
/// started while its group is muted starts silent, and both are heard again when un-muted.
/// </summary>
[RalroRoSingleton(DontDestroyOnLoad = true)]
public class AudioManager : RalroRoSingleton<AudioManager>
{
    private readonly Dictionary<string, AudioSourceComp> sources = new Dictionary<string, AudioSourceComp>();
    private bool musicMuted;
    private bool soundEffectsMuted;
    private bool everythingMuted;

    /// <summary>
    /// A handle on one sound of the manager, made once by AudioManagerGenerated for each name.
    /// </summary>
    public class GeneratedAudioObject
    {
        public readonly string Key;

        public GeneratedAudioObject(string key)
        {
            Key = key;
        }

        public AudioSourceComp Play()
        {
            return PlaySound(Key);
        }
    }

    public static AudioSourceComp PlaySound(string name)
    {
        return PlaySound(name, null);
    }

    /// <summary>
    /// Plays the sound from the start; given a transform, the sound is placed where it is.
    /// </summary>
    public static AudioSourceComp PlaySound(string name, Transform at)
    {
        AudioSourceComp comp = Instance.GetSource(name);
        if (at != null)
            comp.transform.position = at.position;
        comp.Play();
        return comp;
    }

    public static void MuteEverything()
    {
        Instance.everythingMuted = true;
        Instance.ApplyMute();
    }

    public static void UnMuteEverything()
    {
        Instance.everythingMuted = false;
        Instance.ApplyMute();
    }

    public static void MuteMusic()
    {
        Instance.musicMuted = true;
        Instance.ApplyMute();
    }

    public static void UnMuteMusic()
    {
        Instance.musicMuted = false;
        Instance.ApplyMute();
    }

    public static void MuteSoundEffects()
    {
        Instance.soundEffectsMuted = true;
        Instance.ApplyMute();
    }

    public static void UnMuteSoundEffects()
    {
        Instance.soundEffectsMuted = false;
        Instance.ApplyMute();
    }

    /// <summary>
    /// The sound's source, made on first use with the sound's clip; the settings' Music list says
    /// which names are music.
    /// </summary>
    private AudioSourceComp GetSource(string name)
    {
        AudioSourceComp comp;
        if (sources.TryGetValue(name, out comp))
            return comp;

        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        comp = go.AddComponent<AudioSourceComp>();
        comp.Music = AudioManagerSettings.Instance.Music.Contains(name);
        comp.Source.clip = AudioClip.Create(name, 0, 1, 44100, false);
        comp.Source.loop = comp.Music;
        comp.Source.mute = IsMuted(comp);
        sources[name] = comp;
        return comp;
    }

    private bool IsMuted(AudioSourceComp comp)
    {
        return everythingMuted || (comp.Music ? musicMuted : soundEffectsMuted);
    }

    private void ApplyMute()
    {
        foreach (AudioSourceComp comp in sources.Values)
            comp.Source.mute = IsMuted(comp);
    }
}
