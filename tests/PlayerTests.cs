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
        SceneManager.sceneLoaded += (scene, mode) => loaded.Add(scene.name);
        GamePlayer.Frames(10);
        Assert.Equal(new[] { "1derlogo", "Menu_New" }, loaded);
        Assert.Single(Object.FindObjectsOfType<Managers.ApplicationStateManager>());
    }
}
