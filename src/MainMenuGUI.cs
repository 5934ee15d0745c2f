/*
 * Handles main-menu start-up and the sound toggle. Start syncs the sound switcher and the global
 * mute with the saved SoundEnabled flag. On any start after the first, it jumps straight to the
 * Play quick menu.
 */
using UnityEngine;

using UnityEngine.UI;

public partial class MainMenuGUI : BaseGUI<MainMenuGUI>
{
    public RuntimeImageSwitcher SoundSwitcher;

    /// <summary>
    /// The field is static, so it keeps its value when the menu scene loads again; only the first
    /// Start lands on the default screen.
    /// </summary>
    public static bool First = true;

    public void Start()
    {
        if (!First)
        {
            OnPlayButton();
        }

        First = false;

        SoundSwitcher.IsOn = StrikerData.Instance.SoundEnabled;

        if (StrikerData.Instance.SoundEnabled)
            AudioManager.UnMuteEverything();
        else
            AudioManager.MuteEverything();

        RateHelper.TryToFire(null);

        var x = ScriptableObjectBase<TeamCatalog>.Instance;

    }

    public void OnPlayButton()
    {
        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedQuickMenu = (int)QuickMenuType.Play;
        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedIndex = 1;

        RalroRoSingleton<MainMenuScrollableGUI>.Instance.RefreshPanels();
    }

    public void OnSoundButton()
    {
        // The stored flag is flipped first so that the switcher and the audio mute both read the
        // new value.
        StrikerData.Instance.SoundEnabled = !StrikerData.Instance.SoundEnabled;
        SoundSwitcher.IsOn = StrikerData.Instance.SoundEnabled;
        if (StrikerData.Instance.SoundEnabled)
            AudioManager.UnMuteEverything();
        else
            AudioManager.MuteEverything();
    }
}
