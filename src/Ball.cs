/*
 * Moves the ball through cancelable ActionManager jobs. In normal play an update job keeps it in
 * its lane at a fixed height with a small z zigzag, pulls its local x back toward 0 and lifts it
 * with the runner's bone while jumping. Lane changes, the nail, blinking, shots, catches and
 * slide-outs run as separate jobs. Their tokens are kept so a newer job or OnDisable can cancel
 * them. The static delegates cast ActionManager's object argument back to Ball to reach instance
 * methods. RestartMovement returns the ball to the middle lane and restarts the update job.
 */
using UnityEngine;
using System.Collections.Generic;
using ActionManagment;

public class Ball : RalroRoSingleton<Ball>
{
    /// <summary>
    /// Seconds of blinking after SetInvulnerable. One cycle hides for 0.05 s and shows for 0.25 s,
    /// so there are about five blinks.
    /// </summary>
    public const float InvulerableDuration = 1.5f;

    #region Nail

    /// <summary>
    /// Cancelled in EnableNail, so a repeat pickup restarts the full NailDuration rather than
    /// ending at the first timer.
    /// </summary>
    public JobCancellationToken DisableNailToken;
    private bool isNailed;
    public static System.Action<object> DisableNailAction = o =>
    {
        (o as Ball).DisableNail();
    };

    #endregion

    #region LaneChange

    public JobCancellationToken OnChangeLaneToken;
    public float NewBallLaneChangeSpeed;
    /// <summary>
    /// The lane change lerps z from the ball's z at the start to Lines[CurrentLane].
    /// </summary>
    private float startZ;
    private float endZ;
    public static System.Action<object, float> OnChangeLaneAction = (o, f) =>
    {
        (o as Ball).OnChangeLane(f);
    };
    public static System.Action<object> OnChangeLaneEndAction = o =>
    {
        (o as Ball).OnChangeLaneEnd();
    };

    #endregion

    #region Update

    public JobCancellationToken OnUpdateToken;
    public JobCancellationToken OnRotationToken;
    public static System.Action<object, float> OnUpdateAction = (o, f) =>
    {
        (o as Ball).OnUpdate(f);
    };
    public static System.Action<object, float> OnRotationAction = (o, f) =>
    {
        (o as Ball).OnRotation(f);
    };

    #endregion

    #region Blink

    public JobCancellationToken OnHideToken;
    public JobCancellationToken OnShowToken;
    public JobCancellationToken OnInvulnerableEndToken;
    private bool CanBlink;
    public static System.Action<object> OnHideAction = o =>
    {
        (o as Ball).OnHide();
    };
    public static System.Action<object> OnShowAction = o =>
    {
        (o as Ball).OnShow();
    };
    public static System.Action<object> OnInvulnerableEndAction = o =>
    {
        (o as Ball).OnInvulnerableEnd();
    };

    #endregion

    #region Follow

    public static System.Action<object> OnFollowAction = o =>
    {
        (o as Ball).OnFollow();
    };

    #endregion

    #region Lerp

    public static System.Action<object, float> LerpAction = (o, f) =>
    {
        (o as Ball).Lerp(f);
    };

    public static System.Action<object> LerpEndAction = o =>
    {
        (o as Ball).OnLerpEnd();
    };

    #endregion

    #region SlideOut

    public static System.Action<object, float> SlideOutAction = (o, f) =>
    {
        (o as Ball).SlideOut(f);
    };

    public static System.Action<object> SlideOutEndAction = o =>
    {
        (o as Ball).SlideOutEnd();
    };

    #endregion

    /// <summary>
    /// Lanes run from 0 to 2 and index Lines for their z. CurrentLane becomes the target as soon as
    /// a move starts; ActiveLane holds the lane left behind until OnChangeLaneEnd sets it to
    /// CurrentLane.
    /// </summary>
    public int ActiveLane;
    public int CurrentLane;
    public List<float> Lines;
    public float LaneSwitchThreshold;

