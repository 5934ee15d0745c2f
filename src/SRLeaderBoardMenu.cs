/*
 * Hooks static handlers onto the load and cancel events of SRLeaderBoardManager and keeps the
 * action passed to Show. The instance Show activates cachedGameObject, the cancel handler writes a
 * log line, and the other handlers have empty bodies.
 */
using System;
using UnityEngine;
public class SRLeaderBoardMenu : RalroRoSingleton<SRLeaderBoardMenu>
{
	static readonly Vector3 StartPosition = new Vector3(0.5f,0.5f,1);
	static readonly Vector3 Step = new Vector3(0,0.055f,0);
	static int ElemCount;
	static float deltaY;
	static float lastPosY;
	static float startPosY;
	static Vector3 ActiveSettingPos;
	static Vector3 InActiveSettingPos;
	static Action BackToMenuAction;
	public Color Orange;
	public Color Blue;
	bool scrolled;
	/// <summary>
	/// The handlers are taken off before they are added, so however many calls each runs once per
	/// event.
	/// </summary>
	public static void Show(Action backAction)
	{
		SRLeaderBoardManager.OnLeaderBoardLoaded -= OnLeaderBoardLoaded;
		SRLeaderBoardManager.OnLeaderBoardLoadCancelled -= OnLeaderBoardCancelled;
		SRLeaderBoardManager.OnLeaderBoardLoaded += OnLeaderBoardLoaded;
		SRLeaderBoardManager.OnLeaderBoardLoadCancelled += OnLeaderBoardCancelled;
		// Each call replaces the stored action.
		BackToMenuAction = backAction;
	}
	int selectedCountry;
	public void OnDestroy()
	{
	}
	static void OnLeaderBoardLoaded()
	{
	}
	void ChangeSelection(string id)
	{
	}

	/// <summary>
	/// Only writes a message to the Unity log.
	/// </summary>
	static void OnLeaderBoardCancelled()
	{
		Debug.Log("cancelled");
	}
	void OnEnable()
	{
	}

	static void OnInviteButton(string name)
	{
	}

	public void Show()
	{
		cachedGameObject.SetActive(true);
	}


}
