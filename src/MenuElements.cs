/*
 * Holds inspector references to the main menu's blocks, buttons, four leaderboard entries and
 * latest result element. Start sets the target frame rate to 60 before calling Refresh. The
 * leaderboard-loaded handler fills the board and then refreshes the latest result, and the
 * data-loaded handler refreshes it whatever type is passed.
 */
using System;
using UnityEngine;

public class MenuElements : MonoBehaviour
{
	public GameObject DownBlock;
	public GameObject UpperBlock;
	public GUITexture ShopButton;
	public GUITexture SettingsButton;
	public GUITexture OptionsButton;
	public GUITexture HowToButton;
	public GUITexture LeaderBoardBlock;
	public LeaderBoardMenuElement LeaderBoardOwn;
	public LeaderBoardMenuElement LeaderBoard1;
	public LeaderBoardMenuElement LeaderBoard2;
	public LeaderBoardMenuElement LeaderBoard3;
	public GUITexture CountryChangeBlock;
	public GUITexture FacebookText;
	public ResultMenuElement LatestResult;
	
	void Start () 
	{
		Application.targetFrameRate = 60;

		Refresh();
	}

	private void Refresh ()
	{
	}

	private void OnLeaderBoardLoaded()
	{
		FillLeaderBoard();

		RefreshLatestResult();
	}
	
	private void OnDataLoaded(Type type)
	{
		RefreshLatestResult();
	}

	void Update ()
	{
	}

	void StartGame ()
	{

	}

	void FillLeaderBoard()
	{
	}

	private void RefreshLatestResult()
	{
	}

	void OnDestroy ()
	{
		
	}
}
