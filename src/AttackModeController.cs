/*
 * Runs the attacking phase. The Attacking coroutine polls GameControl.Meter and moves CurrentMode
 * through Attacking, GettingReady, WaitingForBigGate and Shooting. Meanwhile Update sends mouse
 * input either to Running, for lane moves, jumps, kicks and sprint, or to Shooting, to aim the
 * shot on goal. A shot picks one of six targets, sets the goalkeeper's animation and sends the
 * ball through OnBallShoot. When the ball's lerp ends, Ball calls OnBallShootedEnd through
 * GameControl.CurrentController to play the save or the goal. Static fields carry state between
 * these steps, and the component stays disabled until OnActivateController.
 */
using UnityEngine;
using System.Collections;

public class AttackModeController : BaseGameModeController<AttackModeController>
{

    /// <summary>
    /// Pushes the ball after a goal. With ForceMode.VelocityChange the vector is added straight to
    /// the velocity, ignoring mass, so the ball moves 5 units per second along negative x.
    /// </summary>
    public UnityEngine.Vector3 ScoredForce = new UnityEngine.Vector3(-5f, 0f, 0f);
    /// <summary>
    /// Chosen by DefendedForce: this one when IsTop holds for the last swipe, DefendedDownForce
    /// otherwise.
    /// </summary>
    public UnityEngine.Vector3 DefendedUpForce = new UnityEngine.Vector3(20f, 10f, 0);
    public UnityEngine.Vector3 DefendedDownForce = new UnityEngine.Vector3(20f, 2f, 0);
    /// <summary>
    /// Compared with components of a normalized swipe. A component above 0.5 means the swipe lies
    /// within 60 degrees of that axis.
    /// </summary>
    private const float swipeNormalizedThreshold = 0.5f;
    /// <summary>
    /// Screen pixels. In Shooting, a release that moved less than 5 pixels on both axes is a tap,
    /// and a tap picks a random target.
    /// </summary>
    public const float minSwipeThreshold = 5f;

    private const float TopPosition = 2.3f;
    private const float BottomPosition = 0.4f;
    /// <summary>
    /// Seconds the ball takes to lerp from its position to the chosen target. It is passed to
    /// Ball.ShootTheBall.
    /// </summary>
    public const float BallDuration = 0.35f;
    private const float SideLaneZ = 2.5f;

    /// <summary>
    /// Kept so OnDeactivateController can stop the exact enumerator that StartCoroutine is running.
    /// </summary>
    private IEnumerator AttackingCoroutine;

    /// <summary>
    /// Each target has two offsets: the Defend one is used when the keeper saves, the Goal one when
    /// the shot scores. OnBallShoot adds x to the goalkeeper's x and uses y and z as they are.
    /// </summary>
    public UnityEngine.Vector3 BottomRightDefendPosition;
    public UnityEngine.Vector3 BottomRightGoalPosition;
    public UnityEngine.Vector3 BottomLeftDefendPosition;
    public UnityEngine.Vector3 BottomLeftGoalPosition;
    public UnityEngine.Vector3 DownDefendPosition;
    public UnityEngine.Vector3 DownGoalPosition;
    public UnityEngine.Vector3 UpDefendPosition;
    public UnityEngine.Vector3 UpGoalPosition;
    public UnityEngine.Vector3 TopRightDefendPosition;
    public UnityEngine.Vector3 TopRightGoalPosition;
    public UnityEngine.Vector3 TopLeftDefendPosition;
    public UnityEngine.Vector3 TopLeftGoalPosition;

    /// <summary>
    /// Pixel and second limits for Running. A hold that moved under 10 pixels and lasted over 0.1 s
    /// is a sprint. A drag past 50 pixels is a swipe.
    /// </summary>
    private static float sprintThreshold = 10f;
    private static float sprintTimeThreshold = 0.1f;
    private static float swipeThreshold = 50f;
    /// <summary>
    /// Cleared when the meter reaches 4.5, so no sprint happens during the approach to the shot.
    /// OnActivateController sets it again.
    /// </summary>
    private static bool sprintAllowed;

