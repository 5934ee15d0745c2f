/*
 * Runs the real menu scene through the player and checks its mode buttons, tournament end text,
 * group toggles, video reward, music, friendly team choice, pop-up blur, team upgrade and
 * RateHelper prompt. Menu boots and runs 20 frames. TapMode finds the one MainMenuButtonsGUI for a
 * mode and taps at its transform position, and EndText stores a tournament and reads the team
 * select panel's finished text after a refresh. RestartRateHelper clears cached storage and nulls
 * RateHelper's private static instance field by reflection, so the next access reads the saved
 * data.
 */
using System.Linq;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

/// <summary>
/// Issues 16, 24 and 26: the menu scene's mode buttons, shop rows and group toggles as the scene table places them, the
/// menu's end-of-tournament text, video reward and music for a new player, a mode picked on the play row of a later
/// visit, a pop-up reopened while the last one fades out, the team upgrade and the rate prompt.
/// </summary>
public class MenuSceneTests : GameTest
{
    /// <summary>The whole game to its menu.</summary>
    private static void Menu()
    {
        Boot();
        Frames(20);
    }

    /// <summary>Taps the menu's button for the mode, where the scene placed it.</summary>
    private static void TapMode(PlayModes mode)
    {
        // Single fails if the scene holds no button, or more than one, for the mode.
        Vector3 at = Object.FindObjectsOfType<MainMenuButtonsGUI>().Single(b => b.Mode == mode).transform.position;
        GamePlayer.Tap(at.x, at.y);
        Frames(30);
    }

    /// <summary>The tournament's play page after the Tournament mode button, shown once more as on a later visit.</summary>
    private static string EndText(Tournament tournament)
    {
        StrikerData.Instance.Tournament = tournament;
        TapMode(PlayModes.Tournament);
        GamePlayer.Command("call TeamSelectPanelGUI.Refresh");
        return Object.FindObjectOfType<TeamSelectPanelGUI>().FinishedText.text;
    }

    [Fact]
    public void ModeButtonsPickTheModeAndTurnToThePlayPage()
    {
        Menu();
        UnityEngine.UI.StrikerScrollRect scroller = Object.FindObjectOfType<UnityEngine.UI.StrikerScrollRect>();

        TapMode(PlayModes.Friendly);
        Assert.Equal(PlayModes.Friendly, MainMenuScrollableGUI.CurrentMode);
        // The Friendly button selects the play row (1) and its page 1.
        Assert.Equal((1, 1), (scroller.SelectedQuickMenu, scroller.SelectedIndex));
        Assert.Equal("Friendly Match", Object.FindObjectOfType<TeamSelectPanelGUI>().TitleText.text);

        GamePlayer.Command("call MainMenuScrollableGUI.OnHomeButton");
        Frames(30);
        TapMode(PlayModes.QuickTournament);
        Assert.Equal(PlayModes.QuickTournament, MainMenuScrollableGUI.CurrentMode);
        Assert.Equal("Select your team", Object.FindObjectOfType<TeamSelectPanelGUI>().TitleText.text);
    }

    [Fact]
    public void EndTextNamesTheStageThePlayersTeamWentOutIn()
    {
        Menu();
        Tournament groupExit = Tournament.CreateNew(3, true);
        // Team 3 takes three 0–9 scores and so goes out in the group stage.
        for (int round = 0; round < 3; round++)
        {
            groupExit.ReportScore(0, 9);
        }
        Assert.Equal("You could not qualify for the knock-out stage.", EndText(groupExit));

        Tournament knockOutExit = Tournament.CreateNew(3, true);
        knockOutExit.SimulateToKnockout();
        // A single 0–9 score after reaching the knock-out stage ends the run there.
        knockOutExit.ReportScore(0, 9);
        Assert.Equal("Your team was defeated in the knock-out stage.", EndText(knockOutExit));
    }

    [Fact]
    public void GroupPageOfAGroupETeamHasTheEFToggleOn()
    {
        Menu();
        StrikerData.Instance.Tournament = Tournament.CreateNew(3, true);
        TapMode(PlayModes.Tournament);

        // Quick button 0 turns to the group page of the tournament row.
        GamePlayer.Command("call MainMenuScrollableGUI.OnQuickButton 0");
        Frames(30);

        GroupStageGUI page = Object.FindObjectOfType<GroupStageGUI>();
        // For team index 3, only the EF toggle is on and the top group is E.
        Assert.Equal((false, false, true), (page.ABToggle.isOn, page.CDToggle.isOn, page.EFToggle.isOn));
        Assert.Equal("GROUP E", page.TopGroup.Title.text);
    }

    [Fact]
    public void VideoRowPaysTheRewardItShows()
    {
        Menu();
        GamePlayer.Command("call MainMenuScrollableGUI.OnQuickButton 0");
        Frames(30);
        ShopItemGUI video = Object.FindObjectOfType<ShopGUI>().ShopItemGUIs[0];
        int coins = StrikerData.Instance.Coins;

        video.OnButton();
        Frames(30);
        // Confirms the pop-up that follows the video row's button.
        GamePlayer.Command("call PopUpGUI.OnYesButton");

        // The row's text must equal the coins actually added.
        Assert.Equal("+ " + (StrikerData.Instance.Coins - coins), video.ContentText.text);
    }

    [Fact]
    public void NewPlayerHearsTheMenuMusic()
    {
        Menu();

        AudioSource music = RalroRoSingleton<AudioManager>.Instance.transform.Find("MainMenuMusic").GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.False(music.mute);
    }

