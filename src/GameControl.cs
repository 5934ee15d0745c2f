#region

using System;
using System.Collections;
using System.Collections.Generic;
using Google.FlatBuffers;
using UnityEngine;
using Random = UnityEngine.Random;

#endregion

/// <summary>
/// Controls game
/// </summary>
public class GameControl : BaseSingleton<GameControl> {
    public const float SpeedToMeterMultiplier = 0.64f;

    /// <summary>
    /// Constant for game speed
    /// </summary>
    public const float GameSpeed = 3f;

    /// <summary>
    /// Default sprint (multiplier)
    /// </summary>
    public const float DefaultSprint = 1f;

    /// <summary>
    /// OnUpdate Control Token
    /// </summary>
    public ActionManagment.JobCancellationToken OnUpdateToken;
    public static GameStat CurrentGameStat;

    #region Private variables

    /// <summary>
    /// Delayed loose time
    /// </summary>
    const float DelayedLooseDelay = 1f;

    /// <summary>
    /// Is game over?
    /// </summary>
    public static bool IsGameOver;

    /// <summary>
    /// Should game be over
    /// Ends after attack or defend finished
    /// </summary>
    public static bool GameShouldBeOver;

    /// <summary>
    /// Does it in red zone
    /// Used to notify user
    /// </summary>
    public static bool IsRedZone;

    /// <summary>
    /// Current sprint (multiplier)
    /// </summary>
    public static float Sprint;

    /// <summary>
    /// Default speed of the static movement
    /// </summary>
    public static float DefaultStaticMovementSpeed;

    /// <summary>
    /// Default duration
    /// </summary>
    public static float DefaultDuration;

    /// <summary>
    /// Default size of the ball changing time
    /// </summary>
    public static float DefaultBallLaneChangeSpeed;

    /// <summary>
    /// Default rotation speed of the ball
    /// </summary>
    public static float DefaultBallRotationSpeed;

    /// <summary>
    /// Is game started?
    /// Prevents updating before the delayed start and countdown time
    /// </summary>
    public static bool IsGameStarted;

    /// <summary>
    /// Can meter be decrease
    /// </summary>
    public static bool CanMeterDecrease;

    /// <summary>
    /// Time left float variable
    /// </summary>
    public static float s_TimeLeft;

    /// <summary>
    /// Meter float variable
    /// </summary>
    public static float s_Meter;

    public static TeamClassParameters GameParams;
    static Tournament CurrentTournament;
    #endregion

    /// <summary>
    /// Active mode controller
    /// </summary>
    public static IModeController CurrentController;

    static BaseBehaviourPoolable currentObstacle;
    /// <summary>
    /// Delayed loose control token
    /// </summary>
    static ActionManagment.JobCancellationToken DelayedLooseControlToken;
    public static System.Action<object, float> OnUpdateAction = (o, deltaTime) => (( GameControl ) o).OnUpdate( deltaTime );
    /// <summary>
    /// Speeder multiplayer
    /// </summary>
    public static float SpeederSpeed = 0f;

    /// <summary>
    /// Current speed of the static movement
    /// </summary>
    private static float staticMovementSpeed = 0f;

    /// <summary>
    /// Current size of the ball changing time
    /// </summary>
    public static float CurrentBallLaneChangeSpeed = 20f;

    /// <summary>
    /// Current rotation speed of the ball
    /// </summary>
    public static float CurrentBallRotationSpeed = 6f;

    /// <summary>
    /// Invulnerable state
    /// </summary>
    internal static bool IsInvulnerable;

    public bool AlwaysDefend;
    public bool AlwaysMiss;
    /// <summary>
    /// OnUpdate method that triggered when update
    /// </summary>
    /// <param name="deltaTime">Delta time</param>
    void OnUpdate(float deltaTime) {
        // Recomputed every frame, so a change to Sprint or the defaults takes effect on the next
        // update without further calls.
        CurrentStaticMovementSpeed = DefaultStaticMovementSpeed * GameSpeed * Sprint;
        CurrentBallRotationSpeed = DefaultBallRotationSpeed * GameSpeed * Sprint;

        // The clock runs at 0.66 of real time: a DefaultGameTime of 90 lasts about 136 real
        // seconds.
        TimeLeft -= deltaTime * 0.66f;

        // The meter only drains while play is live; it stays put during kick-off animations, which
        // clear CanMeterDecrease.
        if (CanMeterDecrease)
            Meter -= deltaTime * 2f * Sprint;

        InGameGUI.Instance.RefreshGUI();
    }

