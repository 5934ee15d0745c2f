/*
 * Runs the pause overlay. Showing it redraws the music and sound icons and pauses the game, and
 * hiding it resumes the game. The buttons change settings through Common and redraw the icons,
 * restart, load the menu, or return to the in-game GUI.
 */
using UnityEngine;

using UnityEngine.UI;

public partial class PauseGUI : BaseGUI<PauseGUI>
{
    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Name,Pattern = "Music")]
    public RuntimeRawImage MusicImage;

    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Name, Pattern = "Sound")]
    public RuntimeRawImage SoundImage;

    public RalroRoBundleObject MusicOn;
    public RalroRoBundleObject MusicOff;

    public RalroRoBundleObject SoundOn;
    public RalroRoBundleObject SoundOff;
    public void OnMusicButton()
    {
        Common.ChangeMusicSetting();
        RefreshGUI();
    }

    public void OnSoundButton()
    {
        Common.ChangeSoundSetting();
        RefreshGUI();
    }

    public void OnRestartButton()
    {
        Common.Restart();
    }

    public void OnMenuButton()
    {
        Common.LoadMenu();
    }

    public void OnPlayButton()
    {
        Hide();
        BaseGUI<InGameGUI>.Show();
    }

    public override bool show()
    {
        // Refreshing and pausing happen only when base.show reports that the panel was shown.
        if (base.show())
        {
            RefreshGUI();
            GameManager.Pause();
            return true;
        }
        return false;
    }

    public override bool hide()
    {
        bool hidden = base.hide();
        // The game resumes whatever base.hide returns, so every hide call unpauses.
        GameManager.Resume();
        return hidden;
    }

    void RefreshGUI()
    {
        MusicImage.textureObj = StrikerData.Instance.MusicEnabled ? MusicOn : MusicOff;
        SoundImage.textureObj = StrikerData.Instance.SoundEnabled ? SoundOn : SoundOff;
    }

    public void OnSwipeChanged()
    {
        // Swipe has no icon on this panel; RefreshGUI still runs and redraws only the music and
        // sound icons.
        Common.ChangeSwipeSetting();
        RefreshGUI();
    }
}
