/*
 * Drives the match setup page for the three play modes. Refresh reads the current mode and its
 * saved tournament to choose which groups, titles and buttons show and whether each team list may
 * scroll. The two team selectors report their centered team through events, kept in CurrentMyTeam
 * and CurrentenemyTeam for OnPlayButton. Pressing play creates and saves a new tournament, opens
 * the results page, or copies both team indices into StrikerData and loads the match scene.
 * Restart and simulate confirm through a popup and end in Refresh.
 */
using System.Collections.Generic;
using RalroRo.Helpers;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class TeamSelectPanelGUI : MonoBehaviour, IPanelBecameVisible
{
    public TournamentModeGroupGUI Modes;
    public GameObject             NextGameGroup;
    public GameObject             FinishedGroup;
    public Text                   FinishedText;
    public TeamSelectorGUI        MyTeam;
    public TeamSelectorGUI        EnemyTeam;
    public Text                   PlayButton;
    public Text                   TitleText;

    public GameObject RestartButton;
    public GameObject SimulateButton;

    /// <summary>
    /// Set only by the flag pools' OnTeamSelected events, so both are null until the first event
    /// arrives.
    /// </summary>
    TeamEntry CurrentMyTeam, CurrentenemyTeam;

    public void PanelBecameVisible()
    {
        // PanelBecameVisible runs every time the page is shown, so each handler is removed before
        // it is added; without the removal every visit would add one more subscription and the
        // handler would run once per visit.
        Modes.OnModeChanged -= OnModeChanged;
        Modes.OnModeChanged += OnModeChanged;

        MyTeam.FlagPool.OnTeamSelected -= OnMyTeamChanged;
        MyTeam.FlagPool.OnTeamSelected += OnMyTeamChanged;

        EnemyTeam.FlagPool.OnTeamSelected -= OnEnemyTeamChanged;
        EnemyTeam.FlagPool.OnTeamSelected += OnEnemyTeamChanged;

        Refresh();
    }

    /// <summary>
    /// Maps a play mode to its saved tournament; Friendly and any other mode have none and give
    /// null.
    /// </summary>
    Tournament GetTournament(PlayModes currentMode)
    {
        switch (currentMode)
        {
            case PlayModes.Tournament:
                return StrikerData.Instance.Tournament;

            case PlayModes.QuickTournament:
                return StrikerData.Instance.QuickTournament;

            case PlayModes.Friendly:
                return null;

            default:
                return null;
        }
    }

    public void SetFlagsByTournament(Tournament tournament)
    {
        // Classic tournaments list only IsEbTeam teams, so both selectors take a position in that
        // filtered list, not a catalog index. Example: catalog [A, B, C, D] with B and D flagged
        // gives EB = [B, D]; a player team D (catalog 3) is shown at position 1.
        if (tournament.IsClassic)
        {
            List<TeamEntry> EB = ScriptableObjectBase<TeamCatalog>.Instance.Teams.FindAll(t=>t.IsEbTeam);
            // The random start is kept only when the player's team is not one of the classic
            // teams.
            int ebIndex = Random.Range(0, EB.Count);
            if (EB.Contains(ScriptableObjectBase<TeamCatalog>.Instance.Teams[tournament.PlayerTeamIndex]))
            {
                ebIndex = EB.IndexOf(ScriptableObjectBase<TeamCatalog>.Instance.Teams[tournament.PlayerTeamIndex]);
            }
            MyTeam.SetEU(ebIndex);

            // The next opponent is found in the filtered list the same way; Refresh calls this
            // only while GetNextEnemyIndex is not -1.
            ebIndex = EB.IndexOf(ScriptableObjectBase<TeamCatalog>.Instance.Teams[tournament.GetNextEnemyIndex]);
            EnemyTeam.SetEU(ebIndex);
        }
        else
        {
            // Other tournaments show the full catalog, so catalog indices pass straight through.
            MyTeam.SetAll(tournament.PlayerTeamIndex);
            EnemyTeam.SetAll(tournament.GetNextEnemyIndex);
        }
    }

    void OnMyTeamChanged(TeamEntry obj)
    {
        // Fires on every scroll of the player's list, so this holds the team last centered.
        CurrentMyTeam = obj;
    }

    void OnEnemyTeamChanged(TeamEntry obj)
    {
        CurrentenemyTeam = obj;
    }


    void OnModeChanged()
    {
        // A mode switch rebuilds only the player's selector from the team saved in StrikerData;
        // the enemy list is left as it is.
        switch (Modes.SelectedMode)
        {
            case TournamentModes.Classic:
                List<TeamEntry> EB = ScriptableObjectBase<TeamCatalog>.Instance.Teams.FindAll(t => t.IsEbTeam);
                int ebIndex = Random.Range(0, EB.Count);
                if (EB.Contains(ScriptableObjectBase<TeamCatalog>.Instance.Teams[StrikerData.Instance.PlayerTeamIndex]))
                {
                    ebIndex = EB.IndexOf(ScriptableObjectBase<TeamCatalog>.Instance.Teams[StrikerData.Instance.PlayerTeamIndex]);
                }
                MyTeam.SetEU(ebIndex);
                break;
            case TournamentModes.All:
                MyTeam.SetAll(StrikerData.Instance.PlayerTeamIndex);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The switch sets groups and texts first, the block after it fills the selectors and the
    /// restart and simulate buttons, and the quick panel is refreshed last.
    /// </summary>
    public void Refresh()
    {
        switch (MainMenuScrollableGUI.CurrentMode)
        {
            case PlayModes.Tournament:
                // With no tournament yet the player may pick a mode and scroll the own list; in
                // both tournament modes the enemy list stays fixed.
                if (StrikerData.Instance.Tournament == null)
                {
                    Modes.gameObject.SetActive(true);
                    NextGameGroup.SetActive(false);
                    FinishedGroup.SetActive(false);
                    MyTeam.Scollable(true);
                    TitleText.text = "Select your team";
                    PlayButton.text = "Select";
                }
                else
                {
                    Modes.gameObject.SetActive(false);
                    // The code treats a GetNextEnemyIndex of -1 as a finished tournament and shows
                    // the finished group instead of the next game.
                    NextGameGroup.SetActive(StrikerData.Instance.Tournament.GetNextEnemyIndex != -1);
                    FinishedGroup.SetActive(StrikerData.Instance.Tournament.GetNextEnemyIndex == -1);
                    if (StrikerData.Instance.Tournament.GetNextEnemyIndex == -1)
                    {
                        // Fills FinishedText and plays any remaining matches before the result is
                        // shown.
                        FinishedTournament(StrikerData.Instance.Tournament);
                        PlayButton.text = "Result";
                        TitleText.text = "Result";
                    }
                    else
                    {
                        TitleText.text = "Next Match";
                        PlayButton.text = "Start";
                    }
                    MyTeam.Scollable(false);
                }
                EnemyTeam.Scollable(false);
                break;
            case PlayModes.QuickTournament:
                if (StrikerData.Instance.QuickTournament == null)
                {
                    Modes.gameObject.SetActive(true);
                    NextGameGroup.SetActive(false);
                    FinishedGroup.SetActive(false);
                    MyTeam.Scollable(true);
                    TitleText.text = "Select your team";
                    PlayButton.text = "Select";
                }
                else
                {
                    Modes.gameObject.SetActive(false);
                    NextGameGroup.SetActive(StrikerData.Instance.QuickTournament.GetNextEnemyIndex != -1);
                    FinishedGroup.SetActive(StrikerData.Instance.QuickTournament.GetNextEnemyIndex == -1);
                    if (StrikerData.Instance.QuickTournament.GetNextEnemyIndex == -1)
                    {
                        FinishedTournament(StrikerData.Instance.QuickTournament);
                        PlayButton.text = "Result";
                        TitleText.text = "Result";
                    }
                    else
                    {
                        PlayButton.text = "Start";
                        TitleText.text = "Next Match";
                    }
                    MyTeam.Scollable(false);
                }
                EnemyTeam.Scollable(false);
                break;
            case PlayModes.Friendly:
                // Friendly matches keep no tournament, so both lists scroll freely and the mode
                // group is hidden.
                Modes.gameObject.SetActive(false);
                NextGameGroup.SetActive(true);
                FinishedGroup.SetActive(false);

                EnemyTeam.Scollable(true);
                MyTeam.Scollable(true);

                TitleText.text = "Friendly Match";
                PlayButton.text = "Start";
                break;
            default:
                break;
        }

        if (MainMenuScrollableGUI.CurrentMode != PlayModes.Friendly)
        {
            Tournament tournament = GetTournament(MainMenuScrollableGUI.CurrentMode);
            // With no tournament, StartNew picks the mode from the saved team; a finished
            // tournament leaves the selectors as they were.
            if (tournament == null) StartNew();
            else if (tournament.GetNextEnemyIndex != -1) SetFlagsByTournament(tournament);

            if (tournament != null)
            {
                RestartButton.SetActive(true);
                // Restart is offered for any saved tournament, finished or not; simulate only
                // while a match is left.
                SimulateButton.SetActive(tournament.GetNextEnemyIndex != -1);
            }
            else
            {
                RestartButton.SetActive(false);
                SimulateButton.SetActive(false);
            }
        }
        else
        {
            MyTeam.SetAll(StrikerData.Instance.PlayerTeamIndex);
            // The opponent is a random catalog index; Random.Range with integers excludes the
            // upper bound, giving 0 to Count-1.
            EnemyTeam.SetAll(Random.Range(0, ScriptableObjectBase<TeamCatalog>.Instance.Teams.Count));
            RestartButton.SetActive(false);
            SimulateButton.SetActive(false);
        }
        MainMenuScrollableGUI.RefreshQuickPanel();
    }

    /// <summary>
    /// Sets the result text from the round the player's team reached, then plays out the remaining matches.
    /// </summary>
    public void FinishedTournament(Tournament tournament)
    {
        // A player's team missing from the round of 16 went out in the group stage (read from the teams, since a
        // Refresh before has already played the tournament to its end); 100 marks the final.
        bool reachedKnockout = false;
        for (int i = 0; i < tournament.KnockoutHierarchy16.Length; i++)
        {
            // Knockout slots hold positions in tournament.Teams, whose ID is compared against
            // PlayerTeamIndex, the catalog index.
            if (tournament.Teams[tournament.KnockoutHierarchy16[i].TeamA].ID == tournament.PlayerTeamIndex
                || tournament.Teams[tournament.KnockoutHierarchy16[i].TeamB].ID == tournament.PlayerTeamIndex)
            {
                reachedKnockout = true;
            }
        }

        if (!reachedKnockout)
        {
            FinishedText.text = "You could not qualify for the knock-out stage.";
        }
        else if (tournament.Phase == Tournament.PHASE_END)
        {
            // The player's team may sit on either side of the final, so the matching side's win
            // flag in that match's history entry chooses gold or silver.
            if (tournament.Teams[tournament.KnockoutHierarchy2.TeamA].ID == tournament.PlayerTeamIndex)
            {
                MatchHistory match = tournament.History[tournament.KnockoutHierarchy2.HistoryIndex];
                if (match.TeamAWon)
                {
                    FinishedText.text = "Congratulations, you have won the Tournament!";
                }
                else
                {
                    FinishedText.text = "You lost the final and won the silver medal.";
                }
            }
            else if (tournament.Teams[tournament.KnockoutHierarchy2.TeamB].ID == tournament.PlayerTeamIndex)
            {
                MatchHistory match = tournament.History[tournament.KnockoutHierarchy2.HistoryIndex];
                if (match.TeamBWon)
                {
                    FinishedText.text = "Congratulations, you have won the Tournament!";
                }
                else
                {
                    FinishedText.text = "You lost the final and won the silver medal.";
                }
            }
            else
            {
                // The player reached the knockout rounds but holds neither final slot.
                FinishedText.text = "Your team was defeated in the knock-out stage.";
            }
        }
        else
        {
            FinishedText.text = "Your team was defeated in the knock-out stage.";
        }

        // Remaining matches are simulated only after the text has been chosen.
        tournament.SimulateToEnd();
    }

    public void StartNew()
    {
        // The mode follows the saved team: a team flagged IsEbTeam starts in Classic, any other in
        // All.
        if (ScriptableObjectBase<TeamCatalog>.Instance.Teams[StrikerData.Instance.PlayerTeamIndex].IsEbTeam)
        {
            Modes.SelectedMode = TournamentModes.Classic;
        }
        else
        {
            Modes.SelectedMode = TournamentModes.All;
        }
    }

    public void OnPlayButton()
    {
        // The last centered team becomes a catalog index; IndexOf gives -1 for a team not in the
        // catalog.
        int playerTeamIndex = ScriptableObjectBase<TeamCatalog>.Instance.Teams.IndexOf(CurrentMyTeam);


        switch (MainMenuScrollableGUI.CurrentMode)
        {
            case PlayModes.Tournament:
                if (StrikerData.Instance.Tournament == null)
                {
                    // Refresh runs before Save so the page switches at once to the next-match view
                    // of the new tournament.
                    StrikerData.Instance.Tournament = Tournament.CreateNew(playerTeamIndex, Modes.SelectedMode == TournamentModes.Classic);
                    Refresh();
                    StrikerData.Save();
                }
                else
                {
                    if (StrikerData.Instance.Tournament.GetNextEnemyIndex == -1)
                    {
                        // A finished tournament sets the main menu's CSR.SelectedIndex to 2
                        // instead of starting a match.
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedIndex = 2;
                    }
                    else
                    {
                        // The match scene reads its teams from StrikerData, so both indices are
                        // copied from the tournament before loading.
                        StrikerData.Instance.PlayerTeamIndex = StrikerData.Instance.Tournament.PlayerTeamIndex;
                        StrikerData.Instance.EnemyTeamIndex = StrikerData.Instance.Tournament.GetNextEnemyIndex;

                        SceneManager.LoadScene("Test");
                    }
                }
                break;
            case PlayModes.QuickTournament:
                if (StrikerData.Instance.QuickTournament == null)
                {
                    StrikerData.Instance.QuickTournament = Tournament.CreateNew(playerTeamIndex, Modes.SelectedMode == TournamentModes.Classic);
                    // Quick tournaments play the group stage at once, so the player's first match
                    // comes from the knockout rounds.
                    StrikerData.Instance.QuickTournament.SimulateToKnockout();
                    Refresh();
                    StrikerData.Save();
                }
                else
                {
                    if (StrikerData.Instance.QuickTournament.GetNextEnemyIndex == -1)
                    {
                        RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedIndex = 2;
                    }
                    else
                    {
                        StrikerData.Instance.PlayerTeamIndex = StrikerData.Instance.QuickTournament.PlayerTeamIndex;
                        StrikerData.Instance.EnemyTeamIndex = StrikerData.Instance.QuickTournament.GetNextEnemyIndex;

                        SceneManager.LoadScene("Test");
                    }
                }
                break;
            case PlayModes.Friendly:
                // Friendly uses both centered teams directly and saves nothing.
                int enemyTeamIndex = ScriptableObjectBase<TeamCatalog>.Instance.Teams.IndexOf(CurrentenemyTeam);

                StrikerData.Instance.PlayerTeamIndex = playerTeamIndex;
                StrikerData.Instance.EnemyTeamIndex = enemyTeamIndex;
                SceneManager.LoadScene("Test");
                break;
            default:
                break;
        }
    }

    public void OnRestartButton()
    {
        // Only the Yes callback acts: it drops the current mode's tournament so Refresh treats the
        // mode as new; in Friendly mode nothing is dropped.
        PopUpGUI.Show(LanguageManager.Get("tournament_restart_title"), LanguageManager.Get("tournament_restart_description"), () =>
        {
            switch (MainMenuScrollableGUI.CurrentMode)
            {
                case PlayModes.Tournament:
                    StrikerData.Instance.Tournament = null;
                    break;
                case PlayModes.QuickTournament:
                    StrikerData.Instance.QuickTournament = null;
                    break;
            }
            Refresh();
        },
        () =>
        {
        }, "Yes", "NO", false);
    }

    /// <summary>
    /// Static, so the count is shared by every instance; it counts confirmed simulations since the
    /// last interstitial.
    /// </summary>
    static int SimulateCount=0;
    public void OnSimulate()
    {
        PopUpGUI.Show(LanguageManager.Get("popup_simulate_title"), LanguageManager.Get("popup_simulate_description"), () =>
        {
            // The 20-coin cost is taken before anything is simulated; with fewer coins the Yes
            // press does nothing, not even Refresh.
            if (StrikerData.Instance.Coins >= 20) StrikerData.Instance.Coins -= 20;
            else return;


            switch (MainMenuScrollableGUI.CurrentMode)
            {
                case PlayModes.Tournament:
                    if (StrikerData.Instance.Tournament == null)
                    {
                        // With no saved tournament, Yes creates one instead of simulating, still
                        // at the 20-coin cost.
                        StrikerData.Instance.Tournament = Tournament.CreateNew(true);
                    }
                    else
                    {
                        // Plays the current round, advances the phase, then shows the player's
                        // last match in a result popup.
                        StrikerData.Instance.Tournament.Simulate(false, false);
                        StrikerData.Instance.Tournament.AdvancePhase();

                        var lastmatch = StrikerData.Instance.Tournament.LastPlayerMatch();
                        PopUpGUI.ShowResult("Result",
                            () =>
                            {
                            }, "Continue", lastmatch, StrikerData.Instance.Tournament);
                    }
                    break;
                case PlayModes.QuickTournament:
                    if (StrikerData.Instance.QuickTournament == null)
                    {
                        StrikerData.Instance.QuickTournament = Tournament.CreateNew(true);
                    }
                    else
                    {
                        StrikerData.Instance.QuickTournament.Simulate(false, false);
                        StrikerData.Instance.QuickTournament.AdvancePhase();

                        var lastmatch = StrikerData.Instance.QuickTournament.LastPlayerMatch();
                        PopUpGUI.ShowResult("Result",
                            () =>
                            {
                            }, "Continue", lastmatch, StrikerData.Instance.QuickTournament);
                    }
                    break;
                case PlayModes.Friendly:
                    break;
                default:
                    break;
            }

            Refresh();
            // An interstitial is tried when Percentage(33) returns true or on every third miss in
            // a row. Trace: count 0 misses to 1, then 2; the next press sees 2 % 3 == 2 and shows
            // the ad, resetting to 0. If no ad is ready the count keeps rising and the check
            // repeats whenever count % 3 is 2.
            if ((RandomExtension.Percentage(33) || (SimulateCount % 3) == 2) && StrikerAds.IsInterstitalReadyToWatch)
            {
                SimulateCount = 0;
                StrikerAds.ShowInterstitial();
            }
            else
            {
                SimulateCount++;
            }
        },
        () =>
        {
        }, "Yes 20", "NO", true);
    }

}