    /// <summary>
    /// Trigger OnUpdate method with 2 api tools
    /// </summary>
    void StartOnUpdate() {
        // The returned token is what OnDisable and GameOver cancel; starting twice without
        // cancelling leaves the earlier token unreachable.
        OnUpdateToken = ActionManagment.ActionManager.OnUpdate( OnUpdateAction, this, false );
    }

    /// <summary>
    /// while component is being destroyed, Unity calls this function
    /// </summary>
    void OnDisable() {
        // GameOver calls this directly too, so it must stay idempotent: cancel the update job and
        // drop the active controller.
        OnUpdateToken.Cancel();
        CurrentController = null;
    }

    void Start() {
        IsGameStarted = false;
        ReloadLevel();
        Common.RefreshSoundSettings();
        AudioManagerGenerated.MainMenuMusic.Play();
        AudioManagerGenerated.Fans.Play();
    }

    void ReloadLevel() {
        SetDefaultValues();
    }

    /// <summary>
    /// Current speed of the static movement
    /// </summary>
    public static float CurrentStaticMovementSpeed {
        get {
            return staticMovementSpeed;
        }
        set {
            staticMovementSpeed = value;
        }
    }

    /// <summary>
    /// Time left
    /// </summary>
    public static float TimeLeft {
        get {
            return s_TimeLeft;
        }
        set {
            s_TimeLeft = value;

            // Time is clamped at zero, and the overtime notice is shown only on the first
            // crossing; GameShouldBeOver guards against repeats.
            if ( value < 0 ) {
                s_TimeLeft = 0;

                if ( !GameShouldBeOver ) {
                    GameShouldBeOver = true;
                    InGameGUI.Instance.ShowOvertime( IsKnockout );
                }
            }
        }
    }

    public static bool IsTournamentMode { get { return CurrentTournament!=null; } }
    static bool IsKnockout { get { return IsTournamentMode && CurrentTournament.IsKnockout; } }

    static bool NeedOverTime{
        get {
            // Overtime applies only to knockout tournament matches that are level; a draw
            // elsewhere ends the match.
            return IsKnockout && CurrentGameStat.EnemyGoals==CurrentGameStat.PlayerGoals;
        }
    }

    /// <summary>
    /// Is time danger
    /// </summary>
    public static bool IsTimeDanger {
        // True under 10 seconds left, including the clamped zero.
        get { return 10 > TimeLeft; }
    }

    /// <summary>
    /// Meter
    /// </summary>
    public static float Meter {
        get {
            return s_Meter;
        }
        set {
            s_Meter = value;
        }
    }

    /// <summary>
    /// Sets default values
    /// </summary>
    void SetDefaultValues() {
        // The play mode picks the tournament; any other mode clears it, which turns off knockout
        // and score reporting.
        if ( MainMenuScrollableGUI.CurrentMode==PlayModes.Tournament ) {
            CurrentTournament = StrikerData.Instance.Tournament;
        }else if ( MainMenuScrollableGUI.CurrentMode == PlayModes.QuickTournament ) {
            CurrentTournament = StrikerData.Instance.QuickTournament;
        } else {
            CurrentTournament = null;
        }
        // All per-match statics are reset here because they outlive the scene; a skipped reset
        // would carry state into the next match.
        CurrentGameStat = new GameStat();
        GameParams = StrikerData.GameParametersBasedOnSelection;
        IsGameOver = false;
        GameShouldBeOver = false;
        IsRedZone = false;
        IsInvulnerable = false;
        Sprint = DefaultSprint;

        // default values of the speeds
        DefaultStaticMovementSpeed = CurrentStaticMovementSpeed = 5f;
        // The current values start out equal to the defaults; OnUpdate later scales the movement
        // and rotation speeds by GameSpeed and Sprint.
        DefaultBallLaneChangeSpeed = CurrentBallLaneChangeSpeed = 3f;
        DefaultBallRotationSpeed = CurrentBallRotationSpeed = 6f;

        // get time left, it can differ level to level
        TimeLeft = StrikerSettings.Instance.DefaultGameTime;
        SetStartMeter();
        InGameGUI.Instance.RefreshGUI();
        // The update loop starts before the kick-off animation, so the clock already runs while
        // the meter is frozen.
        StartGame();
        InitializePlayerKickOff();
    }

