/*
 * Tests audio muting, the saved music setting and language texts. Muting music must leave music
 * sources playing but muted while effects stay audible, Common.ChangeMusicSetting must flip
 * StrikerData.MusicEnabled and mute or unmute the music to match, and LanguageManager must give
 * English texts, formatted ones included, also when the system language is Hungarian.
 */
using UnityEngine;
using Xunit;

public class AudioLanguageTests : GameTest
{
    [Fact]
    public void MutingMusicLeavesEffectsPlayingAndUnMutingRestoresIt()
    {
        AudioSourceComp music = AudioManagerGenerated.MainMenuMusic.Play();
        AudioSourceComp effect = AudioManagerGenerated.Trick.Play();

        AudioManager.MuteMusic();
        Frames(1);
        Assert.True(music.Source.mute);
        Assert.True(music.Source.isPlaying);
        Assert.False(effect.Source.mute);
        Assert.True(effect.Source.isPlaying);

        AudioManager.UnMuteMusic();
        Assert.False(music.Source.mute);
    }

    [Fact]
    public void ChangeMusicSettingFlipsAppliesAndSavesTheFlag()
    {
        StorageManager.ClearAll();
        // The stored data starts with music on, so the first call to ChangeMusicSetting turns it
        // off and the second turns it back on.
        StorageManager.Set(new StrikerData { MusicEnabled = true, SerializedCoins = 1000 }, false);
        AudioSourceComp music = AudioManagerGenerated.MainMenuMusic.Play();

        Common.ChangeMusicSetting();

        Assert.False(StrikerData.Instance.MusicEnabled);
        Assert.True(music.Source.mute);
        StorageManager.ClearAll();
        Assert.False(StorageManager.Data<StrikerData>().MusicEnabled);

        Common.ChangeMusicSetting();
        Assert.False(music.Source.mute);
    }

    [Fact]
    public void LanguageManagerGivesEnglishTexts()
    {
        Assert.Equal("Success!", LanguageManagerGenerated.get_success);
        // GetFormat must put 25 into the description text to give the full sentence.
        Assert.Equal("You earned 25 coins!", LanguageManager.GetFormat(LanguageManagerGenerated.rewarded_video_description, 25));
        Assert.Equal("Czech Republic", new LanguageKey(LanguageManagerGenerated.team_czechrepublic_name).Value);
    }

    [Fact]
    public void LanguageWithoutTextsFallsBackToEnglish()
    {
        Application.systemLanguage = SystemLanguage.Hungarian;

        Assert.Equal("Overtime", LanguageManager.Get(LanguageManagerGenerated.overtime));
    }
}
