/*
 * A pooled opposing runner that advances toward the player, grants coins when passed, jumped over
 * or crossed between, and reports contact through trigger helpers. EditorSetup builds the trigger
 * colliders and wires each one to OnTriggerHelperEnter through a method ID. Reset restores
 * attacking behaviour and the sprint animation, and gives a 55% chance to slide. Behaviour gates
 * the reactions: collisions and rewards count only while Attacking, and SlideToBall and DefendIdle
 * switch it to Sliding and Defending. Lane changes and the slide to the ball run as timed
 * ActionManager actions. The crossing reward reads static fields shared by every enemy.
 */
using System.Collections;
using RalroRo;
using RalroRo.Extensions;
using RalroRo.Helpers;
using UnityEngine;
using ActionManagment;
using Object = UnityEngine.Object;

[CreatePool]
public class Enemy : StrikerPoolBase, ITriggerHelper3D
{
    /// <summary>
    /// X position past which an attacking enemy grants the pass-by reward, checked in OnUpdate.
    /// </summary>
    public const float CoinThreshold = -2.8f;
    private enum Behaviours
    {
        Attacking,
        Sliding,
        Defending
    }

    /// <summary>
    /// Seconds the slide to the ball takes; EditorSetup also uses this value as the jump-over
    /// sphere radius.
    /// </summary>
    private const float SlidingDuration = 0.2f;
    /// <summary>
    /// One shared delegate serves every instance: ActionManager passes the enemy back as the state
    /// object.
    /// </summary>
    private static System.Action<object, float> OnSlideMovementAction = delegate(object o, float progress)
    {
        ((Enemy)o).OnSlidingUpdate(progress);

    };
    private static System.Action<object> OnSlideEndAction = delegate(object o)
    {
        ((Enemy)o).OnSlideEnd();
    };
    /// <summary>
    /// Offset added to the ball's x to place the end point of the slide.
    /// </summary>
    private const float slideAdditionalX = -0.2f;
    private Vector3 startPosition;
    private Vector3 endPosition;
    /// <summary>
    /// <para>Lane change animation should take 0.8sec.</para>
    /// </summary>
    public const float NewBallLaneChangeSpeed = 0.8f;
    /// <summary>
    /// Fraction of the lane change spent turning at each end; EditorSetup also uses it as the head
    /// sphere radius.
    /// </summary>
    private const float changeRotationDelta = 0.3f;
    public static System.Action<object, float> OnChangeLaneAction = delegate(object o, float f)
    {
        ((Enemy)o).OnChangeLane(f);
    };
    /// <summary>
    /// Cancelled in OnDisable, so a disabled enemy stops its lane change.
    /// </summary>
    public ActionManagment.JobCancellationToken OnChangeLaneToken;
    private float startZ;
    private float endZ;

    private static Quaternion DefaultRotation = Quaternion.Euler(0, -90, 0);
    private int currentLane;
    /// <summary>
    /// Direction of the lane change, +1 or -1; the turn yaw is 270 + 30 * -sign degrees.
    /// </summary>
    private int sign;
    /// <summary>
    /// IDs given to the trigger helpers and dispatched in OnTriggerHelperEnter.
    /// </summary>
    public const int METHOD_ID_ON_PLAYER_COLLISION = 0;
    public const int METHOD_ID_JUMP_OVER = 2;
    public const int METHOD_ID_ON_CROSSING_LEFT = 3;
    public const int METHOD_ID_ON_CROSSING_RIGHT = 4;
    private Behaviours Behaviour;
    private const float BASE_MOVEMENT_SPEED = 3;

    /// <summary>
    /// <para>Yes, the prefix 'Additional' is intended here.</para>
    /// </summary>
    public float AdditionalMovementSpeed;
    public Animation Animation;
    public const string RunAnimName = "fut";
    public const string SprintAnimName = "sprint";
    public const string SlideAnimName = "slide";
    private bool canSlide;
    private bool willChangeLane;
    private bool coinAwarded;
    private bool playerCollisionHandled;
    [HierarchyResolve(SearchType = HierarchySerachTypeEnum.Recursive)]
    public PlayerAnimationController AnimationController;
    [HierarchyResolve]
    public GameObject GoalKeeperNode;

