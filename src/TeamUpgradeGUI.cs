/*
 * Expandable upgrade panel for three skills: reaction, shown as Power; goalkeeper, shown as Speed;
 * and object spawn, shown as Dribble. A click toggles the panel, and an upgrade press while closed
 * only opens it. Setup fills the skill letters and the next level's price from the StrikerSettings
 * modifier lists, or "Max" at the last level. A successful upgrade deducts coins and raises the
 * level; each upgrade press on the open panel saves and refreshes the labels.
 */
using UnityEngine;
using RalroRo;
using UnityEngine.UI;

public class TeamUpgradeGUI : TeamStatsGUI, IPanelBecameVisible {
	public bool isOpen;
	public float OpenHeight, CloseHeight;
	public RectTransform rectTransform;
	public RectTransform CloseTransform;
	public float CloseTransformDefaultHeight;
	public TeamSelectorGUI FavoriteTeamFlag;
	public Text PowerPriceText, SpeedPriceText, DribblePriceText;
	/// <summary>
	/// Shared by Open and Close; each stops it before starting so the two tweens never run at once.
	/// </summary>
	ActionTweenRunner runner = new ActionTweenRunner();



	public void Open()
	{
		runner.Stop();
		// Over 0.3 s, SmoothStep eases the panel height from CloseHeight to OpenHeight and the
		// close handle from 250 to 64.
		ActionTween.Start(ref runner, p=> {
			rectTransform.sizeDelta=rectTransform.sizeDelta.SetY(Mathf.SmoothStep(CloseHeight, OpenHeight, p));
			CloseTransform.sizeDelta=CloseTransform.sizeDelta.SetY(Mathf.SmoothStep(250f, 64f, p));
		}, 0.3f);
		// Set at once, not when the tween ends, so OnUpgrade treats the panel as open immediately.
		isOpen=true;

	}





	public void Close()
	{
		runner.Stop();
		// Reuses Open's lambda and differs only in the negative duration passed to
		// ActionTween.Start.
		ActionTween.Start(ref runner, p=> {
			rectTransform.sizeDelta=rectTransform.sizeDelta.SetY(Mathf.SmoothStep(CloseHeight, OpenHeight, p));
			CloseTransform.sizeDelta=CloseTransform.sizeDelta.SetY(Mathf.SmoothStep(250f, 64f, p));
		}, -0.3f);
		isOpen=false;

	}





	public void OnClick()
	{
		if (isOpen)
						Close ();
				else 
						Open ();
	}

	public void Start()
	{
		Setup ();
	}


	public void Setup()
	{
		// Overall is the rounded mean of the three levels. For example, levels 2, 3 and 3 give 8/3
		// = 2.67, which rounds to 3. SkillLetters needs an entry for every reachable level.
		Overall.text = SkillLetters [Mathf.RoundToInt ((StrikerData.Instance.ReactionSkillLevel + StrikerData.Instance.ObjectSpawnSkillLevel + StrikerData.Instance.GoalKeeperSkillLevel) / 3f)];
		Power.text = SkillLetters [StrikerData.Instance.ReactionSkillLevel];
		// Speed shows the goalkeeper level and Dribble the object-spawn level.
		Speed.text = SkillLetters [StrikerData.Instance.GoalKeeperSkillLevel];
		Dribble.text = SkillLetters [StrikerData.Instance.ObjectSpawnSkillLevel];
		var Settings = StrikerSettings.Instance;
		// A level below the last modifier index shows the next modifier's price. With 4 modifiers,
		// level 2 shows modifiers[3] and level 3 shows "Max".
		if (StrikerData.Instance.ReactionSkillLevel < Settings.PlayerReactionModifiers.Count - 1)
						PowerPriceText.text = ScriptableObjectBase<StrikerSettings>.Instance.PlayerReactionModifiers [StrikerData.Instance.ReactionSkillLevel + 1].Price.TagFormattedPrice;
				else
						PowerPriceText.text = "Max";

		if (StrikerData.Instance.GoalKeeperSkillLevel < Settings.PlayerGoalKeeperModifiers.Count - 1)
				SpeedPriceText.text = ScriptableObjectBase<StrikerSettings>.Instance.PlayerGoalKeeperModifiers [StrikerData.Instance.GoalKeeperSkillLevel + 1].Price.TagFormattedPrice;
		else
						SpeedPriceText.text = "Max";


		if (StrikerData.Instance.ObjectSpawnSkillLevel < Settings.PlayerObjectSpawnDelayModifiers.Count - 1)
				DribblePriceText.text = ScriptableObjectBase<StrikerSettings>.Instance.PlayerObjectSpawnDelayModifiers [StrikerData.Instance.ObjectSpawnSkillLevel + 1].Price.TagFormattedPrice;
		else
						DribblePriceText.text = "Max";
	
	}

