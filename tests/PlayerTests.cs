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

        GamePlayer.Frames(3);
        Assert.Equal("1derlogo", SceneManager.GetActiveScene().name);
        Assert.Single(Object.FindObjectsOfType<Managers.ApplicationStateManager>());
    }
}