    public Material BumpedMaterial;
    public Material CurvedMaterial;

    public Renderer Renderer;

    private Vector3 internalPosition;

    /// <summary>
    /// Scales the last argument of the lane change job, the same slot ShootTheBall fills with its
    /// duration. It is NailModifier while nailed and 1 otherwise.
    /// </summary>
    public float LaneChangeModifier
    {
        get
        {
            return isNailed ? ScriptableObjectBase<StrikerSettings>.Instance.NailModifier : 1f;
        }
    }

    /// <summary>
    /// Set to -1 or 1 during a lane change and to 0 otherwise. The zigzag runs only at 0, and the
    /// x-axis tilt in OnRotation runs only when it is nonzero.
    /// </summary>
    private int LaneSwitchingDirection;

    private Vector3 OriginalPosition;

    public GameObject NailNode;

    public void EnableNail()
    {
        DisableNailToken.Cancel();
        isNailed = true;
        NailNode.SetActive(true);
        DisableNailToken = ActionManager.CancelableAction(DisableNailAction, this, ScriptableObjectBase<StrikerSettings>.Instance.NailDuration);
    }

    public void DisableNail()
    {
        NailNode.SetActive(false);
        isNailed = false;
    }

    private void OnChangeLaneEnd()
    {
        LaneSwitchingDirection = 0;
        ActiveLane = CurrentLane;
    }

    /// <summary>
    /// Only z is written. For example, with startZ 0, endZ 2.5 and t 0.4, z becomes 1.
    /// </summary>
    public void OnChangeLane(float t)
    {
        Vector3 Position = cachedTransform.position;
        Position.z = Mathf.Lerp(startZ, endZ, t);
        cachedTransform.position = Position;
    }

    public void StartLaneChange()
    {
        OnChangeLaneToken.Cancel();
        // Starting from the current z lets a move made mid-change continue smoothly from where the
        // ball is.
        startZ = cachedTransform.position.z;
        endZ = Lines[CurrentLane];
        OnChangeLaneToken = ActionManager.CancelableAction(OnChangeLaneAction, OnChangeLaneEndAction, this, NewBallLaneChangeSpeed * LaneChangeModifier);
    }

    #region Blink

    /// <summary>
    /// Hides for 0.05 s, then OnShow re-shows the ball and hides it again after 0.25 s while
    /// CanBlink holds. Once OnInvulnerableEnd clears CanBlink, the next show calls SetVulnerable.
    /// Vulnerability therefore returns at the first show after 1.5 s, not exactly at 1.5 s.
    /// </summary>
    private void OnHide()
    {
        Renderer.enabled = false;
        OnShowToken = ActionManager.CancelableAction(OnShowAction, this, 0.05f);
    }

    private void OnShow()
    {
        Renderer.enabled = true;
        if (CanBlink)
        {
            OnHideToken = ActionManager.CancelableAction(OnHideAction, this, 0.25f);
        }
        else
        {
            GameControl.Instance.SetVulnerable();
        }
    }

    private void OnInvulnerableEnd()
    {
        CanBlink = false;
    }

    #endregion

    /// <summary>
    /// The base position from the last OnUpdate, without the zigzag offset.
    /// </summary>
    public Vector3 CurrentPosition
    {
        get
        {
            return internalPosition;
        }
    }

    public override void RalroRoAwake()
    {
        base.RalroRoAwake();
        OriginalPosition = cachedTransform.position;

        var currentBall = BallCatalog.CurrentBall;

        BumpedMaterial.mainTexture = currentBall.Texture;
        BumpedMaterial.SetTexture("_BumpMap", currentBall.Normal);
        CurvedMaterial.mainTexture = currentBall.Texture;
        CurvedMaterial.SetTexture("_BumpMap", currentBall.Normal);
    }

    public float ZigZagSpeed;
    public float ZigZagDistance;
    private float additionalZ;

