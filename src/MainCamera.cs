/*
 * Switches the camera between fixed attack and defend views and, through StartLerp, eases it from
 * DefendStartPosition to DefendPosition over LerpDuration as an ActionManager job. When the job
 * ends, GameManager.BulletTime is called with 1 and LerpEndDuration. Each Update replaces the
 * camera's z with the ball's current z.
 */
using System;
using UnityEngine;
using ActionManagment;

public class MainCamera : BaseSingleton<MainCamera>
{
	protected JobCancellationToken OnLerpToDefendPositionToken;

	private Vector3 startPosition;
	private Vector3 endPosition;

	public float LerpDuration;
	public float LerpEndDuration;
	
	public Vector3 AttackPosition;
	public Quaternion AttackRotation;

	public Vector3 DefendStartPosition;
	public Vector3 DefendPosition;
	public Quaternion DefendRotation;

	/// <summary>
	/// These static delegates take the camera as their object argument and cast it back, so one
	/// pair of delegates serves every MainCamera.
	/// </summary>
	private static Action<object, float> OnLerpToDefendPositionAction = (o, delta) => ((MainCamera)o).OnLerpToDefendPosition(delta);
	private static Action<object> OnLerpToDefendPositionEndAction = (o) => ((MainCamera)o).OnLerpToDefendPositionEnd();

	private void OnLerpToDefendPosition(float delta)
	{
		cachedTransform.position = Vector3.Lerp(DefendStartPosition, DefendPosition, delta);
	}

	private void OnLerpToDefendPositionEnd()
	{
		GameManager.BulletTime(1, LerpEndDuration);
	}

	public void StartLerp ()
	{
		startPosition = cachedTransform.position;

		// The previous job is cancelled first so that two lerps never write the position at the
		// same time.
		OnLerpToDefendPositionToken.Cancel();
		OnLerpToDefendPositionToken = ActionManager.CancelableAction(OnLerpToDefendPositionAction, OnLerpToDefendPositionEndAction,
			this, LerpDuration, true);
	}

	void OnDisable ()
	{
		OnLerpToDefendPositionToken.Cancel();
	}

	public void SetAttackView ()
	{
		cachedTransform.position = AttackPosition;
		cachedTransform.rotation = AttackRotation;
	}

	public void SetDefendView ()
	{
		cachedTransform.position = DefendStartPosition;
		cachedTransform.rotation = DefendRotation;
	}

	public void Update()
	{
		cachedTransform.position = cachedTransform.position.SetZ (Ball.Instance.CurrentPosition.z);
	}
}