    /// <summary>
    /// Initializes player kick off
    /// </summary>
    public void InitializePlayerKickOff() {
        // The meter stays frozen until the kick-off animation completes; the callback then resumes
        // draining and hands control to attack.
        CanMeterDecrease = false;
        KickOffAnimator.Instance.StartKickOffAnimation( true, delegate {
            CanMeterDecrease = true;
            ActivateController( AttackModeController.Instance );
        });
    }

    /// <summary>
    /// Initializes enemy kick off
    /// </summary>
    public void InitializeEnemyKickOff() {
        SetStartMeter();
        CanMeterDecrease = false;
        KickOffAnimator.Instance.StartKickOffAnimation( false, delegate {
            CanMeterDecrease = true;
            ActivateController( DefendModeController.Instance );
        } );
    }

    #region Control

    /// <summary>
    /// Activates the controller.
    /// </summary>
    /// <param name="controller">The controller.</param>
    public static void ActivateController( IModeController controller ) {
        // Each controller switch is a point where the match can end: once time is up, play stops
        // unless a knockout match is level.
        if (  GameShouldBeOver && !NeedOverTime)
            Instance.GameOver();
        else {
            // The outgoing controller is deactivated before the new one activates, so only one is
            // active at a time.
            if ( CurrentController != null )
                CurrentController.OnDeactivateController();
            CurrentController = controller;
            CurrentController.OnActivateController();
        }
    }

    #endregion //control end

    /// <summary>
    /// Starts the game.
    /// </summary>
    public void StartGame() {
        IsGameStarted = true;
        StartOnUpdate();
    }

    /// <summary>
    /// Called when an enemy is collided.
    /// </summary>
    public void OnCollidedWithAnEnemy(BaseBehaviourPoolable obstacle) {
        currentObstacle = obstacle;
        List<ActionEntry> actionEntries = StrikerSettings.Instance.ActionEntries;
        // Entries 0 and 1 are the paid tricks and entry 2 is the fallback; the chooser only
        // appears if at least one is affordable.
        if ( actionEntries[0].HasEnoughCurrency || actionEntries[1].HasEnoughCurrency ) {
            ActionSelectorGUI.Instance.InitializePanel(LanguageManager.Get("dribble"), actionEntries[0], actionEntries[1], actionEntries[2] );
        } else
            InvokeIngameAction( actionEntries[2] );
    }

    static void RemoveObstacle() {
        if (currentObstacle!=null) {
            // Cleared after despawning so a second trick outcome cannot despawn the same pooled
            // object twice.
            currentObstacle.Despawn( false );
            currentObstacle = null;
        }
    }

    /// <summary>
    /// Called when control is loosing.
    /// </summary>
    public static void LooseControl() {
        SetStartMeter();
        CanMeterDecrease = true;
        ActivateController( DefendModeController.Instance );
        // The ball is moved to layer 0 when possession is lost.
        Ball.Instance.cachedGameObject.layer = 0;
    }

    /// <summary>
    /// Sets the invulnerable.
    /// </summary>
    public void SetInvulnerable() {
        IsInvulnerable = true;
        Ball.Instance.SetInvulnerable();
    }

    /// <summary>
    /// Sets the vulnerable.
    /// </summary>
    public void SetVulnerable() {
        IsInvulnerable = false;
    }

    /// <summary>
    /// Item has been took and awards user with coins
    /// </summary>
    public static void OnCoinReward( int coinPoint, float delay = 0 ) {
        CurrentGameStat.Points += coinPoint;
        InGameGUI.Instance.PopScore();

        // Only rewards above 10 points get a floating label; smaller ones only pop the score.
        if ( coinPoint > 10 )
            FloatingText.SpawnWhite( coinPoint, delay );
    }