	public void OnUpgrade(int stat)
	{
		if (!isOpen)
		{
			// The first press on a closed panel only opens it, without buying anything.
			OnClick();
		}
		else
		{
			var Settings = StrikerSettings.Instance;
			switch (stat)
			{
				case 0:
					if (StrikerData.Instance.ReactionSkillLevel < Settings.PlayerReactionModifiers.Count - 1)
					{
						// Coins equal to the price are enough: price 100 and 100 coins leave 0
						// coins and raise the level by one.
						if ((int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerReactionModifiers[StrikerData.Instance.ReactionSkillLevel + 1].Price <=
							StrikerData.Instance.Coins)
						{
							StrikerData.Instance.Coins -=
								(int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerReactionModifiers[StrikerData.Instance.ReactionSkillLevel + 1].Price;
							StrikerData.Instance.ReactionSkillLevel++;
						}
						else
						{
							OnNotenoughtCoin();
						}
					}
					break;

				case 1:
					if (StrikerData.Instance.GoalKeeperSkillLevel < Settings.PlayerGoalKeeperModifiers.Count - 1)
					{
						if ((int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerGoalKeeperModifiers[StrikerData.Instance.GoalKeeperSkillLevel + 1].Price <=
							StrikerData.Instance.Coins)
						{
							StrikerData.Instance.Coins -=
								(int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerGoalKeeperModifiers[StrikerData.Instance.GoalKeeperSkillLevel + 1].Price;
							StrikerData.Instance.GoalKeeperSkillLevel++;
						}
						else
						{
							OnNotenoughtCoin();
						}
					}
					break;

				case 2:
					if (StrikerData.Instance.ObjectSpawnSkillLevel < Settings.PlayerObjectSpawnDelayModifiers.Count - 1)
					{
						if ((int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerObjectSpawnDelayModifiers[StrikerData.Instance.ObjectSpawnSkillLevel + 1].Price <= StrikerData.Instance.Coins)
						{
							StrikerData.Instance.Coins -=
								(int) ScriptableObjectBase<StrikerSettings>.Instance.PlayerObjectSpawnDelayModifiers[StrikerData.Instance.ObjectSpawnSkillLevel + 1].Price;
							StrikerData.Instance.ObjectSpawnSkillLevel++;
						}
						else
						{
							OnNotenoughtCoin();
						}
					}
					break;
			}
			// Runs after every press on the open panel, including at the maximum level, with too
			// few coins or with an unknown stat.
			StrikerData.Save();
			Setup();
		}
	}




	public void OnNotenoughtCoin()
	{
		// Yes switches the main menu scroller to index 0; No does nothing.
		PopUpGUI.Show("Coins", "You do not have enought coins, Do you want to get more?",OnYes: delegate {
			RalroRoSingleton<MainMenuScrollableGUI>.Instance.CSR.SelectedIndex=0;;
		},OnNo: delegate {
		},YesText: "Yes");

	}




	public void PanelBecameVisible ()
	{
		FavoriteTeamFlag.SetAll(StrikerData.Instance.PlayerTeamIndex);
		// Removing the handler before adding it keeps exactly one subscription however often the
		// panel becomes visible.
		FavoriteTeamFlag.FlagPool.OnTeamSelected-=OnTeamSelected;
		FavoriteTeamFlag.FlagPool.OnTeamSelected+=OnTeamSelected;
	}

	void OnTeamSelected (TeamEntry obj)
	{
		StrikerData.Instance.PlayerTeamIndex=ScriptableObjectBase<TeamCatalog>.Instance.Teams.IndexOf(obj);
	}
}
