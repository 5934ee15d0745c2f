/// <summary>
/// Static helpers for scene loading, restart, and the audio and follow-speed settings. Each setting
/// change writes into StrikerData.Instance, applies the new value through AudioManager when it
/// affects audio, and then calls StrikerData.Save so the change persists. RefreshSoundSettings only
/// reapplies the stored flags.
/// </summary>
public static class Common
{
    /// <summary>
    /// Numeric ids 0, 1 and 2 for the three attack strengths.
    /// </summary>
    public const int ACTION_METHOD_ID_SUPER_ATTACK = 0;
    public const int ACTION_METHOD_ID_MEDIUM_ATTACK = 1;
    public const int ACTION_METHOD_ID_STANDARD_ATTACK = 2;

    public static void LoadMenu()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu_New");
    }

    public static void Restart()
    {
        GameManager.ReloadLevelWithoutLoading();
    }

    public static void ChangeMusicSetting()
    {
        // The flag is flipped first, so the branch below applies the new value before it is saved.
        StrikerData.Instance.MusicEnabled = !StrikerData.Instance.MusicEnabled;
        
        if (StrikerData.Instance.MusicEnabled)
        {
            AudioManager.UnMuteMusic();
        }
        else
        {
            AudioManager.MuteMusic();
        }

        StrikerData.Save();
    }

    public static void ChangeSoundSetting()
    {
        StrikerData.Instance.SoundEnabled = !StrikerData.Instance.SoundEnabled;

        if (StrikerData.Instance.SoundEnabled)
        {
            UnityEngine.Debug.Log("UnMuteSoundEffects");
            AudioManager.UnMuteSoundEffects();
        }
        else
        {
            AudioManager.MuteSoundEffects();
        }

        StrikerData.Save();
    }

    public static void RefreshSoundSettings()
    {
        // Reads both flags without changing or saving them and pushes their current states into
        // AudioManager.
        if (StrikerData.Instance.MusicEnabled)
        {
            AudioManager.UnMuteMusic();
        }
        else
        {
            AudioManager.MuteMusic();
        }

        if (StrikerData.Instance.SoundEnabled)
        {
            AudioManager.UnMuteSoundEffects();
        }
        else
        {
            AudioManager.MuteSoundEffects();
        }
    }

    internal static void ChangeSwipeSetting()
    {
    }

    internal static void ChangeFollowDelay(float f)
    {
        UnityEngine.Debug.Log("ChangeFollowDelay: " + f);

        // The value arrives as f and is stored unchanged as FollowSpeed, then persisted.
        StrikerData.Instance.FollowSpeed = f;
        StrikerData.Save();
    }
}
