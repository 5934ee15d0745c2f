/*
 * Runs the scrollable main menu and keeps the play quick menu's hotkeys in step with the selected
 * play mode. The static CurrentMode setter turns hotkeys 0 and 2 on or off through the singleton
 * instance, depending on whether the chosen tournament exists and is a knockout. Start lays out
 * the canvas, opens the main quick menu at FirstScreenIndex and passes the mode to the button
 * group. The button handlers move the scroll rect between pages.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MainMenuScrollableGUI : BaseGUI<MainMenuScrollableGUI>
{
    public StrikerScrollRect CSR;

    public MainMenuButtonGroupGUI ButtonGroup;

    /// <summary>
    /// The field is static, so the chosen mode outlives the menu object and defaults to Tournament.
    /// </summary>
    private static PlayModes currentMode = PlayModes.Tournament;

    public int FirstScreenIndex;

    public static PlayModes CurrentMode
    {
        get
        {
            return currentMode;
        }
        set
        {
            currentMode = value;

            // The setter reaches the singleton's PlayQuickButtons.Hotkeys at indices 0 and 2, so
            // that array needs at least three entries. Hotkey 1 is never changed here.
            switch (currentMode)
            {
                case PlayModes.Tournament:

                    // With no saved tournament, both mode-specific hotkeys are disabled. With a
                    // tournament, hotkey 0 is enabled and hotkey 2 only during the knockout stage.
                    if (StrikerData.Instance.Tournament == null)
                    {
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[0].Active = false;
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[2].Active = false;
                    }
                    else
                    {
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[0].Active = true;
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[2].Active = StrikerData.Instance.Tournament.IsKnockout;
                    }

                    break;

                case PlayModes.QuickTournament:

                    if (StrikerData.Instance.QuickTournament == null)
                    {
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[0].Active = false;
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[2].Active = false;
                    }
                    else
                    {
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[0].Active = true;
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[2].Active = StrikerData.Instance.QuickTournament.IsKnockout;
                    }


                    break;

                // Friendly mode never enables either hotkey.
                case PlayModes.Friendly:
                    RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[0].Active = false;
                    RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.PlayQuickButtons.Hotkeys[2].Active = false;
                    break;
            }
        }
    }

    /// <summary>
    /// Reassigning the current value reruns the setter, which re-evaluates hotkey availability
    /// after tournament data changes.
    /// </summary>
    public static void RefreshQuickPanel()
    {
        CurrentMode = currentMode;
    }

    public override void Start()
    {
        base.Start();

        // Brings the canvas layout up to date before the scroll rect is told which index to jump
        // to.
        Canvas.ForceUpdateCanvases();

        CSR.SelectedQuickMenu = (int)QuickMenuType.Main;
        CSR.JumpToIndex = FirstScreenIndex;

        ButtonGroup.SelectedMode = CurrentMode;
        Debug.Log("Start");
        Common.RefreshSoundSettings();
        AudioManagerGenerated.MainMenuMusic.Play();
    }

    internal void RefreshPanels()
    {
        CSR.RefreshPanels(CurrentMode);
    }

    [RalroRoEditor]
    public void OnQuickButton(int index)
    {
        CSR.SelectedIndex = index;
    }

    /// <summary>
    /// Returns to the main quick menu at page index 2.
    /// </summary>
    public void OnHomeButton()
    {
        CSR.SelectedQuickMenu = (int)QuickMenuType.Main;
        CSR.SelectedIndex = 2;
    }
}
