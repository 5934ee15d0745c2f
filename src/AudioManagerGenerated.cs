/// <summary>
/// Exposes named audio entries as shared static fields, each wrapping one key string passed to the
/// AudioManager.GeneratedAudioObject constructor, so callers reference a field instead of repeating
/// the string. The static initializers create every instance once, before the class is first used.
/// </summary>
public class AudioManagerGenerated
{
    /// <summary>
    /// These two keys are asset paths with a .mp3 extension, and each field name mirrors its path
    /// with slashes and dots replaced by underscores.
    /// </summary>
    public static AudioManager.GeneratedAudioObject Assets_sfx_selected_Pickups_cup_mp3 = new AudioManager.GeneratedAudioObject("Assets/sfx/selected/Pickups/cup.mp3"); 
    public static AudioManager.GeneratedAudioObject Assets_sfx_selected_Pickups_Coin_3_mp3 = new AudioManager.GeneratedAudioObject("Assets/sfx/selected/Pickups/Coin_3.mp3"); 
    public static AudioManager.GeneratedAudioObject MainMenuMusic = new AudioManager.GeneratedAudioObject("MainMenuMusic"); 
    public static AudioManager.GeneratedAudioObject SFX_UI_Button = new AudioManager.GeneratedAudioObject("SFX/UI/Button"); 
    public static AudioManager.GeneratedAudioObject Trick = new AudioManager.GeneratedAudioObject("Trick"); 
    public static AudioManager.GeneratedAudioObject Goal = new AudioManager.GeneratedAudioObject("Goal"); 
    public static AudioManager.GeneratedAudioObject Fans = new AudioManager.GeneratedAudioObject("Fans"); 
    public static AudioManager.GeneratedAudioObject LaneSwitch = new AudioManager.GeneratedAudioObject("LaneSwitch"); 
    public static AudioManager.GeneratedAudioObject EnemyGoal = new AudioManager.GeneratedAudioObject("EnemyGoal"); 
    public static AudioManager.GeneratedAudioObject Nail = new AudioManager.GeneratedAudioObject("Nail"); 
    public static AudioManager.GeneratedAudioObject Clock_Tick = new AudioManager.GeneratedAudioObject("Clock_Tick"); 
    public static AudioManager.GeneratedAudioObject GameOver = new AudioManager.GeneratedAudioObject("GameOver"); 
}
