/*
 * Drives the player's runner model as a scene singleton. At awake it draws one skin index from the
 * player team's distribution, and every per-skin property reads its array at that index. Start
 * fixes OriginalPosition relative to the ball, and RestartMovement returns there; while enabled,
 * Update eases z toward the ball and can yaw RotationTransform. Stop disables that following, and
 * both goalkeeper mode and the idle stop rely on it. IsJumping changes only in RestartMovement and
 * the jump start and end callbacks.
 */
using RalroRo;
using UnityEngine;
using System.Collections;

public class Human : BaseSingleton<Human> {

    /// <summary>
    /// Every per-skin array (AnimationControllers, Skins, Bones, ShadowFollowTransforms, HandNodes)
    /// must share one order and cover every index the team distribution can return, because
    /// skinIndex indexes all of them.
    /// </summary>
    [HierarchyResolve(Pattern = "VERSION", FilterType = HierarchyFilterTypeEnum.Contains)]
    public PlayerAnimationController[] AnimationControllers;

    [HierarchyResolve(Pattern = "VERSION", FilterType = HierarchyFilterTypeEnum.Contains)]
    public GameObject[] Skins;
    public GameObject GoalKeeperNode;
    public PlayerAnimationController GoalKeeperAnimationController;
    public Vector3 AdditionalPosition;
	public Transform KickTransform;
	public float Extra;
	public bool RotateFoszer;
	public Transform RotationTransform;
    Vector3 OriginalPosition;

    [HierarchyResolve(Pattern = "Bip001 R Thigh", FilterType = HierarchyFilterTypeEnum.Contains)]
    public Transform[] ShadowFollowTransforms;

    [HierarchyResolve(Pattern = "Bip001 R Hand", FilterType = HierarchyFilterTypeEnum.Contains)]
    public Transform[] HandNodes;

    /// <summary>
    /// Set once in RalroRoAwake and read by each per-skin property below.
    /// </summary>
    int skinIndex;
    public Material GoalKeeperMaterial;
    public Transform[] Bones;



    public override void EditorSetup()
    {
        base.EditorSetup();
        EditorSetupExtension.ApplyShadow(cachedGameObject);
    }

    public PlayerAnimationController AnimationController
    {
        get
        {
            return AnimationControllers[skinIndex];
        }
    }

    public GameObject Skin
    {
        get
        {
            return Skins[skinIndex];
        }
    }

    public Transform Bone
    {
        get
        {
            return Bones[skinIndex];
        }
    }


    public Transform ShadowFollowTransform
    {
        get
        {
            return ShadowFollowTransforms[skinIndex];
        }
    }

    public Transform HandNode
    {
        get
        {
            return HandNodes[skinIndex];
        }
    }

    public ShadowAnimator Shadow;

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        // Only the chosen skin is activated here, so the other skins stay as they were in the
        // scene.
        skinIndex = TeamCatalog.PlayerTeam.RandomIndexFromDistribution;
        Skin.SetActive(true);
        GoalKeeperMaterial.color = TeamCatalog.PlayerTeam.GoalKeeperColor;
        Shadow.FollowTransform = ShadowFollowTransform;
    }

    public void Start()
    {
        // The ball's position is taken once at Start, so later restarts go back to this point even
        // if the ball has since moved.
        OriginalPosition = Ball.Instance.cachedTransform.position + AdditionalPosition;
        RestartMovement();
    }

    public void RestartMovement()
    {
        cachedTransform.position = OriginalPosition;
        // Re-enabling the component resumes Update's following after Stop or goalkeeper mode
        // turned it off.
        enabled = true;
        IsJumping = false;
        if (GoalKeeperNode.activeInHierarchy)
        {
            GoalKeeperNode.SetActive(false);
        }
        AnimationController.RunEntry.PlayAnimation();
    }

    void Update()
    {
        // Only z moves: it lerps toward the ball's z plus the offset at a rate of FollowSpeed
        // times deltaTime, and x and y stay put. For example, z 0, target 10, FollowSpeed 5 and a
        // 0.02 s frame give a factor of 0.1, so z becomes 1. Mathf.Lerp clamps the factor at 1,
        // which then snaps z to the target.
        cachedTransform.position = cachedTransform.position.SetZ(Mathf.Lerp(cachedTransform.position.z, Ball.Instance.CurrentPosition.z + AdditionalPosition.z, StrikerData.Instance.FollowSpeed * Time.deltaTime));
		if (RotateFoszer)
        {
			// Vector3.Angle is unsigned (0 to 180), so positions mirrored across the forward axis
			// get the same yaw. A human straight ahead of the ball, shifted by Extra, gets yaw 0.
			RotationTransform.rotation=Quaternion.Euler(0f, Vector3.Angle(Vector3.forward,cachedTransform.position-Ball.Instance.CurrentPosition.AddX(Extra)),0f);
        }
    }

    public void Jump()
    {
        // Jump only starts the animations and a sound; IsJumping is left to the jump callbacks.
        AnimationController.JumpEntry.PlayAnimation(true);
        AnimationController.RunEntry.PlayAnimation(true, true);
        AudioManagerGenerated.LaneSwitch.Play();
    }

    public void Slide()
    {
    }

    public void OnJumpStarted()
    {
        IsJumping = true;
    }

    public void OnJumpEnded()
    {
        IsJumping = false;
    }

    public void Stop()
    {
        // Disabling the component stops Update but not coroutines already running, such as a jump
        // over a sliding player.
        enabled = false;
    }

    public void StopAndIdle()
    {
        Stop();
        AnimationController.DefendIdle.PlayAnimation(true);
    }

    /// <summary>
    /// Places the human at OriginalPosition shifted along x, with z set to 0, facing +x. For
    /// example, original (1, 0, 5) with additionalX 3 gives (4, 0, 0). Stop keeps Update from
    /// pulling z back toward the ball.
    /// </summary>
    public void InitializeGoalKeeperMode(float additionalX)
    {
        var position = OriginalPosition;
        position.x += additionalX;
        position.z = 0f;
        cachedTransform.position = position;
        cachedTransform.rotation = Quaternion.Euler(0f, 90f, 0f);
        Stop();
        GoalKeeperNode.SetActive(true);
    }

    public void PlayGoalKeeperAnim(int id)
    {
        // The same id goes to both controllers so the body and the goalkeeper node play in step.
        AnimationController.PlayAnimFromID(id, false);
        GoalKeeperAnimationController.PlayAnimFromID(id, false);
    }

    public bool IsJumping;

    public Vector3 JumpOverPosition;

    public bool LogAnimation;

    public void JumpOverSlidingPlayer()
    {
        StartCoroutine(JumpOverSlidingPlayerEnumerator());
    }

    IEnumerator JumpOverSlidingPlayerEnumerator()
    {
        var startPosition = cachedTransform.position;
        var t = 0f;
        AnimationController.JumpEntry.PlayAnimation(true);

        // If the clip length is zero or less, the loop never runs and the human snaps straight to
        // JumpOverPosition.
        var duration = AnimationController.JumpEntry.Length;
        while (t < duration)
        {
            // The fraction is taken before t is advanced, so the last frame lands just short of
            // JumpOverPosition; the jump ends on it below.
            var delta = t/duration;
            t += Time.deltaTime;
            cachedTransform.position = Vector3.Lerp(startPosition, JumpOverPosition, delta);
            yield return null;
        }
        cachedTransform.position = JumpOverPosition;
        AnimationController.Stop.PlayAnimation(true);
    }
}