    /// <summary>
    /// The previous frame's zigzag offset is removed first, so internalPosition is the base
    /// position before the new offset is applied. For example, with ZigZagDistance 1 the offset
    /// ranges from -0.5 to 0.5. With local x = 2 and deltaTime 0.02, x moves back by 0.08. While
    /// following, x sits 1 unit past the target and z matches it, with no zigzag.
    /// </summary>
    private void OnUpdate(float deltaTime)
    {
        internalPosition = cachedTransform.position.AddZ(-additionalZ);

        additionalZ = 0f;

        if (FollowTransform == null)
        {
            internalPosition.x += -cachedTransform.localPosition.x * deltaTime * 2f;

            if (LaneSwitchingDirection == 0)
            {
                additionalZ = Mathf.PingPong(Time.time * ZigZagSpeed, ZigZagDistance) - (ZigZagDistance / 2f);
            }
        }
        else
        {
            internalPosition.x = FollowTransform.position.x + 1f;
            internalPosition.z = FollowTransform.position.z;
            additionalZ = 0f;
        }

        internalPosition.y = Human.Instance.IsJumping ? Human.Instance.Bone.position.y : OriginalPosition.y;
        cachedTransform.position = internalPosition.AddZ(additionalZ);
    }

    private Vector3 previousPosition, currentPosition;

    /// <summary>
    /// Rolls the ball about world z at 100 × deltaTime × CurrentBallRotationSpeed degrees, with the
    /// sign set by which way x moved. During a lane change it also tilts about world x by 200 times
    /// the z step.
    /// </summary>
    public void OnRotation(float deltaTime)
    {
        previousPosition = currentPosition;
        currentPosition = cachedTransform.position;
        cachedTransform.Rotate(LaneSwitchingDirection != 0 ? (currentPosition.z - previousPosition.z) * 200 : 0, 0, ((currentPosition.x > previousPosition.x) ? -1 : 1) * 100  * deltaTime * GameControl.CurrentBallRotationSpeed, Space.World);
    }

    /// <summary>
    /// Guards StartRotation so repeated activations never start a second rotation job.
    /// </summary>
    private bool isRotating;

    public void StopRotation()
    {
        OnRotationToken.Cancel();
        isRotating = false;
    }

    public void StartRotation()
    {
        if (!isRotating)
        {
            isRotating = true;
            OnRotationToken = ActionManager.OnUpdate(OnRotationAction, this);
        }
    }

    /// <summary>
    /// From an edge lane only one move is possible; from the middle lane the direction is random.
    /// </summary>
    public void ForceChangeLane()
    {
        if (CurrentLane == 0)
        {
            MoveRight();
        }
        else if (CurrentLane == 2)
        {
            MoveLeft();
        }
        else if (RandomExtension.Boolean())
        {
            MoveRight();
        }
        else
        {
            MoveLeft();
        }
    }

    /// <summary>
    /// Ignored in lane 0. ActiveLane records the lane being left before CurrentLane changes.
    /// </summary>
    public void MoveLeft()
    {
        if (CurrentLane == 0)
        {
            return;
        }

        ActiveLane = CurrentLane;

        CurrentLane--;
        LaneSwitchingDirection = -1;

        StartLaneChange();
    }

    public void MoveRight()
    {
        if (CurrentLane == 2)
        {
            return;
        }

        ActiveLane = CurrentLane;

        CurrentLane++;
        LaneSwitchingDirection = 1;

        StartLaneChange();
    }

    /// <summary>
    /// Cancels every job token, so no scheduled job touches the ball while it is disabled.
    /// </summary>
    private void OnDisable()
    {
        StopRotation();
        DisableNailToken.Cancel();
        OnUpdateToken.Cancel();
        OnHideToken.Cancel();
        OnInvulnerableEndToken.Cancel();
        OnShowToken.Cancel();
        OnChangeLaneToken.Cancel();
        LerpToken.Cancel();
    }

    public void SetInvulnerable()
    {
        CanBlink = true;
        OnHide();
        OnInvulnerableEndToken = ActionManager.CancelableAction(OnInvulnerableEndAction, this, InvulerableDuration);
    }