    [HierarchyResolve(Pattern = "Bip001 R Hand", FilterType = HierarchyFilterTypeEnum.SpecCharExcluded)]
    public Transform HandNode;

    [HierarchyResolve(Pattern = "GoalKeeperNode", FilterType = HierarchyFilterTypeEnum.SpecCharExcluded)]
    public PlayerAnimationController GoalKeeperAnimationController;

    private const float CrossingTimeThreshold = 0.4f;
    /// <summary>
    /// These statics are shared by all enemies: time, ball lane and side (0 left, 1 right) of the
    /// latest crossing trigger.
    /// </summary>
    private static float lastCrossingTime;
    private static int lastLane;
    private static int lastCrossingType;

    /// <summary>
    /// progress runs 0..1 across SlidingDuration; the enemy moves straight from startPosition to
    /// endPosition.
    /// </summary>
    private void OnSlidingUpdate(float progress)
    {
        cachedTransform.position = Vector3.Lerp(startPosition, endPosition, progress);
    }

    /// <summary>
    /// Runs when the slide action ends: the ball slides out over the same duration, the plane, gate
    /// and goalkeeper stop, the player jumps, and the camera component is disabled.
    /// </summary>
    private void OnSlideEnd()
    {
        Ball.Instance.StartSlideOut(SlidingDuration);
        PlaneMovement.Instance.Stop();
        LargeGate.Instance.Stop();
        AttackModeController.GoalKeeperEnemy.Stop();
        Human.Instance.JumpOverSlidingPlayer();
        MainCamera.Instance.enabled = false;
    }
    
    private void StartSlidingMovement()
    {
        // The end point is the ball's position with z 0.6 and x shifted by -0.2; the start is that
        // point at z 2, so the slide moves along z only. With the ball at x 5, it runs from (4.8,
        // y, 2) to (4.8, y, 0.6).
        endPosition = Ball.Instance.cachedTransform.position.SetZ(0.6f).AddX(slideAdditionalX);
        startPosition = endPosition.SetZ(2);
        cachedTransform.position = startPosition;
        cachedTransform.rotation = Quaternion.identity;
        Behaviour = Behaviours.Sliding;
        // The slide action takes the token slot of the update action cancelled in SlideToBall.
        OnUpdateToken = ActionManager.CancelableAction(OnSlideMovementAction, OnSlideEndAction, this, SlidingDuration);
    }
    
    /// <summary>
    /// t runs 0..1 and lerps z. For t up to 0.3 the enemy turns toward 270 + 30 * -sign degrees,
    /// and for t above 0.7 it turns back. With sign 1, t 0.15 gives yaw 255, and t 0.85 gives t2
    /// (0.85 - 1 + 0.3) / 0.3 = 0.5, which is yaw 262.5. In between, the rotation is not touched.
    /// </summary>
    public void OnChangeLane(float t)
    {
        internalPosition.z = Mathf.Lerp(startZ, endZ, t);
        if (t <= changeRotationDelta)
        {
            float t2 = t/changeRotationDelta;
            cachedTransform.rotation = Quaternion.Lerp(Quaternion.Euler(0,270,0), Quaternion.Euler(0, 270+30*-sign,0), t2);
        }
        if (t > 0.7f)
        {
            float t2 = (t-1+changeRotationDelta) / changeRotationDelta;
            cachedTransform.rotation = Quaternion.Lerp(Quaternion.Euler(0, 270+30*-sign,0), Quaternion.Euler(0,270,0), t2);
        }
    }
    /// <summary>
    /// Lanes 0 and 2 head for center z 0, and (lane - 1) * -1 gives sign +1 for lane 0 and -1 for
    /// lane 2. From lane 1 the enemy heads toward the ball's side: ball lane 2 gives +SideLaneZ,
    /// any other lane gives -SideLaneZ.
    /// </summary>
    public void StartLaneChange()
    {
        startZ = cachedTransform.position.z;

        if (currentLane == 0 || currentLane == 2)
        {
            endZ = 0;
            sign = (currentLane- 1) * -1;
        }
        else
        {
            sign = Ball.Instance.CurrentLane == 2 ? 1 : -1;
            endZ = sign * ObjectSpawner.SideLaneZ;
        }

        // Movement starts only when the ball is in an adjacent lane; otherwise startZ, endZ and
        // sign are set but nothing moves.
        if (Mathf.Abs(Ball.Instance.CurrentLane - currentLane) == 1)
            OnChangeLaneToken = ActionManager.CancelableAction(OnChangeLaneAction, this, NewBallLaneChangeSpeed);
    }