    /// <summary>
    /// Adds extra time, or rewards coins when the game should be over
    /// </summary>
    /// <param name="extraTime">time</param>
    public void OnExtraTime( float extraTime ) {
        // After time has run out, extra time is converted to points at one per second instead of
        // extending the clock.
        if ( GameShouldBeOver ) {
            OnCoinReward( (int) extraTime );
        }else {
            TimeLeft += extraTime;
            FloatingText.SpawnYellow( "+" + extraTime + " s" );
        }
    }

    /// <summary>
    /// Called when [game over].
    /// </summary>
    public void GameOver() {
        // Stopping updates first freezes the clock and meter before the stats are finalized.
        OnDisable();
        ObjectSpawner.Instance.Stop();
        CurrentGameStat.Finish();
        IsGameOver = true;
        CurrentStaticMovementSpeed = 0f;
        CurrentBallRotationSpeed = 0f;
        AudioManagerGenerated.GameOver.Play();
        ShowGameOverWarning();

        // The tournament gets the raw score before the win, loss and draw stats below are
        // reported.
        if ( IsTournamentMode ) {
            CurrentTournament.ReportScore(CurrentGameStat.PlayerGoals,CurrentGameStat.EnemyGoals );
        }

        if (CurrentGameStat.PlayerGoals>CurrentGameStat.EnemyGoals ) {
            SRTLeaderboard.ReportWin( StrikerData.Instance.PlayerTeamIndex );
            SRTLeaderboard.ReportLose( StrikerData.Instance.EnemyTeamIndex );

            Achievements.Consume( AchievementCategoryType.Play_Win, 1 );
        }else if (CurrentGameStat.PlayerGoals<CurrentGameStat.EnemyGoals ) {
            SRTLeaderboard.ReportWin( StrikerData.Instance.EnemyTeamIndex );
            SRTLeaderboard.ReportLose( StrikerData.Instance.PlayerTeamIndex );
        }else {
            SRTLeaderboard.ReportDraw( StrikerData.Instance.PlayerTeamIndex );
            SRTLeaderboard.ReportDraw( StrikerData.Instance.EnemyTeamIndex );
        }

        // The bounds check skips team statistics when the player's team index has no entry yet.
        if ( StrikerData.Instance.TeamStats.Count > StrikerData.Instance.PlayerTeamIndex ) {
            TeamStat stat = StrikerData.Instance.TeamStats[StrikerData.Instance.PlayerTeamIndex];
            stat.Played += 1;
            if (CurrentGameStat.PlayerGoals>CurrentGameStat.EnemyGoals ) {
                stat.Wins += 1;
                // A trophy counts only for a win that leaves the tournament finished.
                if ( IsTournamentMode && CurrentTournament.IsFinished ) {
                    stat.TrophiesWon += 1;
                    Achievements.Consume( AchievementCategoryType.Collect_Trophy, 1 );
                }
            }
            stat.Goals += CurrentGameStat.PlayerGoals;
        }

        // The submitted value is the count of the Stats collection.
        GameCenterProxy.ReportScore(StrikerData.Instance.Stats.Count,ScriptableObjectBase<GameCenterProxySettings>.Instance.LeaderboardEntries[0].PlatformDependentID  );
    }

    void ShowGameOverWarning() {
        // A decided match plays the win animation; a draw opens the game-over screen directly.
        if ( CurrentGameStat.PlayerGoals != CurrentGameStat.EnemyGoals ) {
            KickOffAnimator.Instance.ShowWinAnim();
        }else
            BaseGUI<GameOverGUI>.Show();
    }

    #region Key Presses

    /// <summary>
    /// Enables nail on the ball
    /// </summary>
    public void OnNail() {
        Ball.Instance.EnableNail();
    }

    /// <summary>
    /// Move ball right in lane
    /// </summary>
    public static void MoveRight() {
        Ball.Instance.MoveRight();
    }

    /// <summary>
    /// Move ball left in lane
    /// </summary>
    public static void MoveLeft() {
        Ball.Instance.MoveLeft();
    }

    /// <summary>
    /// Forces go to middle position
    /// </summary>
    public static void ForceMiddlePosition() {
        Ball.Instance.ForceMiddle();
    }

