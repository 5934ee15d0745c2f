/*
 * Shows a tournament's six groups as three toggle pairs, AB, CD and EF, each filling a top and a
 * bottom group panel. When the panel becomes visible, it selects the pair holding the player's
 * team, and each toggle handler refills its own pair. The tournament comes from the current
 * main-menu play mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GroupStageGUI : MonoBehaviour, IPanelBecameVisible
{
    public ToggleGroup ToggleGroup;
    public Toggle ABToggle;
    public Toggle CDToggle;
    public Toggle EFToggle;
    public GroupStagePanelGUI TopGroup;
    public GroupStagePanelGUI BottomGroup;

    /// <summary>
    /// Shows the pair of groups that holds the player's team with its toggle on, checking EF
    /// first, then CD, and falling back to AB.
    /// </summary>
    public void PanelBecameVisible()
    {
        // Clears every toggle first, so only the one chosen below ends up on.
        ToggleGroup.SetAllTogglesOff();
        var tournament = GetTournament();

        if (TopGroup.HasMyTeam(4, tournament) || TopGroup.HasMyTeam(5, tournament))
        {
            EFToggle.isOn = true;
            Fill(4, 5);
        }
        else if (TopGroup.HasMyTeam(2, tournament) || TopGroup.HasMyTeam(3, tournament))
        {
            CDToggle.isOn = true;
            Fill(2, 3);
        }
        else
        {
            ABToggle.isOn = true;
            Fill(0, 1);
        }
    }

    Tournament GetTournament()
    {
        // Friendly and any mode not listed return null.
        switch (MainMenuScrollableGUI.CurrentMode)
        {
            case PlayModes.Tournament: return StrikerData.Instance.Tournament;
            case PlayModes.QuickTournament: return StrikerData.Instance.QuickTournament;
            case PlayModes.Friendly: return null;
        }
        return null;
    }

    void Fill(int topGroupIndex, int bottomGroupIndex)
    {
        var tournament = GetTournament();
        TopGroup.Fill(topGroupIndex, tournament);
        BottomGroup.Fill(bottomGroupIndex, tournament);
    }

    /// <summary>
    /// The on flag is ignored, so the pair is refilled whether the toggle turns on or off.
    /// </summary>
    public void OnABButton(bool on)
    {
        Debug.Log("OnABButton");
        Fill(0, 1);
    }
    public void OnCDButton(bool on)
    {
        Debug.Log("OnCDButton");
        Fill(2, 3);
    }
    public void OnEFButton(bool on)
    {
        Debug.Log("OnEFButton");
        Fill(4, 5);
    }
}