    /// <summary>
    /// Builds the triggers. The head sphere and the LegNode box report player collision, and the
    /// JumpOverNode sphere at (0, 1.26, 0.22) reports a jump. The cross nodes are destroyed and
    /// rebuilt on each run, with 2x2x1 boxes centered one unit left and one unit right.
    /// </summary>
    public override void EditorSetup()
    {
        base.EditorSetup();
        Animation = this.GetComponent<Animation>();

        Transform head = GetComponentsInChildren<Transform>().Find(p => p.name == "Bip001 Head");
        if (head != null)
        {
            var sc = head.gameObject.CastOrGetOrAddComponent<SphereCollider>();
            sc.radius = changeRotationDelta;
            sc.isTrigger = true;
            var helper = head.gameObject.CastOrGetOrAddComponent<TriggerHelper3D>();
            helper.ReceiverObject = this;
            helper.MethodID = METHOD_ID_ON_PLAYER_COLLISION;
        }
        Transform jumpOverNode = GetComponentsInChildren<Transform>().Find(p => p.name == "JumpOverNode");
        if (jumpOverNode == null)
        {
            var go = new GameObject("JumpOverNode");
            jumpOverNode = go.transform;
            jumpOverNode.parent = cachedGameObject.transform;
        }
        if (jumpOverNode != null)
        {
            jumpOverNode.gameObject.layer = Layers.ONLYBALLLAYER_LAYER;
            var sc = jumpOverNode.gameObject.CastOrGetOrAddComponent<SphereCollider>();
            sc.center = new Vector3(0, 1.26f, 0.22f);
            sc.radius = SlidingDuration;
            sc.isTrigger = true;
            var helper = jumpOverNode.gameObject.CastOrGetOrAddComponent<TriggerHelper3D>();
            helper.ReceiverObject = this;
            helper.MethodID = METHOD_ID_JUMP_OVER;
        }
        Transform legNode = GetComponentsInChildren<Transform>().Find(p => p.name == "LegNode");
        if (legNode == null)
        {
            var go = new GameObject("LegNode");
            legNode = go.transform;
            legNode.parent = cachedGameObject.transform;
        }
        if (legNode != null)
        {
            legNode.gameObject.layer = Layers.ONLYBALLLAYER_LAYER;
            var sc = legNode.gameObject.CastOrGetOrAddComponent<BoxCollider>();
            sc.center = new Vector3(0, 0.12f, 0);
            sc.size = new Vector3(0.5f, 0.6f, 0.8f);
            sc.isTrigger = true;
            var helper = legNode.gameObject.CastOrGetOrAddComponent<TriggerHelper3D>();
            helper.ReceiverObject = this;
            helper.MethodID = METHOD_ID_ON_PLAYER_COLLISION;
        }

        this.cachedGameObject.ApplyShadow();

        Transform leftCross = GetComponentsInChildren<Transform>().Find(p => p.name == "LeftCrossNode");
        if (leftCross != null)
        {
            DestroyImmediate(leftCross.gameObject);
            leftCross = null;
        }
        if (leftCross == null)
        {
            var go = new GameObject("LeftCrossNode");
            go.transform.parent = cachedTransform;
            go.transform.localPosition = Vector3.zero;
            go.layer = Layers.ONLYBALLLAYER_LAYER;
            var c = go.gameObject.CastOrGetOrAddComponent<BoxCollider>();
            c.center = new Vector3(-1, 0, 0);
            c.size = new Vector3(2, 2, 1);
            c.isTrigger = true;

            var helper = go.gameObject.CastOrGetOrAddComponent<TriggerHelper3D>();
            helper.ReceiverObject = this;
            helper.MethodID = METHOD_ID_ON_CROSSING_LEFT;
        }
        Transform rightCross = GetComponentsInChildren<Transform>().Find(p => p.name == "RightCrossNode");
        if (rightCross != null)
        {
            DestroyImmediate(rightCross.gameObject);
            rightCross = null;
        }
        if (rightCross == null)
        {
            var go = new GameObject("RightCrossNode");
            go.transform.parent = cachedTransform;
            go.transform.localPosition = Vector3.zero;
            go.layer = Layers.ONLYBALLLAYER_LAYER;
            var c = go.gameObject.CastOrGetOrAddComponent<BoxCollider>();
            c.center = new Vector3(1, 0, 0);
            c.size = new Vector3(2, 2, 1);
            c.isTrigger = true;

            var helper = go.gameObject.CastOrGetOrAddComponent<TriggerHelper3D>();
            helper.ReceiverObject = this;
            helper.MethodID = METHOD_ID_ON_CROSSING_RIGHT;
        }
    }
    
