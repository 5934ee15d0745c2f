/*
 * Covers coin rewards on the saved StrikerData. A rewarded video adds coins only when the pop-up's
 * claim button is pressed. Consuming an achievement category completes the achievements that reach
 * their value, pays each reward once, rolls up into the Play category and reports full progress
 * under the platform id.
 */
using Player;
using RalroRo;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issue 11: the rewarded video's claim and the achievements, over the saved player data.
/// </summary>
public class ServicesRewardTests : GameTest
{
    [Fact]
    public void RewardedVideoAddsTheCoinsOnlyWhenClaimIsPressed()
    {
        // The pop-up is built and activated before the video is asked for, and its claim button is
        // then checked.
        PopUpGUI popUp = (PopUpGUI)Placeholders.Build(typeof(PopUpGUI), "PopUp", null);
        popUp.gameObject.SetActive(true);
        int coins = StrikerData.Instance.Coins;
        bool rewarded = false;

        Assert.True(StrikerAds.ShowVideoIfReady(250, () => rewarded = true));
        Assert.True(popUp.YesButton.gameObject.activeSelf);
        Assert.Equal("Claim", popUp.YesText.text);
        // Showing the video alone adds no coins; only OnYesButton adds the 250 and runs the
        // callback.
        Assert.Equal(coins, StrikerData.Instance.Coins);

        popUp.OnYesButton();
        Assert.Equal(coins + 250, StrikerData.Instance.Coins);
        Assert.True(rewarded);
    }

    [Fact]
    public void ConsumeCompletesAtTheValuePaysOnceReportsAndRollsUp()
    {
        GameCenterProxy.Login();
        // A category that the shipped achievements leave alone.
        Achievements.Instance.AchievementList.Add(NewAchievement("lose_3", AchievementCategoryType.Play_Loose, 30));
        Achievements.Instance.AchievementList.Add(NewAchievement("play_3", AchievementCategoryType.Play, 5));
        int coins = StrikerData.Instance.Coins;

        // A count of 2 stays below the value 3, so lose_3 stays open. The calls after that
        // complete it, and the payment is still made only once.
        Achievements.Consume(AchievementCategoryType.Play_Loose, 2);
        Assert.False(Achievements.Contains("lose_3"));
        Achievements.Consume(AchievementCategoryType.Play_Loose);
        Achievements.Consume(AchievementCategoryType.Play_Loose);

        Assert.True(Achievements.Contains("lose_3"));
        Assert.True(Achievements.Contains("play_3"));
        // That is 30 for lose_3 plus 5 for play_3, which the losses complete through the Play
        // category.
        Assert.Equal(coins + 35, StrikerData.Instance.Coins);
        Assert.Equal(100.0, Social.ReportedProgress["google_lose_3"]);
        Assert.Equal(100.0, Social.ReportedProgress["google_play_3"]);
    }

    /// <summary>
    /// Every built achievement has value 3, and its platform id is the id with a prefix, the key
    /// under which its progress is read back.
    /// </summary>
    private static Achievement NewAchievement(string id, ID4 category, int reward)
    {
        return new Achievement
        {
            ID = id,
            ID4 = (int)category,
            Value = 3,
            Reward = reward,
            Name = new LanguageKey(id),
            PlatformID = new AchievementPlatformID { GoogleID = "google_" + id }
        };
    }
}