    /// <summary>
    /// Only one move happens: from lane 0, MoveRight makes CurrentLane 1, so the second check
    /// fails.
    /// </summary>
    public void ForceMiddle()
    {
        if (CurrentLane == 0)
        {
            MoveRight();
        }
        if (CurrentLane == 2)
        {
            MoveLeft();
        }
    }

    public void ApplyPlayerMaterial()
    {
        Renderer.material = BumpedMaterial;
    }

    public void ApplyEnemyMaterial()
    {
        Renderer.material = CurvedMaterial;
    }

    private Vector3 startPosition;
    private Vector3 endPosition;

    public float LerpDuration;
    private Transform FollowTransform;
    public JobCancellationToken LerpToken;

    /// <summary>
    /// The update job is cancelled so OnUpdate does not overwrite the lerp. When the lerp ends,
    /// OnLerpEnd notifies the current controller.
    /// </summary>
    public void ShootTheBall(float calculatedX, float calculatedY, float calculatedZ, float duration)
    {
        AudioManagerGenerated.LaneSwitch.Play();
        OnUpdateToken.Cancel();
        startPosition = cachedTransform.position;
        endPosition = new Vector3(calculatedX, calculatedY, calculatedZ);
        LerpToken = ActionManager.CancelableAction(LerpAction, LerpEndAction, this, duration);
    }

    /// <summary>
    /// The old update job is cancelled before a new one starts, so only one runs.
    /// </summary>
    public void RestartMovement()
    {
        CurrentLane = 1;
        ActiveLane = CurrentLane;
        cachedTransform.position = OriginalPosition;
        FollowTransform = null;
        ApplyPlayerMaterial();
        cachedGameObject.layer = Layers.BALL_LAYER;
        OnUpdateToken.Cancel();
        OnUpdateToken = ActionManager.OnUpdate(OnUpdateAction, this);
    }

    public void FollowXZ(Transform target)
    {
        FollowTransform = target;
        ApplyEnemyMaterial();
        cachedGameObject.layer = 0;
        OnUpdateToken.Cancel();
        OnUpdateToken = ActionManager.OnUpdate(OnUpdateAction, this);
    }

    private Vector3 AdditionalCatch;

    /// <summary>
    /// The ball is pinned to the target plus the offset each late update and leaves the ball layer.
    /// </summary>
    public void Catch(Transform target, Vector3 additionalCatchPosition)
    {
        AdditionalCatch = additionalCatchPosition;
        StopRotation();
        FollowTransform = target;
        ApplyEnemyMaterial();
        cachedGameObject.layer = 0;
        OnUpdateToken.Cancel();
        OnUpdateToken = ActionManager.OnLateUpdate(OnFollowAction, this);
    }

    public void OnFollow()
    {
        cachedTransform.position = FollowTransform.position + AdditionalCatch;
    }

    private void Lerp(float f)
    {
        cachedTransform.position = Vector3.Lerp(startPosition, endPosition, f);
    }

    private void OnLerpEnd()
    {
        GameControl.CurrentController.OnBallShootedEnd();
    }

    private Vector3 slideOutStartPosition, slideOutEndPosition;

    private void SlideOut(float f)
    {
        cachedTransform.position = Vector3.Lerp(slideOutStartPosition, slideOutEndPosition, f);
    }

    private void SlideOutEnd()
    {
    }

    /// <summary>
    /// Lerps z to -2 while keeping x and y, replacing the update job. SlideOutEnd does nothing, so
    /// the ball stays there.
    /// </summary>
    public void StartSlideOut(float duration)
    {
        AudioManagerGenerated.LaneSwitch.Play();
        slideOutStartPosition = cachedTransform.position;
        slideOutEndPosition = cachedTransform.position.SetZ(-2f);
        OnUpdateToken.Cancel();
        OnUpdateToken = ActionManager.CancelableAction(SlideOutAction, SlideOutEndAction, this, duration);
    }
}
