/*
 * Checks the player's start-up. Boot leaves the game in the Startup scene with exactly one action
 * manager and one input checker. Ten more frames load the logo scene and then the menu scene. A
 * second test turns the menu's scroller to the team-select page with the play button.
 */
using System.Collections.Generic;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void BootRunsTheInitialisersOnceAndReachesTheSceneAfterStartup()
    {
        Boot();
        Assert.Equal("Startup", SceneManager.GetActiveScene().name);
        Assert.Single(Object.FindObjectsOfType<ActionManagment.ActionManager>());
        Assert.Single(Object.FindObjectsOfType<AndroidInputChecker>());

        List<string> loaded = new List<string>();
        // The handler is attached after Boot, so only the scenes loaded during the following
        // frames are recorded, and their order is checked.
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        GamePlayer.Frames(10);
        Assert.Equal(new[] { "1derlogo", "Menu_New" }, loaded);
        Assert.Single(Object.FindObjectsOfType<Managers.ApplicationStateManager>());
    }

    [Fact]
    public void PlayButtonOfTheMenuTurnsToTheTeamSelectPageAndShowsIt()
    {
        Boot();
        GamePlayer.Frames(20);
        UnityEngine.UI.StrikerScrollRect scroller = Object.FindObjectOfType<UnityEngine.UI.StrikerScrollRect>();
        Assert.Equal(2, scroller.SelectedIndex);

        GamePlayer.Command("call MainMenuGUI.OnPlayButton");

        Assert.Equal((1, 1), (scroller.SelectedQuickMenu, scroller.SelectedIndex));
        Assert.Equal("Select your team", Object.FindObjectOfType<TeamSelectPanelGUI>().TitleText.text);
    }
}
