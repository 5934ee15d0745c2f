/*
 * Drives the match scene through the player. StartMatch boots to the menu, can set up a quick
 * tournament already in its knock-out stage, loads the Test scene and runs 140 frames until
 * AttackModeController is the current controller. Tests then feed input by GamePlayer.Swipe or by
 * raw Input mouse state, spawn enemies, coins and nails at the ball, or set GameControl fields
 * directly. After stepping frames they check lanes, modifiers, attack and defence modes, rewards,
 * time scale and game-over results. Header reads the action chooser's header text, which names the
 * chooser that opened.
 */
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issues 20, 25, 26, 29 and 34: the match scene: the ball's lanes, the contacts and their rewards, the jump, the shot and
/// the dive, the choosers, the countdown, the achievements, the knock-out rule at time up and the interstitials after a game
/// over.
/// </summary>
public class MatchTests : GameTest
{
    /// <summary>Boots to the menu, loads the match and runs the kick-off until the player attacks.</summary>
    private static void StartMatch(bool knockout = false)
    {
        Boot();
        Frames(10);
        if (knockout)
        {
            // The tournament is simulated up to its knock-out stage, and QuickTournament mode
            // makes the match use it.
            StrikerData.Instance.QuickTournament = Tournament.CreateNew(StrikerData.Instance.PlayerTeamIndex, true);
            StrikerData.Instance.QuickTournament.SimulateToKnockout();
            MainMenuScrollableGUI.CurrentMode = PlayModes.QuickTournament;
        }
        GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(140);
        // Precondition for every test: kick-off is over and the player attacks.
        Assert.Same(AttackModeController.Instance, GameControl.CurrentController);
    }

    private static string Header => BaseGUI<ActionSelectorGUI>.Instance.HeaderText.text;

    [Fact]
    public void LaneSwipeMovesTheBallToTheNextLane()
    {
        StartMatch();

        GamePlayer.Swipe(150f, 0f);
        Frames(20);

        Assert.Equal(2, Ball.Instance.ActiveLane);
        // Allows a tolerance of 0.11 around z = 1.4.
        Assert.InRange(Ball.Instance.transform.position.z, 1.4f - 0.11f, 1.4f + 0.11f);
    }

    [Fact]
    public void SecondLaneMoveBeforeTheFirstEndsKeepsTheOldLaneUntilItsOwnEnd()
    {
        StartMatch();
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        // Each swipe is built by hand over three frames (press, move by dx, release), so the
        // second starts before the first lane change ends.
        foreach (float dx in new[] { 150f, -150f })
        {
            Input.mousePosition = centre;
            Input.SetMouseButton(0, true);
            Frames(1);
            Input.mousePosition = centre + new Vector3(dx, 0f, 0f);
            Frames(1);
            Input.SetMouseButton(0, false);
            Frames(1);
        }

        // The first move's 12 frames are over; the second one's are not.
        Frames(9);
        // 9 frames after the second swipe the ball is still in lane 2; only 10 frames later does
        // it reach lane 1.
        Assert.Equal(2, Ball.Instance.ActiveLane);
        Frames(10);
        Assert.Equal(1, Ball.Instance.ActiveLane);
    }

    [Fact]
    public void SecondNailKeepsTheBallNailedForItsOwnDuration()
    {
        StartMatch();
        // Spawned at the ball, so contact happens on the next frame.
        Nail.Spawn(Ball.Instance.transform.position);
        Frames(1);
        Assert.Equal(StrikerSettings.Instance.NailModifier, Ball.Instance.LaneChangeModifier);
        Frames(120);
        // The second nail lands 121 frames after the first; the modifier must last for the second
        // nail's own time.
        Nail.Spawn(Ball.Instance.transform.position);
        Frames(1);

        Frames(90);
        Assert.Equal(StrikerSettings.Instance.NailModifier, Ball.Instance.LaneChangeModifier);
        Frames(100);
        // After the second nail's time the lane change modifier is back to 1.
        Assert.Equal(1f, Ball.Instance.LaneChangeModifier);
    }

    [Fact]
    public void CoinPickupAddsToTheScore()
    {
        StartMatch();
        int points = GameControl.CurrentGameStat.Points;

        // Spawned at the ball, so one frame picks it up and deactivates it.
        Coin coin = Coin.Spawn(Ball.Instance.transform.position);
        Frames(1);

        Assert.Equal(points + StrikerSettings.Instance.CoinPickupReward, GameControl.CurrentGameStat.Points);
        Assert.False(coin.gameObject.activeSelf);
    }