    /// <summary>
    /// Makes the human jump
    /// </summary>
    public static void Jump() {
        Human.Instance.Jump();
    }

    public static void Kick() {
    }

    #endregion

    /// <summary>
    /// Player Team got a goal
    /// </summary>
    public static void OnGoal() {
        CurrentGameStat.PlayerGoals++;

        InGameGUI.Instance.SetPlayerTeamScore( CurrentGameStat.PlayerGoals );
        FloatingText.SpawnPlayerGoal( CurrentGameStat.PlayerGoals, CurrentGameStat.EnemyGoals );
        OnCoinReward( StrikerSettings.Instance.ScoreReward, 0.3f );
        // The 1-second wait lets the goal effects play before the match-end check and the next
        // kick-off.
        Instance.StartCoroutine(WaitBeforeKickOff(false));
    }

    /// <summary>
    /// Enemy Team got a goal
    /// </summary>
    public static void OnEnemyGoal() {
        CurrentGameStat.EnemyGoals++;
        InGameGUI.Instance.SetEnemyTeamScore( CurrentGameStat.EnemyGoals );
        FloatingText.SpawnEnemyGoal( CurrentGameStat.PlayerGoals, CurrentGameStat.EnemyGoals );
        Instance.StartCoroutine(WaitBeforeKickOff(true));
    }

    static IEnumerator WaitBeforeKickOff(bool isPlayerTeamNext) {
        yield return new WaitForSeconds(1);
        SetStartMeter();
        // Past time, the match ends unless it is a level knockout game and overtime continues.
        if (GameShouldBeOver && (!IsKnockout || !NeedOverTime)) {
            Instance.GameOver();
            yield break;
        } 
        // The team that conceded kicks off next.
        if (isPlayerTeamNext)
            KickOffAnimator.Instance.StartGoalAnimation(false, Instance.InitializePlayerKickOff);
        else
            KickOffAnimator.Instance.StartGoalAnimation(true, Instance.InitializeEnemyKickOff);
    }

    /// <summary>
    /// When no goal then calls method
    /// </summary>
    /// <param name="isPlayerDefending">if player defends true else false</param>
    public static void OnShootDefended( bool isPlayerDefending ) {
        // A true value means the player's keeper saved the shot; false means the player's shot
        // missed.
        FloatingText.SpawnWhite( isPlayerDefending ? "SAVED" : "MISSED" );

        if ( isPlayerDefending ) {
            OnCoinReward( StrikerSettings.Instance.DefendReward,  0.3f );
            Instance.StartCoroutine(GoalKickEnumerator());
        }else
            Instance.StartCoroutine(EnemyGoalKickEnumerator());
    }

    static IEnumerator EnemyGoalKickEnumerator() {
        yield return new WaitForSeconds(1);
        SetStartMeter();
        CanMeterDecrease = true;
        ActivateController( DefendModeController.Instance );
    }

    static IEnumerator GoalKickEnumerator() {
        yield return new WaitForSeconds(1);
        SetStartMeter();
        List<ActionEntry> actions = StrikerSettings.Instance.ActionEntries;
        // Once time is up the match ends here unless a level knockout match goes on to overtime.
        if ( GameShouldBeOver && !NeedOverTime )
            Instance.GameOver();
        else if ( actions[3].HasEnoughCurrency || actions[4].HasEnoughCurrency )
            ActionSelectorGUI.Instance.InitializePanel(LanguageManager.Get("kick_or_time"), actions[3], actions[4], actions[5] );
        else
            InvokeIngameAction( actions[5] );
    }

    /// <summary>
    /// Sets to attack panel when Goal Kick is Completed
    /// </summary>
    static void GoalKickEnd() {
        CanMeterDecrease = true;
        ActivateController( AttackModeController.Instance );
    }

    /// <summary>
    /// Default value of the meter
    /// </summary>
    static void SetStartMeter() {
        SetStartMeter( StrikerSettings.Instance.DefaultStartPosition );
    }

    /// <summary>
    /// Sets the meter value
    /// </summary>
    /// <param name="startMeter">meter value</param>
    static void SetStartMeter( float startMeter ) {
        Meter = startMeter;
    }



