/*
 * Runs the kick-off, goal and win cutscenes as a scene singleton. At awake it picks one model for
 * each of five player slots from the team distribution and shows it. Each start method chooses
 * which slots and props to show, places the cutscene camera, hides GameNode, shows this object and
 * switches the player material. The kick-off and goal coroutines wait until the clip ends or the
 * screen is tapped, then restore GameNode and invoke the stored callback. The win path instead
 * opens GameOverGUI after two seconds and leaves GameNode hidden.
 */
using System.Collections;
using RalroRo;
using UnityEngine;
using System;

public class KickOffAnimator : BaseSingleton<KickOffAnimator>
{
	public Animation KickOffAnimation;
	public Camera KickOffCamera;
    
    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "000", "player" })]
    public GameObject[] p1;
    
    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "001", "player" })]
    public GameObject[] p2;
    
    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "002", "player" })]
    public GameObject[] p3;

    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "003", "player" })]
    public GameObject[] p4;

    [HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "004", "player" })]
    public GameObject[] p5;

    /// <summary>
    /// Set in RalroRoAwake; ActivatePlayer maps slot ids 0 to 4 onto these in order.
    /// </summary>
    GameObject chosenP1;
    GameObject chosenP2;
    GameObject chosenP3;
    GameObject chosenP4;
    GameObject chosenP5;

	[HierarchyResolve(FilterType = HierarchyFilterTypeEnum.Contains, Patterns = new[] { "Shadow0" })]
	public GameObject[] Shadows;
	[HierarchyResolve]
	public GameObject Ball;
	[HierarchyResolve]
	public GameObject BallShadow;
	[HierarchyResolve]
	public GameObject middle_circle;
	[HierarchyResolve]
	public GameObject Cup;
	

	public Vector3 KickOffPosition;
	public Quaternion KickOffRotation;
	public Vector3 JoyPosition;
	public Quaternion JoyRotation;
	/// <summary>
	/// Holds the callback of the cutscene started last; a coroutine reads it only when it finishes.
	/// </summary>
	Action OnEndAction;
	public override void RalroRoAwake ()
	{
		base.RalroRoAwake ();
		var teamEntry = TeamCatalog.PlayerTeam;
		// Each slot draws its own index, so the slots can show different variants. Each p array
		// must cover every index the distribution can return.
		chosenP1 = p1[teamEntry.RandomIndexFromDistribution];
		chosenP1.SetActive(true);
		chosenP2 = p2[teamEntry.RandomIndexFromDistribution];
		chosenP2.SetActive(true);
		chosenP3 = p3[teamEntry.RandomIndexFromDistribution];
		chosenP3.SetActive(true);
		chosenP4 = p4[teamEntry.RandomIndexFromDistribution];
		chosenP4.SetActive(true);
		chosenP5 = p5[teamEntry.RandomIndexFromDistribution];
		chosenP5.SetActive(true);
	}
	
	public void StartKickOffAnimation(bool playerTeam, Action OnEnd)
	{
		OnEndAction=OnEnd;
		ActivatePlayer(0, true);
		ActivatePlayer(1, true);
		ActivatePlayer(2, true);
		ActivatePlayer(3, true);
		ActivatePlayer(4, true);
		Cup.SetActive (false);
		Ball.SetActive (true);
		BallShadow.SetActive (true);
		middle_circle.SetActive (true);
		KickOffCamera.transform.position = KickOffPosition;
		KickOffCamera.transform.rotation = KickOffRotation;
		SceneReferenceManager.Instance.GameNode.SetActive (false);
		cachedGameObject.SetActive (true);
        SceneReferenceManager.SwitchPlayerMaterial(playerTeam);
		// Starts on the looping clip; the coroutine then cross-fades to the main clip.
		KickOffAnimation.Play ("Looping");
		// Started by name, so renaming the Play method breaks this call without a compile error.
		StartCoroutine ("Play");
	}

    IEnumerator Play()
	{
		RalroRoSingleton<InGameGUI>.Instance.ShowTapToSkip ();
        KickOffAnimation.CrossFade("Take 001");
		// The cutscene ends when the clip stops or on the first tap or click after it started,
		// whichever comes first; the frame's wait keeps the tap that skipped one cutscene from
		// skipping the next.
		yield return null;
		while(KickOffAnimation.isPlaying && !Input.GetMouseButtonDown(0))
			yield return null;
		RalroRoSingleton<InGameGUI>.Instance.HideTapToSkip ();

		cachedGameObject.SetActive (false);
		SceneReferenceManager.Instance.GameNode.SetActive (true);

		// Invoked without a null check, so callers must pass a callback.
		OnEndAction();
	}

	public void ActivatePlayer(int id, bool isActive)
	{
		// Shadows needs an entry for every id passed; an id outside 0 to 4 changes only its
		// shadow.
		Shadows[id].SetActive(isActive);
		switch(id)
		{
		case 0:
			chosenP1.SetActive(isActive);
			break;
		case 1:
			chosenP2.SetActive(isActive);
			break;
		case 2:
			chosenP3.SetActive(isActive);
			break;
		case 3:
			chosenP4.SetActive(isActive);
			break;
		case 4:
			chosenP5.SetActive(isActive);
			break;
		}
	}
	
	public void StartGoalAnimation(bool playerTeam, Action OnEnd)
	{
		OnEndAction=OnEnd;
		// The goal scene shows only slots 2 and 3, with no ball, ball shadow or centre circle.
		ActivatePlayer(0, false);
		ActivatePlayer(1, false);
		ActivatePlayer(2, true);
		ActivatePlayer(3, true);
		ActivatePlayer(4, false);
		Cup.SetActive (false);
		Ball.SetActive (false);
		BallShadow.SetActive (false);
		middle_circle.SetActive (false);
		KickOffCamera.transform.position = JoyPosition;
		KickOffCamera.transform.rotation = JoyRotation;
		SceneReferenceManager.Instance.GameNode.SetActive (false);
		cachedGameObject.SetActive (true);
        SceneReferenceManager.SwitchPlayerMaterial(playerTeam);
		StartCoroutine (GoalAnim ());
	}
	
	/// <summary>
	/// Same wait-and-restore sequence as Play, on the win clip.
	/// </summary>
	IEnumerator GoalAnim()
	{
		RalroRoSingleton<InGameGUI>.Instance.ShowTapToSkip ();
        KickOffAnimation.CrossFade("win");
		yield return null;
		while(KickOffAnimation.isPlaying && !Input.GetMouseButtonDown(0))
			yield return null;
		RalroRoSingleton<InGameGUI>.Instance.HideTapToSkip ();
		
		cachedGameObject.SetActive (false);
		SceneReferenceManager.Instance.GameNode.SetActive (true);
		
		OnEndAction();
	}


    public IEnumerator WinAnim()
    {
        // Plays without a cross-fade and shows GameOverGUI after a fixed two seconds, whatever the
        // clip length; there is no tap-to-skip and no callback.
        KickOffAnimation.Play("win");
        yield return new WaitForSeconds(2f);
        GameOverGUI.Show();
    }


    public void ShowWinAnim()
    {
        ActivatePlayer(0, true);
        ActivatePlayer(1, true);
        ActivatePlayer(2, true);
        ActivatePlayer(3, true);
        ActivatePlayer(4, true);
        Cup.SetActive (false);
        Ball.SetActive (true);
        BallShadow.SetActive (true);
        middle_circle.SetActive (true);
        KickOffCamera.transform.position = KickOffPosition;
        KickOffCamera.transform.rotation = KickOffRotation;
        cachedGameObject.SetActive (true);

        SceneReferenceManager.Instance.GameNode.SetActive (false);
        // The material follows whether the player's team won the finished game.
        SceneReferenceManager.SwitchPlayerMaterial(GameControl.CurrentGameStat.PlayerTeamWon);
        StartCoroutine(WinAnim());
    }
	
}
