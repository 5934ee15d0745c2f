/*
 * Runs one goalkeeping round. Activation spawns an enemy who runs with the ball, and a coroutine
 * waits until he reaches x = -27. It then shoots at one of six random targets (top or bottom row,
 * lane -1, 0 or 1) and slows time. While CurrentMode is Defending, Update turns a mouse swipe into
 * one of six dives, and a dive sets ShootDefended when it matches the target. OnBallShootedEnd
 * then resolves the shot as a catch or an enemy goal.
 */
using System.Collections;
using ActionManagment;
using UnityEngine;

public class DefendModeController : BaseGameModeController<DefendModeController>
{
    /// <summary>
    /// Velocity change applied to the ball after an enemy goal. The two Defended forces are chosen
    /// by IsUp through DefendedForce.
    /// </summary>
    public Vector3 ScoredForce = new Vector3(5f, 0f, 0f);
    public Vector3 DefendedUpForce = new Vector3(-20f, 10f, 0f);
    public Vector3 DefendedDownForce = new Vector3(-20f, 2f, 0f);

    /// <summary>
    /// Ball x that the ball must pass before a chosen dive animation starts; OnCheckBall polls it
    /// each frame.
    /// </summary>
    public float AnimStartCheckpoint = -6f;

    private const float TopPosition = 2f;
    private const float BottomPosition = 0.4f;
    private const float SideLaneZ = 2.7f;

    public static DefendingGameModeEnum CurrentMode;

    private static Enemy AttackingEnemy;

    private static LargeGate Gate;

    private Coroutine DefendingCoroutine;

    public float HumanAdditionalPosition;