    [Fact]
    public void UpSwipeJumpsTheBallOverTheEnemyAhead()
    {
        StartMatch();
        Vector3 start = Ball.Instance.transform.position;
        // The enemy is placed 3 units along −x from the ball, in the ball's lane.
        Enemy.Spawn(0, start + new Vector3(-3f, 0f, 0f), Ball.Instance.ActiveLane);

        GamePlayer.Swipe(0f, 150f);
        // The jump begins inside Swipe, before any frame is stepped.
        Assert.True(Human.Instance.IsJumping);
        Assert.True(Ball.Instance.transform.position.y > start.y);
        Frames(60);

        Assert.False(Human.Instance.IsJumping);
        // No chooser opened: time runs at normal speed and the header is not the dribble
        // chooser's.
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual("Dribble", Header);
    }

    [Fact]
    public void ShotTakenDuringAJumpLeavesTheNextAttackWithTheBallOnTheGround()
    {
        StartMatch();
        float ground = Ball.Instance.transform.position.y;
        // The meter is set so that the loop below reaches Shooting while the jump still lasts, as
        // the assert after it requires.
        GameControl.Meter = 5.2f;
        GamePlayer.Swipe(0f, 150f);
        for (int i = 0; i < 60 && AttackModeController.CurrentMode != AttackingGameModeEnum.Shooting; i++)
        {
            Frames(1);
        }
        Assert.True(Human.Instance.IsJumping);

        GamePlayer.Swipe(150f, 150f);
        // Runs until the shot ends the attack, then until the next attack begins; 20000 only caps
        // the loops.
        for (int i = 0; i < 20000 && GameControl.CurrentController == AttackModeController.Instance; i++)
        {
            Frames(1);
        }
        for (int i = 0; i < 20000 && GameControl.CurrentController != AttackModeController.Instance; i++)
        {
            Frames(1);
        }
        Frames(30);

        Assert.False(Human.Instance.IsJumping);
        // The new attack must put the ball exactly at the height measured before the jump.
        Assert.Equal(ground, Ball.Instance.transform.position.y);
    }

    [Fact]
    public void PressHeldFromBeforeTheShotWindowIsNoShotButANewSwipeIs()
    {
        StartMatch();
        GameControl.Meter = 4.6f;
        Input.mousePosition = new Vector3(Screen.width / 2f, 400f, 0f);
        // The press starts before the shot window and is held into it.
        Input.SetMouseButton(0, true);
        for (int i = 0; i < 60 && AttackModeController.CurrentMode != AttackingGameModeEnum.Shooting; i++)
        {
            Frames(1);
        }
        Input.SetMouseButton(0, false);
        Frames(2);
        // Releasing a press begun before Shooting is not taken as a shot.
        Assert.Equal(AttackingGameModeEnum.Shooting, AttackModeController.CurrentMode);

        GamePlayer.Swipe(150f, 150f);
        // A fresh swipe shoots at once, inside Swipe.
        Assert.Equal(AttackingGameModeEnum.BallShooted, AttackModeController.CurrentMode);
    }

    [Fact]
    public void PressHeldFromBeforeTheDefenceIsNoDiveButANewSwipeIs()
    {
        StartMatch();
        Input.mousePosition = new Vector3(Screen.width / 2f, 400f, 0f);
        Input.SetMouseButton(0, true);
        // Control passes to the defence while the press from the attack is still held.
        GameControl.LooseControl();
        for (int i = 0; i < 2000 && DefendModeController.CurrentMode != DefendingGameModeEnum.Defending; i++)
        {
            Frames(1);
        }
        Frames(2);
        Assert.Equal(DefendingGameModeEnum.Defending, DefendModeController.CurrentMode);

        Input.SetMouseButton(0, false);
        Frames(1);
        GamePlayer.Swipe(0f, -150f);
        // The fresh downward swipe dives, setting the defend mode back to None at once.
        Assert.Equal(DefendingGameModeEnum.None, DefendModeController.CurrentMode);
    }

    [Fact]
    public void CountdownStartedByTheLastOnesCallbackRunsToItsOwnCallback()
    {
        StartMatch();
        bool second = false;
        // The second countdown is started from inside the first one's callback.
        InGameGUI.Instance.StartCountDown(0.1f, true, () => InGameGUI.Instance.StartCountDown(0.1f, true, () => second = true));

        Frames(10);
        // Still showing 10 frames in, because the second countdown has begun.
        Assert.True(InGameGUI.Instance.Clocks.activeSelf);
        Frames(10);
        Assert.True(second);
    }