    /// <summary>
    /// The type is clamped to the pool list: type 9 with 3 prefabs uses index 2. Reset(int) only
    /// stores the lane, and -1 is the default.
    /// </summary>
    public static Enemy Spawn(int type, Vector3 position, int lane = -1)
    {
        type = Mathf.Clamp(type, 0, GlobalPool.Instance.Enemies.Count - 1);
        var spawned = GlobalPool.Instance.Enemies[type].Spawn(position).Script;
        spawned.Reset(lane);
        return spawned;
    }
    
    /// <summary>
    /// Defending enemies get no extra speed; otherwise, for example, 3 × 0.02 s gives 0.06 units
    /// this frame.
    /// </summary>
    protected override float AdditionalMoveSpeed(float deltaTime)
    {
        if (Behaviour == Behaviours.Defending)
            return 0;
        return deltaTime*AdditionalMovementSpeed;
    }
    
    public override void Reset()
    {
        base.Reset();
        Behaviour = Behaviours.Attacking;
        willChangeLane = false;
        playerCollisionHandled = false;
        AdditionalMovementSpeed = BASE_MOVEMENT_SPEED;

        cachedTransform.rotation = DefaultRotation;

        // A random start time keeps enemies spawned together out of step.
        Animation[SprintAnimName].time = UnityEngine.Random.Range(0, Animation[SprintAnimName].length);
        Animation.Play(SprintAnimName);

        // When sliding is allowed, SlidingEnumerator waits for the slide position.
        canSlide = RandomExtension.Percentage(55);
        coinAwarded = false;
        if (canSlide)
            StartCoroutine(SlidingEnumerator());
        if (GoalKeeperNode.activeInHierarchy)
            GoalKeeperNode.SetActive(false);
    }

    public void Reset(int laneNumber)
    {
        currentLane = laneNumber;
    }

    /// <summary>
    /// Waits until x reaches SlidePosition, then slides only if the ball's active lane equals this
    /// enemy's lane.
    /// </summary>
    private IEnumerator SlidingEnumerator()
    {
        float slidingPosition = ScriptableObjectBase<StrikerSettings>.Instance.SlidePosition;
        while (cachedTransform.position.x < slidingPosition)
        {
            yield return null;
        }
        if (!Ball.Instance.ActiveLane.Equals(currentLane))
            yield break;
        Slide();
    }
    
    public void Slide()
    {
        if (Behaviour == Behaviours.Attacking && canSlide)
        {
            Animation.Play(SlideAnimName);
        }
    }
    