    public int Lane;
    public bool IsUp;
    private static float startTime;
    private static Vector3 startSwipePoint;
    private static float currentTime;
    private static Vector3 currentSwipePoint;
    private static bool swipeHandled;
    /// <summary>
    /// Minimum swipe length, in screen pixels, before a direction is read.
    /// </summary>
    private static float swipeThreshold = 50.0f;
    private static readonly System.Action<object> OnCheckBallAction = 
        o => ((DefendModeController) o).OnCheckBall();
    protected JobCancellationToken OnCheckBallToken;
    private int selectedAnimID;
    private const float swipeNormalizedThreshold = 0.4f;
    public bool ShootDefended;

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        // The component stays disabled until OnActivateController, so Update polls no input
        // outside a defend round.
        enabled = false;
    }

    public override void OnActivateController()
    {
        base.OnActivateController();

        CurrentMode = DefendingGameModeEnum.GettingReady;
        enabled = true;
        ShootDefended = false;

        swipeHandled = false;
        currentTime = 0;
        // A press held from before the shot reads as no swipe until a new press starts one.
        startTime = float.MaxValue;

        // Spawns a random enemy from the team distribution at spawn point 1 offset with AddX(20f);
        // the ball then follows his x and z.
        var player = Enemy.Spawn(TeamCatalog.EnemyTeam.RandomIndexFromDistribution, ObjectSpawner.SpawnPoints[1].AddX(20f), -1);
        player.ForceRun();
        Ball.Instance.FollowXZ(player.cachedTransform);
        // The enemy and the gate live in static fields that OnDeactivateController despawns, so
        // deactivation relies on this method having run first.
        AttackingEnemy = player;

        BaseSingleton<MainCamera>.Instance.SetDefendView();

        InGameGUI.Instance.ShowMiddleNotificationText("Defend!", -1f);

        var human = BaseSingleton<Human>.Instance;
        human.InitializeGoalKeeperMode(HumanAdditionalPosition);
        human.PlayGoalKeeperAnim(PlayerAnimationController.ID_DEFEND_IDLE);
        SceneReferenceManager.SwitchPlayerMaterial(true);

        Gate = LargeGate.Spawn(new Vector3(-2f, 0f, 0f), Quaternion.Euler(0f, 180f, 0f));
        Gate.Stop();

        BaseSingleton<PlaneMovement>.Instance.NormalizeTerrain();

        DefendingCoroutine = StartCoroutine(DefendingSequence());
    }

    public override void OnDeactivateController()
    {
        base.OnDeactivateController();

        // Stopping a sequence that is still running keeps it from shooting or changing CurrentMode
        // after the round is torn down.
        if (DefendingCoroutine != null)
        {
            StopCoroutine(DefendingCoroutine);
        }

        enabled = false;

        AttackingEnemy.Despawn();
        Gate.Despawn();
    }

    private IEnumerator DefendingSequence()
    {
        CurrentMode = DefendingGameModeEnum.WaitingForKick;

        BaseSingleton<MainCamera>.Instance.enabled = false;

        var bulletTimePosition = -27;

        while (AttackingEnemy.cachedTransform.position.x < bulletTimePosition)
        {
            yield return null;
        }

        InGameGUI.Instance.StopCountDown();

        AttackingEnemy.StopAndIdle();

        IsUp = RandomExtension.Boolean();
        // Random.Range with int arguments excludes the upper bound, so this gives -1, 0 or 1 with
        // equal chance.
        Lane = Random.Range(0, 3) - 1;

        // Target is x at the goalkeeper, height 2 for top or 0.4 for bottom, and z of -2.7, 0 or
        // 2.7 by lane, except a bottom-middle shot, which uses its own fixed z.
        Ball.Instance.ShootTheBall(Human.Instance.cachedTransform.position.x, IsUp
            ? TopPosition
            : BottomPosition,
            IsMiddle && IsUp == false    
            ? -0.3576959f
            : SideLaneZ * Lane, 1f);

        // If the reaction time runs out first, the callback sets CurrentMode to None, which ends
        // the loop below just as a swipe would.
        InGameGUI.Instance.StartCountDown(GameControl.GameParams.ReactionTime, true, 
        ()=> {
            CurrentMode = DefendingGameModeEnum.None;
        });

        GameManager.BulletTime(0.1f, 0.5f);

        CurrentMode = DefendingGameModeEnum.Defending;

        while (CurrentMode == DefendingGameModeEnum.Defending)
        {
            yield return null;
        }

        InGameGUI.Instance.StopCountDown();
        InGameGUI.Instance.HideMiddleNotificationText();

        BaseSingleton<MainCamera>.Instance.StartLerp();

        // With no swipe handled, a bottom-middle shot is answered with DefendDown, which sets
        // ShootDefended. Releasing a press also sets swipeHandled, so a tap with no swipe skips
        // this.
        if (swipeHandled == false &&
            IsUp == false && IsMiddle)
        {
            DefendDown();
        }

        yield return null;
    }

    //  0  1  2
    // -1  0  1
    // top
    //  3  4  5
    // -1  0  1
    // bottom

    public bool IsLeft { get { return Lane == -1; } }

    public bool IsMiddle { get { return Lane == 0; } }

    public bool IsRight { get { return Lane == 1; } }

    /// <summary>
    /// Index of the target in the grid above, equal to (IsUp ? 0 : 3) + Lane + 1. For example,
    /// bottom with Lane 1 gives 5. It is passed to the gate's goal animation.
    /// </summary>
    public int AnimID
    {
        get
        {
            if (IsUp)
            {
                if (Lane == -1)
                {
                    return 0;
                }
                else if (Lane == 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            else
            {
                if (Lane == -1)
                {
                    return 3;
                }
                else if (Lane == 0)
                {
                    return 4;
                }
                else
                {
                    return 5;
                }
            }
        }
    }

    public void Update()
    {
        if (CurrentMode == DefendingGameModeEnum.Defending)
        {
            DefendingInput();
        }
    }

    public void DefendingInput()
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

        // Releasing ends the gesture. A currentTime of 0 fails the startTime < currentTime test,
        // and swipeHandled blocks reading until the next press.
        if (Input.GetMouseButtonUp(0))
        {
            currentTime = 0;
            swipeHandled = true;
        }

        if (swipeHandled == false && startTime < currentTime)
       {
            var difference = currentSwipePoint - startSwipePoint;
            var magnitude = difference.magnitude;

            // A shorter drag is not consumed; it is checked again each frame while the press
            // continues.
            if (magnitude > swipeThreshold)
            {
                // The unit direction picks the dive. For example, a drag of (100, -10) has length
                // about 100.5 and direction (0.995, -0.0995), so only the bottom-right test
                // passes. At most one test can pass, and a component exactly at ±0.4 passes none,
                // yet defending still ends below.
                Vector2 normalized = difference.normalized;

                var camera = BaseSingleton<MainCamera>.Instance.GetComponent<Camera>();

                swipeHandled = true;

                if (normalized.x > swipeNormalizedThreshold &&
                    normalized.y < swipeNormalizedThreshold)
                {
                    DefendBottomRight();
                }

                if (normalized.x < -swipeNormalizedThreshold &&
                    normalized.y < swipeNormalizedThreshold)
                {
                    DefendBottomLeft();
                }

                if (normalized.x < swipeNormalizedThreshold &&
                    normalized.x > -swipeNormalizedThreshold &&
                    normalized.y < -swipeNormalizedThreshold)
                {
                    DefendDown();
                }

                if (normalized.x < swipeNormalizedThreshold &&
                    normalized.x > -swipeNormalizedThreshold &&
                    normalized.y > swipeNormalizedThreshold)
                {
                    DefendUp();
                }

                if (normalized.x > swipeNormalizedThreshold &&
                    normalized.y > swipeNormalizedThreshold)
                {
                    DefendTopRight();
                }
                
                if (normalized.x < -swipeNormalizedThreshold &&
                    normalized.y > swipeNormalizedThreshold)
                {
                    DefendTopLeft();
                }

                CurrentMode = DefendingGameModeEnum.None;
            }
        }
    }

    private void PlayAnim(int id)
    {
        selectedAnimID = id;

        // The animation is deferred: OnCheckBall runs each frame until the ball passes
        // AnimStartCheckpoint.
        OnCheckBallToken = ActionManager.OnUpdate(OnCheckBallAction, this);

        InGameGUI.Instance.HideMiddleNotificationText();
    }

    private void OnCheckBall()
    {
        // With the default of -6, the dive starts once the ball's x exceeds -6. The token is then
        // cancelled so the animation plays only once.
        if (Ball.Instance.cachedTransform.position.x > AnimStartCheckpoint)
        {
            Human.Instance.PlayGoalKeeperAnim(selectedAnimID);
            OnCheckBallToken.Cancel();
        }
    }

    public void OnDisable()
    {
        OnCheckBallToken.Cancel();
    }

    private void DefendTopLeft()
    {
        // Each dive saves the shot only when both its row and its lane match the target; the other
        // five dives leave ShootDefended false.
        ShootDefended = IsUp && IsLeft;

        PlayAnim(PlayerAnimationController.ID_DEFEND_LEFT_UP);

        InGameGUI.Instance.ShowSwipeDirection(true, -1);
    }

    private void DefendTopRight()
    {
        PlayAnim(PlayerAnimationController.ID_DEFEND_RIGHT_UP);

        ShootDefended = IsUp && IsRight;

        InGameGUI.Instance.ShowSwipeDirection(true, 1);
    }

    private void DefendDown()
    {
        PlayAnim(PlayerAnimationController.ID_DEFEND_DOWN);

        ShootDefended =  IsUp == false && IsMiddle;

        InGameGUI.Instance.ShowSwipeDirection(false, 0);
    }

    public void DefendBottomLeft()
    {
        PlayAnim(PlayerAnimationController.ID_DEFEND_LEFT_DOWN);

        ShootDefended = IsUp == false && IsLeft;

        InGameGUI.Instance.ShowSwipeDirection(false, -1);
    }

    public void DefendBottomRight()
    {
        PlayAnim(PlayerAnimationController.ID_DEFEND_RIGHT_DOWN);

        ShootDefended = IsUp == false && IsRight;

        InGameGUI.Instance.ShowSwipeDirection(false, 1);
    }

    public void DefendUp()
    {
        PlayAnim(PlayerAnimationController.ID_DEFEND_UP);

        ShootDefended = IsUp && IsMiddle;

        InGameGUI.Instance.ShowSwipeDirection(true, 0);
    }

    private Vector3 DefendedForce
    {
        get
        {
            return IsUp ? DefendedUpForce : DefendedDownForce;
        }
    }

    public override void OnBallShootedEnd()
    {
        base.OnBallShootedEnd();

        // ShootDefended is reset to false at activation, so without a matching dive the shot
        // counts as an enemy goal.
        if (ShootDefended)
        {
            GameControl.OnShootDefended(true);

            Ball.Instance.Catch(Human.Instance.HandNode, new Vector3(-2f, 0f));

            AudioManagerGenerated.Goal.Play();
        }
        else
        {
            AudioManagerGenerated.EnemyGoal.Play();

            GameControl.OnEnemyGoal();
            Gate.PlayGoalAnimation(AnimID);

            Ball.Instance.StopRotation();

            var ballRigidbody = Ball.Instance.cachedRigidbody;
            // The ball goes back to physics from a full stop: kinematic off, gravity on and
            // velocity cleared. Drag is 0 for a top shot or 2 for a bottom one, and the force is
            // then applied as an immediate velocity change.
            ballRigidbody.isKinematic = false;
            ballRigidbody.useGravity = true;
            ballRigidbody.velocity = Vector3.zero;
            ballRigidbody.drag = IsUp ? 0f : 2f;
            ballRigidbody.AddForce(ShootDefended ? DefendedForce : ScoredForce, ForceMode.VelocityChange);
        }
    }
}
