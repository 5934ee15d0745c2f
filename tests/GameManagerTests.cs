/*
 * Checks GameManager's time scale: named modifiers and BulletTime combine as a product, Pause and
 * Resume, and leaving a paused, slowed match for the menu must not carry the scale into the next
 * match. It also covers reloading the active scene and the loading scene pipeline. Tests set state
 * through GameManager or player commands and step frames of 1/60 s.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameManagerTests : GameTest
{
    [Fact]
    public void TimeScaleModifierAndBulletTimeOverlapAndRestoreNormalTime()
    {
        GameManager.AddTimeScaleModifier("Panel", 0.5f);
        GameManager.BulletTime(0.1f, 0.5f);
        Frames(40);
        // After 40 frames, about 0.67 s, the modifier 0.5 times the bullet time 0.1 gives 0.05.
        Assert.Equal(0.05f, Time.timeScale, 3);

        GameManager.RemoveTimeScaleModifier("Panel");
        // Removing the modifier changes the scale at once, with no frame stepped.
        Assert.Equal(0.1f, Time.timeScale, 3);
        GameManager.BulletTime(1f, 0.5f);
        Frames(15);
        // 15 frames in, the scale is only partway back toward 1.
        Assert.InRange(Time.timeScale, 0.2f, 0.8f);
        Frames(30);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsScaledTimeAndResumeRestartsIt()
    {
        GameManager.Pause();
        // Time.time is scaled time, so it must not move while paused.
        float paused = Time.time;
        Frames(30);
        Assert.Equal(paused, Time.time);

        GameManager.Resume();
        Frames(10);
        Assert.True(Time.time > paused);
    }

    [Fact]
    public void PauseThenMenuThenANewMatchRunsAtNormalSpeed()
    {
        Boot();
        Frames(10);
        Player.GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(60);
        // The slow scale is set first so the test can show that the new match clears it.
        GameManager.BulletTime(0.1f, 0f);
        Player.GamePlayer.Command("call InGameGUI.OnPauseButton");
        Assert.Equal(0f, Time.timeScale);

        Player.GamePlayer.Command("call PauseGUI.OnMenuButton");
        Frames(2);
        Player.GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(2);

        Assert.Equal("Test", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ReloadLevelWithoutLoadingReloadsTheActiveScene()
    {
        Boot();
        Frames(2);
        // A placed manager is expected to survive the reload, while an object made in the scene is
        // not.
        GameObject placed = GameObject.Find("ApplicationStateManager");
        GameObject sceneObject = new GameObject("SceneObject");
        string scene = SceneManager.GetActiveScene().name;

        GameManager.ReloadLevelWithoutLoading();
        Frames(1);

        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.True(sceneObject == null);
        Assert.True(placed != null);
    }

    [Fact]
    public void LoadingPipelinePassesThroughTheLoadingSceneToTheTargetAndFinishesOnce()
    {
        Boot();
        Frames(10);
        List<string> loaded = new List<string>();
        // The handler records scene names, so the order Loading then Test can be checked.
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        int finished = 0;
        GameManager.NextScene = "Test";

        // The callback counts its runs; it must run once.
        LoadingGUI.StartLoadingMethod(() => finished++, true);
        Frames(20);

        Assert.Equal(new[] { "Loading", "Test" }, loaded);
        Assert.Equal(1, finished);
    }
}