    /// <summary>
    /// Kept so OnDeactivateController can despawn them and null the fields.
    /// </summary>
    private static Enemy SlidingEnemy;
    public static Enemy GoalKeeperEnemy;

    public static AttackingGameModeEnum CurrentMode;

    /// <summary>
    /// Swipe state shared by Running and Shooting. swipeHandled is true once the current press has
    /// produced its action, or when no press is active.
    /// </summary>
    private static float startTime;
    private static UnityEngine.Vector3 startSwipePoint;
    private static float currentTime;
    private static UnityEngine.Vector3 currentSwipePoint;
    private static bool swipeHandled;
    private static UnityEngine.Vector2 swipeDirection;

    /// <summary>
    /// Set once per shot on release. It chooses the defend or goal offset in OnBallShoot and the
    /// save or goal outcome in OnBallShootedEnd.
    /// </summary>
    private static bool WillDefend;

    /// <summary>
    /// Animation ID of the post the shot goes to. It is stored whether or not the keeper saves, for
    /// the gate's goal animation and the ball's drag.
    /// </summary>
    private static int PostToDefend;

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        // Keeps Update from reading input until OnActivateController enables the component.
        enabled = false;
    }

    public override void OnActivateController()
    {
        base.OnActivateController();

        CurrentMode = AttackingGameModeEnum.Attacking;
        // The enumerator is stored in the same expression, so the field holds the running instance
        // that StopCoroutine needs.
        StartCoroutine(AttackingCoroutine = Attacking());
        sprintAllowed = true;
        GameControl.Sprint = 1f;
        enabled = true;
        Human.Instance.RestartMovement();
        PlaneMovement.Instance.RestartMovement();
        Ball.Instance.RestartMovement();
        ObjectSpawner.Instance.StartSpawning();

        MainCamera mainCamera = MainCamera.Instance;
        mainCamera.SetAttackView();
        mainCamera.enabled = true;
    }

    public override void OnDeactivateController()
    {
        base.OnDeactivateController();
        GameControl.Sprint = 1f;
        // Deactivating before any activation leaves the field null.
        if (AttackingCoroutine != null)
        {
            StopCoroutine(AttackingCoroutine);
        }
        enabled = false;
        if (LargeGate.Instance != null)
        {
            LargeGate.Instance.Despawn(false);
        }
        if (SlidingEnemy != null)
        {
            SlidingEnemy.Despawn(false);
            SlidingEnemy = null;
        }
        if (GoalKeeperEnemy != null)
        {
            GoalKeeperEnemy.Despawn(false);
            GoalKeeperEnemy = null;
        }
        PlaneMovement.Instance.Stop();
        ObjectSpawner.Instance.Stop();

        GlobalPool.DespawnAll();
    }

    /// <summary>
    /// Polls the meter once per frame and steps through the thresholds in order. At 14 spawning
    /// stops; at 10 the gate and keeper appear; at 4.5 sprint is locked and the ball is centred; at
    /// 4 the shot window opens; at 0 control is lost. Each wait loops only while the meter is above
    /// its threshold, so a meter already below it passes in the same frame.
    /// </summary>
    IEnumerator Attacking()
    {
        var spawner = ObjectSpawner.Instance;

        while (GameControl.Meter > 14f)
        {
            yield return null;
        }

        spawner.Stop();

        while (GameControl.Meter > 10f)
        {
            yield return null;
        }

        spawner.SpawnLargeGate();

        SpawnGoalKeeperEnemy();

        // Update still routes GettingReady to Running, so the player can steer until the meter
        // reaches 4.5.
        CurrentMode = AttackingGameModeEnum.GettingReady;

        while (GameControl.Meter > 4.5f)
        {
            yield return null;
        }

        sprintAllowed = false;
        GameControl.Sprint = 1f;

        // Moves the ball to lane 1 from either side lane. It does nothing in lane 1.
        Ball.Instance.ForceMiddle();

        CurrentMode = AttackingGameModeEnum.WaitingForBigGate;

        FloatingText.SpawnWhite("Get Ready to swipe", 0f);

        while (GameControl.Meter > 4f)
        {
            yield return null;
        }

        // Paired with BulletTime(1f, 0.5f) in EndBulletTime, which runs after a shot or from the
        // countdown callback.
        GameManager.BulletTime(0.1f, 0.5f);
        // A press held from before the shot window is no shot; only a press made in it is.
        swipeHandled = true;
        CurrentMode = AttackingGameModeEnum.Shooting;
        // When this callback runs, it ends the slow motion, sends a sliding enemy at the ball and
        // sets the mode to None. In that mode Update handles no input.
        InGameGUI.Instance.StartCountDown(GameControl.GameParams.ReactionTime, true, () =>
        {
            EndBulletTime();

            SpawnSlidingEnemy();
            CurrentMode = AttackingGameModeEnum.None;
        });

        while (GameControl.Meter > 0f)
        {
            yield return null;
        }
        GameControl.LooseControl();
    }

    private static void EndBulletTime()
    {
        GameManager.BulletTime(1f, 0.5f);
        InGameGUI.Instance.StopCountDown();
    }

    private static void SpawnSlidingEnemy()
    {
        SlidingEnemy = ObjectSpawner.Instance.SpawnOneEnemy();
        SlidingEnemy.SlideToBall();
    }

    private static void SpawnGoalKeeperEnemy()
    {
        GoalKeeperEnemy = ObjectSpawner.Instance.SpawnOneEnemy();
        GoalKeeperEnemy.DefendIdle();
        GoalKeeperEnemy.AddAdditionalPositionX(0f);
    }

    public void Update()
    {
        // WaitingForBigGate, BallShooted and None fall through both checks, so no input is read in
        // those modes.
        if (CurrentMode == AttackingGameModeEnum.Attacking || CurrentMode == AttackingGameModeEnum.GettingReady)
        {
            Running();
        }
        if (CurrentMode == AttackingGameModeEnum.Shooting)
        {
            Shooting();
        }
    }

    /// <summary>
    /// Tracks one press at a time. The press records the start time and point and arms
    /// swipeHandled; holding updates the current point; release disarms it and ends any sprint.
    /// While armed, a near-still long hold sets Sprint, and a long drag is read along its dominant
    /// axis as right, left, jump or kick. After that, swipeHandled blocks further actions until the
    /// next press.
    /// </summary>
    public static void Running()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startTime = Time.time;
            startSwipePoint = Input.mousePosition;

            swipeHandled = false;
        }

        if (Input.GetMouseButton(0))
        {
            currentTime = Time.time;
            currentSwipePoint = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // Zeroing currentTime makes startTime < currentTime false until a later press is held.
            currentTime = 0f;
            swipeHandled = true;
            GameControl.Sprint = 1f;
        }

        // On the press frame GetMouseButton also holds, so both times equal Time.time. Evaluation
        // therefore starts on the next held frame.
        if (!swipeHandled && startTime < currentTime && CurrentMode != AttackingGameModeEnum.None)
        {
            var travelVector = currentSwipePoint - startSwipePoint;
            var travelMagnitude = travelVector.magnitude;
            var travelTime = (currentTime - startTime);

            // Example: 4 pixels moved over 0.3 s gives SprintModifier; 12 pixels, or any hold of
            // 0.1 s or less, gives 1.
            GameControl.Sprint = sprintAllowed && travelMagnitude < sprintThreshold && travelTime > sprintTimeThreshold ? StrikerSettings.Instance.SprintModifier : 1f;

            if (travelMagnitude > swipeThreshold)
            {
                swipeDirection = travelVector.normalized;
                // The larger component of a unit vector is at least about 0.71, so the winning
                // axis always passes the 0.5 test. For example, a drag of (60, 20) normalizes to
                // about (0.95, 0.32) and calls MoveRight.
                if (Mathf.Abs(swipeDirection.x) > Mathf.Abs(swipeDirection.y))
                {
                    if (swipeDirection.x > swipeNormalizedThreshold)
                    {
                        swipeHandled = true;
                        GameControl.MoveRight();
                    }
                    if (swipeDirection.x < -swipeNormalizedThreshold)
                    {
                        swipeHandled = true;
                        GameControl.MoveLeft();
                    }
                }
                else
                {
                    if (swipeDirection.y > swipeNormalizedThreshold)
                    {
                        swipeHandled = true;
                        GameControl.Jump();
                    }
                    if (swipeDirection.y < -swipeNormalizedThreshold)
                    {
                        swipeHandled = true;
                        GameControl.Kick();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only a press made while Shooting arms swipeHandled, and its release reads the whole drag
    /// from start point to release point. A tap picks one of six targets at random; otherwise the
    /// direction picks one. The mode then becomes BallShooted, so no second shot is taken.
    /// </summary>
    public static void Shooting()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startTime = Time.time;
            startSwipePoint = Input.mousePosition;

            swipeHandled = false;
        }
        if (Input.GetMouseButtonUp(0) && !swipeHandled)
        {
            currentTime = 0f;
            swipeHandled = true;

            var SwipeVector = Input.mousePosition - startSwipePoint;
            swipeDirection = SwipeVector.normalized;

            // Drawn once on release from GoalKeeperStrength.Percentage(). It decides save or goal
            // before the target is chosen.
            WillDefend = GameControl.GameParams.GoalKeeperStrength.Percentage();

            // Example: a release 3 pixels right and 2 pixels up is a tap.
            if (Mathf.Abs(SwipeVector.x) < minSwipeThreshold && Mathf.Abs(SwipeVector.y) < minSwipeThreshold)
            {
                switch(0.Range(6))
                {
                    case 0:
                        AttackBottomLeft();
                        break;
                    case 1:
                        AttackBottomRight();
                        break;
                    case 2:
                        AttackDown();
                        break;
                    case 3:
                        AttackUp();
                        break;
                    case 4:
                        AttackTopLeft();
                        break;
                    case 5:
                        AttackTopRight();
                        break;
                }
            }
            else if (swipeDirection.x > swipeNormalizedThreshold && swipeDirection.y < swipeNormalizedThreshold)
            {
                AttackBottomRight();
            }
            else if (swipeDirection.x < -swipeNormalizedThreshold && swipeDirection.y < swipeNormalizedThreshold)
            {
                AttackBottomLeft();
            }
            else if ((swipeDirection.x < swipeNormalizedThreshold && swipeDirection.x > -swipeNormalizedThreshold) && swipeDirection.y < -swipeNormalizedThreshold)
            {
                AttackDown();
            }
            else if ((swipeDirection.x < swipeNormalizedThreshold && swipeDirection.x > -swipeNormalizedThreshold) && IsTop)
            {
                AttackUp();
            }
            else if (swipeDirection.x > swipeNormalizedThreshold && IsTop)
            {
                AttackTopRight();
            }
            else if (swipeDirection.x < -swipeNormalizedThreshold && IsTop)
            {
                AttackTopLeft();
            }
            else
            {
                AttackDown();
            }

            // With BallShooted, Update stops calling Shooting, so later presses are ignored.
            CurrentMode = AttackingGameModeEnum.BallShooted;
            GoalKeeperEnemy.Stop();
            EndBulletTime();
            InGameGUI.Instance.StopCountDown();
        }
    }

    /// <summary>
    /// Also read after the shot by DefendedForce, so it always reflects the last release's
    /// swipeDirection.
    /// </summary>
    private static bool IsTop
    {
        get
        {
            return swipeDirection.y > swipeNormalizedThreshold;
        }
    }

    /// <summary>
    /// When WillDefend is true, the keeper plays the animation for the shot's post. Otherwise it
    /// plays the ID that RandomExtension.Exclude(0, 5, postToDefend) returns.
    /// </summary>
    private static void MoveGoalKeeper(int postToDefend)
    {
        PostToDefend = postToDefend;
        GoalKeeperEnemy.PlayAnimFromID(WillDefend ? postToDefend : RandomExtension.Exclude(0, 5, postToDefend));
    }

    /// <summary>
    /// The keeper's IDs are mirrored against the shot names: a bottom-right shot plays
    /// ID_DEFEND_LEFT_DOWN.
    /// </summary>
    private static void AttackBottomRight()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_LEFT_DOWN);
        OnBallShoot(AttackModeController.Instance.BottomRightDefendPosition, AttackModeController.Instance.BottomRightGoalPosition);
    }

    private static void AttackBottomLeft()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_RIGHT_DOWN);
        OnBallShoot(AttackModeController.Instance.BottomLeftDefendPosition, AttackModeController.Instance.BottomLeftGoalPosition);
    }

    private static void AttackDown()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_DOWN);
        OnBallShoot(AttackModeController.Instance.DownDefendPosition, AttackModeController.Instance.DownGoalPosition);
    }

    private static void AttackUp()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_UP);
        OnBallShoot(AttackModeController.Instance.UpDefendPosition, AttackModeController.Instance.UpGoalPosition);
    }

    private static void AttackTopRight()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_LEFT_UP);
        OnBallShoot(AttackModeController.Instance.TopRightDefendPosition, AttackModeController.Instance.TopRightGoalPosition);
    }

    private static void AttackTopLeft()
    {
        MoveGoalKeeper(PlayerAnimationController.ID_DEFEND_RIGHT_UP);
        OnBallShoot(AttackModeController.Instance.TopLeftDefendPosition, AttackModeController.Instance.TopLeftGoalPosition);
    }

    /// <summary>
    /// Example: with the keeper at x = 10 and a target of (2, 1, 0.5), the ball lerps to (12, 1,
    /// 0.5) over 0.35 s. Runner, plane, camera, gate and meter decrease are then halted. When the
    /// lerp ends, Ball calls OnBallShootedEnd.
    /// </summary>
    public static void OnBallShoot(UnityEngine.Vector3 defendPosition, UnityEngine.Vector3 goalPosition)
    {
        var ShootTarget = WillDefend ? defendPosition : goalPosition;

        Ball.Instance.ShootTheBall(GoalKeeperEnemy.cachedTransform.position.x + ShootTarget.x, ShootTarget.y, ShootTarget.z, BallDuration);
        Ball.Instance.ApplyEnemyMaterial();
        Human.Instance.StopAndIdle();
        PlaneMovement.Instance.Stop();
        MainCamera.Instance.enabled = false;
        LargeGate.Instance.Stop();
        GameControl.CanMeterDecrease = false;
    }

    private UnityEngine.Vector3 DefendedForce
    {
        get
        {
            return IsTop ? DefendedUpForce : DefendedDownForce;
        }
    }

    /// <summary>
    /// On a save, the ball is attached to the keeper's HandNode at the given offset. On a goal, the
    /// gate plays the animation for PostToDefend and the ball is handed to physics.
    /// </summary>
    public override void OnBallShootedEnd()
    {
        base.OnBallShootedEnd();
        if (WillDefend)
        {
            GameControl.OnShootDefended(false);
            Ball.Instance.Catch(GoalKeeperEnemy.HandNode, new UnityEngine.Vector3(0.2f,0,0.1f));
            AudioManagerGenerated.EnemyGoal.Play();
        }
        else
        {
            AudioManagerGenerated.Goal.Play();
            GameControl.OnGoal();
            LargeGate.Instance.PlayGoalAnimation(PostToDefend);
            Ball.Instance.StopRotation();
            var ballRigidbody = Ball.Instance.cachedRigidbody;
            // Turning kinematic off and gravity on lets the rigidbody move under physics. The
            // velocity is zeroed so the push below sets the whole velocity.
            ballRigidbody.isKinematic = false;
            ballRigidbody.useGravity = true;
            ballRigidbody.velocity = UnityEngine.Vector3.zero;
            // Top shots (posts 0-2) keep no drag; low shots get drag 2 so they slow inside the net.
            ballRigidbody.drag = PostToDefend < 3 ? 0f : 2f;
            ballRigidbody.AddForce(WillDefend ? DefendedForce : ScoredForce, UnityEngine.ForceMode.VelocityChange);
        }
    }

}