    /// <summary>
    /// The pass-by reward is paid once per Reset: when internal x first exceeds -2.8 while
    /// attacking, coinAwarded blocks further payments.
    /// </summary>
    protected override void OnUpdate(float deltaTime)
    {
        base.OnUpdate(deltaTime);
        if (Behaviour != Behaviours.Attacking)
            return;
        if (coinAwarded)
            return;

        if (internalPosition.x > CoinThreshold)
        {
            GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.PassByReward, 0);
            coinAwarded = true;
        }
            
    }

    public override void OnDisable()
    {
        base.OnDisable();
        OnChangeLaneToken.Cancel();
    }
    
    /// <summary>
    /// Sets the extra speed to zero and plays the run clip from a random offset.
    /// </summary>
    public void ForceRun()
    {
        AdditionalMovementSpeed = 0;
        Animation[RunAnimName].time = UnityEngine.Random.Range(0, Animation[RunAnimName].length);
        Animation.Play(RunAnimName);
    }
    
    public void SlideToBall()
    {
        // The slide clip time is set to its length, so the clip starts at its last frame.
        Animation[SlideAnimName].time = Animation[SlideAnimName].length;
        Animation.Play(SlideAnimName);
        OnUpdateToken.Cancel();
        StartSlidingMovement();
    }
    
    public void Kick()
    {
    }

    /// <summary>
    /// Head and leg triggers share this ID, so the flag limits reporting to once per Reset.
    /// </summary>
    public void OnPlayerCollision()
    {
        if (Behaviour == Behaviours.Attacking && !playerCollisionHandled)
        {
            playerCollisionHandled = true;
            GameControl.Instance.OnCollidedWithAnEnemy(this);
        }
    }

    public void OnTriggerHelperEnter(int methodID, Collider collider)
    {
        switch (methodID)
        {
            case METHOD_ID_ON_PLAYER_COLLISION: OnPlayerCollision(); break;
            case METHOD_ID_JUMP_OVER: OnJumpOver(); break;
            case METHOD_ID_ON_CROSSING_LEFT: OnCrossingLeft(); break;
            case METHOD_ID_ON_CROSSING_RIGHT: OnCrossingRight(); break;
        }
    }

    /// <summary>
    /// Pays when a right crossing follows a left crossing within 0.4 s and the ball's lane is one
    /// higher. For example, a left crossing at lane 0 at time 10.0, then a right crossing at 10.3
    /// in lane 1. Because the fields are static, the two crossings can come from different enemies.
    /// </summary>
    private void OnCrossingRight()
    {
        if (lastCrossingTime > Time.time - CrossingTimeThreshold)
        {
            if (lastCrossingType == 0)
            {
                if (lastLane+1 == Ball.Instance.ActiveLane)
                {
                    GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.CrossingBetweenEnemiesReward);
                    AudioManagerGenerated.Trick.Play();
                }
            }
        }
        lastCrossingType = 1;
        lastLane = Ball.Instance.ActiveLane;
        lastCrossingTime = Time.time;
    }

    /// <summary>
    /// Mirror of OnCrossingRight: it needs a right crossing within 0.4 s and a ball lane one lower.
    /// </summary>
    private void OnCrossingLeft()
    {
        if (lastCrossingTime > Time.time-CrossingTimeThreshold)
        {
            if (lastCrossingType == 1)
            {
                if (lastLane-1 == Ball.Instance.ActiveLane)
                {
                    GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.CrossingBetweenEnemiesReward);
                    AudioManagerGenerated.Trick.Play();
                }
            }
        }
        lastCrossingType = 0;
        lastLane = Ball.Instance.ActiveLane;
        lastCrossingTime = Time.time;
    }

    /// <summary>
    /// Has no once-per-Reset guard, unlike the pass-by reward.
    /// </summary>
    private void OnJumpOver()
    {
        if (Behaviour == Behaviours.Attacking)
        {
            GameControl.OnCoinReward(ScriptableObjectBase<StrikerSettings>.Instance.EnemyJumpReward);
            AudioManagerGenerated.Trick.Play();
        }
        
    }

    /// <summary>
    /// Defending stops the extra speed and blocks collisions and rewards. The goalkeeper node is
    /// shown with the enemy team's goalkeeper color.
    /// </summary>
    public void DefendIdle()
    {
        AnimationController.DefendIdle.PlayAnimation();

        GoalKeeperAnimationController.DefendIdle.PlayAnimation();

        Behaviour = Behaviours.Defending;

        GoalKeeperNode.SetActive(true);

        SceneReferenceManager.Instance.GoalKeeperMaterial.color = TeamCatalog.EnemyTeam.GoalKeeperColor;
    }

    public void PlayAnimFromID(int id)
    {
        AnimationController.PlayAnimFromID(id, true);

        GoalKeeperAnimationController.PlayAnimFromID(id, true);
    }

    /// <summary>
    /// The lane is stored before StartLaneChange, which reads it to choose a side or the center.
    /// The coroutine waits until x reaches -28.
    /// </summary>
    public void MarkLaneChange(int lane)
    {
        currentLane = lane;
        willChangeLane = true;
        StartCoroutine(LaneChangeEnumerator());
    }

    private IEnumerator LaneChangeEnumerator()
    {
        while (cachedTransform.position.x < -28)
        {
            yield return null;
        }
        StartLaneChange();
    }

    public void StopAndIdle()
    {
        Stop();
        AnimationController.Stop.PlayAnimation(true);
    }
}