    [Fact]
    public void FriendlyPickedOnThePlayRowOfALaterVisitPlaysTheTeamItsCarouselShows()
    {
        Menu();
        // Loading the menu again plays the part of a later visit.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Menu_New");
        Frames(30);

        TapMode(PlayModes.Friendly);
        // The team the carousel shows is read before play is pressed.
        string shown = Object.FindObjectOfType<TeamSelectPanelGUI>().EnemyTeam.FlagPool.TeamName.text;
        Object.FindObjectOfType<TeamSelectPanelGUI>().OnPlayButton();
        Frames(5);

        Assert.Equal("Test", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(shown, (string)TeamCatalog.EnemyTeam.Name);
    }

    [Fact]
    public void PopUpReopenedWhileTheLastOneFadesOutKeepsItsBlurUntilItsOwnClose()
    {
        Menu();
        TeamSelectPanelGUI panel = Object.FindObjectOfType<TeamSelectPanelGUI>();
        UIBlur blur = RalroRoSingleton<PopUpGUI>.Instance.blur;
        panel.OnRestartButton();
        // The first pop-up opens, then its No starts a fade-out that is still running when the
        // next one opens.
        Frames(30);
        RalroRoSingleton<PopUpGUI>.Instance.OnNoButton();
        Frames(20);

        panel.OnRestartButton();
        Frames(60);
        // The reopened pop-up keeps the blur background after the old fade would have ended.
        Assert.True(blur.BackGround.gameObject.activeSelf);

        RalroRoSingleton<PopUpGUI>.Instance.OnNoButton();
        Frames(60);
        Assert.Equal("Menu_New", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // Closing the second pop-up turns the blur off and stays in the menu.
        Assert.False(blur.BackGround.gameObject.activeSelf);
    }

    [Fact]
    public void UpgradePaysTheLevelsPriceAndWithTooFewCoinsAsksForMore()
    {
        Menu();
        // The price of reaction level 1, the level the purchase reaches.
        int price = (int)StrikerSettings.Instance.PlayerReactionModifiers[1].Price;
        int coins = StrikerData.Instance.Coins;

        // The first press opens the panel.
        GamePlayer.Command("call TeamUpgradeGUI.OnUpgrade 0");
        GamePlayer.Command("call TeamUpgradeGUI.OnUpgrade 0");
        Assert.Equal((coins - price, 1), (StrikerData.Instance.Coins, StrikerData.Instance.ReactionSkillLevel));

        // With 10 coins the upgrade opens the Coins pop-up and leaves coins and level unchanged.
        StrikerData.Instance.Coins = 10;
        GamePlayer.Command("call TeamUpgradeGUI.OnUpgrade 0");
        Frames(30);
        Assert.True(PopUpGUI.IsVisible);
        Assert.Equal("Coins", RalroRoSingleton<PopUpGUI>.Instance.Title.text);
        Assert.Equal((10, 1), (StrikerData.Instance.Coins, StrikerData.Instance.ReactionSkillLevel));
    }

    /// <summary>A new start of the app: the rate helper's data is read again from its file.</summary>
    private static void RestartRateHelper()
    {
        StorageManager.ClearAll();
        typeof(RateHelper).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    [Fact]
    public void RatePromptAsksOnTheSixthMenuStartAgainAfterLaterAndNeverAfterRating()
    {
        RestartRateHelper();
        Menu();
        int asked = 0;
        // Counts the native dialog Show calls logged by the rate prompt.
        Application.logMessageReceived += (message, stack, type) => asked += message.Contains("NativeDialog CallStatic Show(") ? 1 : 0;
        System.Action<int> starts = count =>
        {
            for (int i = 0; i < count; i++)
            {
                UnityEngine.SceneManagement.SceneManager.LoadScene("Menu_New");
                Frames(5);
            }
        };

        // Menu was the first start, so the five loads reach the sixth start, where the prompt
        // shows.
        starts(5);
        Assert.Equal(1, asked);
        // Button 1 puts the prompt off; five more starts ask nothing and the sixth asks again.
        GamePlayer.Command("message NativeDialogAndroidCallbackReceiver OnButtonPressed 1");
        starts(5);
        Assert.Equal(1, asked);
        starts(1);
        Assert.Equal(2, asked);

        System.IO.StringWriter console = new System.IO.StringWriter();
        System.IO.TextWriter output = System.Console.Out;
        // Console output is captured to see the store URL that button 0 opens.
        System.Console.SetOut(console);
        GamePlayer.Command("message NativeDialogAndroidCallbackReceiver OnButtonPressed 0");
        System.Console.SetOut(output);
        Assert.Contains("OpenURL market://details?id=com.RalroRo.SRT", console.ToString());
        // After button 0 rates, 12 more starts ask nothing.
        starts(12);
        Assert.Equal(2, asked);
    }

    [Fact]
    public void RatePromptCountsTheEventsOfEarlierStartsAndAfreshForANewBuild()
    {
        RestartRateHelper();
        for (int i = 0; i < 3; i++)
        {
            // Three events are recorded before a restart, which must read them back from the saved
            // file.
            RateHelper.IncreaseEvent();
        }
        RestartRateHelper();
        RateHelper.Init();
        Assert.Equal(3, RateHelper.Instance.CurrentEventCount);

        // With RatedVersion saved as "0", one more event after restarts reads back 1, not 4.
        RateHelper.Instance.RatedVersion = "0";
        RateHelper.Save();
        RestartRateHelper();
        RateHelper.Init();
        RateHelper.IncreaseEvent();
        RestartRateHelper();
        RateHelper.Init();
        Assert.Equal(1, RateHelper.Instance.CurrentEventCount);
    }
}