    /// <summary>
    /// Invokes the ingame action.
    /// </summary>
    /// <param name="ingameActionEntry">The ingame action entry.</param>
    public static void InvokeIngameAction( ActionEntry ingameActionEntry ) {
        // Chance is read as a percentage from 0 to 100; Defense and SimpleGoalKick ignore it.
        int percentage = ingameActionEntry.Chance;

        switch ( ingameActionEntry.Type ) {
            case IngameActionEnum.SuperTrick:
                SuperTrick( percentage );
                break;

            case IngameActionEnum.SimpleTrick:
                SimpleTrick( percentage );
                break;

            case IngameActionEnum.Defense:
                Defense();
                break;

            case IngameActionEnum.SuperGoalKick:
                SuperGoalKick( percentage );
                break;

            case IngameActionEnum.Complaint:
                Complaint( percentage );
                break;


            case IngameActionEnum.SimpleGoalKick:
                SimpleGoalKick();
                break;
        }
    }

    /// <summary>
    /// Supers the trick.
    /// </summary>
    /// <param name="percentage">The percentage.</param>
    static void SuperTrick( int percentage ) {
        // Success clears the obstacle and play continues; failure loses the ball after a short
        // pause.
        if ( RandomExtension.Percentage( percentage ) ) {
            RemoveObstacle();
            NotifyActionToUser( true );
        } else {
            NotifyActionToUser( false );
            DelayedDefenseMode();
        }
    }

    /// <summary>
    /// Simples the trick.
    /// </summary>
    /// <param name="percentage">The percentage.</param>
    static void SimpleTrick( int percentage ) {
        if ( RandomExtension.Percentage( percentage ) ) {
            RemoveObstacle();
            NotifyActionToUser( true );
        } else {
            NotifyActionToUser( false );
            DelayedDefenseMode();
        }
    }

    static void DelayedDefenseMode() {
        // The game pauses for DelayedLooseDelay seconds so the failure message can be read before
        // defense begins.
        GameManager.Pause();
        DelayedLooseControlToken = ActionManagment.ActionManager.CancelableAction( Defense, DelayedLooseDelay, true );
    }

    /// <summary>
    /// Switches to defense mode.
    /// </summary>
    static void Defense() {
        // Resumes the pause set by DelayedDefenseMode before handing the ball to the opponent.
        GameManager.Resume( float.NegativeInfinity );
        InGameGUI.Instance.HideMiddleNotificationText();
        LooseControl();
    }

    /// <summary>
    /// Super GoalKick
    /// </summary>
    /// <param name="percentage">The percentage.</param>
    static void SuperGoalKick( int percentage ) {
        if ( RandomExtension.Percentage( percentage ) ) {
            // A successful super kick starts the meter between 16 and 20, since Random.Range with
            // ints excludes the upper bound.
            SetStartMeter( 20 - Random.Range( 0, 5 ) );
            NotifyActionToUser( true );
        } else {
            NotifyActionToUser( false );
        }
        GoalKickEnd();
    }

    /// <summary>
    /// Complaint GoalKick
    /// </summary>
    /// <param name="percentage">The percentage.</param>
    static void Complaint( int percentage ) {
        if ( RandomExtension.Percentage( percentage ) ) {
            // Integer Random.Range gives 5 to 14 extra seconds, or as many points once time is up.
            Instance.OnExtraTime( Random.Range( 5, 15 ) );
        } else {
            NotifyActionToUser( false );
        }
        GoalKickEnd();
    }

    /// <summary>
    /// Simple GoalKick
    /// </summary>
    static void SimpleGoalKick() {
        GoalKickEnd();
    }

    /// <summary>
    /// Notifies the action to user.
    /// </summary>
    /// <param name="text">The text.</param>
    public static void NotifyActionToUser( string text ) {
        FloatingText.SpawnWhite( text );
    }

    /// <summary>
    /// Notifies the action to user.
    /// </summary>
    public static void NotifyActionToUser( bool success ) {
        if (success)
            FloatingText.SpawnYellow( LanguageManagerGenerated.get_success );
        else
            FloatingText.SpawnRed(LanguageManagerGenerated.get_failed);
    }
}