    [Fact]
    public void MatchStartedAfterOneLeftMidSprintRunsItsKickOffAtTheDefaultSpeed()
    {
        StartMatch();
        Input.mousePosition = new Vector3(Screen.width / 2f, 400f, 0f);
        // Holding the press for 20 frames puts GameControl into sprint.
        Input.SetMouseButton(0, true);
        Frames(20);
        Assert.Equal(StrikerSettings.Instance.SprintModifier, GameControl.Sprint);

        GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(2);

        // The new kick-off speed is the default times GameSpeed, with no sprint carried over.
        Assert.Equal(GameControl.DefaultStaticMovementSpeed * GameControl.GameSpeed, GameControl.CurrentStaticMovementSpeed);
    }

    [Fact]
    public void EnemyContactOpensTheChooserAndAPaidChoiceTakesItsPrice()
    {
        StartMatch();
        int coins = StrikerData.Instance.Coins;

        // Spawned on the ball in lane 1, so contact next frame opens the dribble chooser and stops
        // time.
        Enemy.Spawn(0, Ball.Instance.transform.position, 1);
        Frames(1);

        Assert.Equal("Dribble", Header);
        Assert.Equal(0f, Time.timeScale);
        GamePlayer.Command("call ActionSelectorGUI.OnMiddleButton");
        // The middle button costs the price of ActionEntries[1].
        Assert.Equal(coins - StrikerSettings.Instance.ActionEntries[1].Price.Amount, StrikerData.Instance.Coins);
    }

    [Fact]
    public void SaveLeadsToTheGoalKickChooser()
    {
        StartMatch();
        GameControl.LooseControl();

        // After LooseControl, a defended shot is treated as a save by the player's keeper.
        GameControl.OnShootDefended(true);
        Frames(70);

        Assert.Equal("Kick or time?", Header);
        ActionSelectorGUI chooser = BaseGUI<ActionSelectorGUI>.Instance;
        // The price texts and the right button's label of the goal kick chooser.
        Assert.Equal(new[] { "50", "20", "ATTACK" }, new[] { chooser.LeftActionPrice.text, chooser.MiddleActionPrice.text, chooser.RightActionChance.text });
        GamePlayer.Command("call ActionSelectorGUI.OnRightButton");
        Assert.Same(AttackModeController.Instance, GameControl.CurrentController);
    }

    [Fact]
    public void WinReportsItsAchievementWithItsCoins()
    {
        StartMatch();
        // After login, achievements land in Social.ReportedProgress.
        GameCenterProxy.Login();
        GameControl.CurrentGameStat.PlayerGoals = 1;
        // Expected coins are the stored coins plus the match points; the win then adds 100 more.
        int coins = StrikerData.Instance.Coins + GameControl.CurrentGameStat.Points;

        GameControl.Instance.GameOver();

        Assert.Equal(100.0, Social.ReportedProgress["win"]);
        Assert.Equal(coins + 100, StrikerData.Instance.Coins);
    }

    [Fact]
    public void KnockoutMatchLedAtTimeUpEndsAtTheSaveWithoutTheChooser()
    {
        StartMatch(true);
        GameControl.CurrentGameStat.PlayerGoals = 1;
        // A negative TimeLeft means time is up, which the overtime text shows at once.
        GameControl.TimeLeft = -1f;
        Assert.Equal("Golden goal", RalroRoSingleton<InGameGUI>.Instance.OvertimeText.text);

        GameControl.OnShootDefended(true);
        Frames(70);

        Assert.True(GameControl.IsGameOver);
        // The match ends at the save with normal time, so no chooser paused the game.
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void AGameOverThatShowedNoInterstitialIsFollowedByOneThatDoes()
    {
        StartMatch();
        int shown = 0;
        // Counts the log lines that announce a shown interstitial.
        Application.logMessageReceived += (message, stack, type) => shown += message.StartsWith("[AdTapsy] interstitial shown") ? 1 : 0;
        System.Func<bool> gameOverShowsOne = () =>
        {
            int before = shown;
            GamePlayer.Command("call SceneManager.LoadScene Test");
            Frames(10);
            // A draw opens the game-over screen at once (GameControl.cs:489-493).
            GameControl.Instance.GameOver();
            return shown > before;
        };

        int games = 0;
        // Plays games until one shows no interstitial, with a cap of 30; the next game over must
        // show one.
        while (gameOverShowsOne())
        {
            Assert.True(++games < 30);
        }
        Assert.True(gameOverShowsOne());
    }
}
