/*
 * Runs the game-over screen: on show it fills in flags, final goals, score and coins, and may show
 * an interstitial ad. Menu and Restart both run one coroutine that counts the score down to 0
 * while coins count up, then calls Common.LoadMenu or Common.Restart. The double-coins button
 * plays a rewarded video and, in its callback, doubles Points and recomputes the displayed totals.
 * RefreshGUI and RecalculateCoins set TotalScore, CoinsBeforeBonus and CoinsAfterBonus, which the
 * coroutine animates between.
 */
using RalroRo;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameOverGUI : BaseGUI<GameOverGUI>
{
    [HierarchyResolve] public RuntimeRawImage PlayerTeamFlag;

    [HierarchyResolve] public RuntimeRawImage EnemyTeamFlag;

    [HierarchyResolve] public Text FinalScore;

    [HierarchyResolve] public Text TotalScoreText;
    [HierarchyResolve] public Text TotalCoinsText;

    [HierarchyResolve] public Text DoubleCoinText;

    [HierarchyResolve] public GameObject Restart;

    [HierarchyResolve] public GameObject DoubleCoin;

    private bool SpeedUpCoin = false;
    private int TotalScore;
    /// <summary>
    /// CoinsAfterBonus is the stored balance, which already includes this game's score.
    /// CoinsBeforeBonus is that balance minus the score, so a balance of 500 with a score of 120
    /// first shows 380.
    /// </summary>
    private int CoinsBeforeBonus;
    private int CoinsAfterBonus;

    private bool coinEnumFinished = false;
    private bool coinEnumRunning = false;

    /// <summary>
    /// Static, so it carries across shows. It counts shows that ended without an interstitial, and
    /// resets to 0 when one is shown.
    /// </summary>
    private static int SimulateCount = 0;

    public void OnCoinSpeederDown()
    {
        SpeedUpCoin = true;
    }

    public void OnCoinSpeederUp()
    {
        SpeedUpCoin = false;
    }

    public void OnMenuButton()
    {
        StartCoroutine(GenerateCoinFromScore(Common.LoadMenu));
    }

    public void OnRestartButton()
    {
        StartCoroutine(GenerateCoinFromScore(Common.Restart));
    }

    public void OnDoubleCoins()
    {
        // The callback hides the DoubleCoin button so it can't be used again. It then doubles
        // Points on the current stat and rewrites the score and coin texts.
        StrikerAds.ShowVideoIfReady(GameControl.CurrentGameStat.Score, () =>
        {
            DoubleCoin.SetActive(false);
            var tempStat = GameControl.CurrentGameStat;
            tempStat.Points = tempStat.Points * 2;
            RecalculateCoins();
        });
    }

    public override bool show()
    {
        var super = base.show();
        // The screen refreshes only when the base show reports success.
        if(super)
            RefreshGUI();

        return super;
    }

    void RefreshGUI()
    {
        var tempStat = GameControl.CurrentGameStat;

        // Restart is hidden in tournament mode, leaving only the menu exit.
        Restart.SetActive(!GameControl.IsTournamentMode);
        DoubleCoin.SetActive(StrikerAds.IsVideoReadyToWatch);

        PlayerTeamFlag.textureObj = TeamCatalog.PlayerTeam.FlagBundleObject;
        EnemyTeamFlag.textureObj = TeamCatalog.EnemyTeam.FlagBundleObject;

        FinalScore.text = tempStat.PlayerGoals + ":" + tempStat.EnemyGoals;

        TotalScore = tempStat.Score;
        TotalScoreText.text = TotalScore.ToStringFast();
        DoubleCoinText.text = TotalScore.ToStringFast();

        CoinsAfterBonus = StrikerData.Instance.Coins;
        CoinsBeforeBonus = CoinsAfterBonus - tempStat.Score;
        TotalCoinsText.text = CoinsBeforeBonus.ToStringFast();

        // Tries an ad on a 50% roll, or always when SimulateCount is odd. Say a roll fails and the
        // count becomes 1. The next show then tries for sure; if no ad is ready, the count becomes
        // 2 and the following show depends on the roll again.
        if (RandomExtension.Percentage(50) || SimulateCount % 2 == 1)
        {
            if (StrikerAds.IsInterstitalReadyToWatch)
            {
                SimulateCount = 0;
                StrikerAds.ShowInterstitial();
                // Returning here skips the increment, so the count stays at 0 after an ad.
                return;
            }
        }

        SimulateCount++;
    }

    private void RecalculateCoins()
    {
        var tempStat = GameControl.CurrentGameStat;

        TotalScore = tempStat.Score;
        TotalScoreText.text = TotalScore.ToStringFast();

        CoinsAfterBonus = StrikerData.Instance.Coins;
        CoinsBeforeBonus = CoinsAfterBonus - tempStat.Score;
        TotalCoinsText.text = CoinsBeforeBonus.ToStringFast();
    }

    /// <summary>
    /// Runs on unscaled time, so it still plays while the game is paused; each loop lasts about 0.5
    /// s because t grows at double speed. Runs once: a later Menu or Restart press is ignored.
    /// </summary>
    IEnumerator GenerateCoinFromScore(System.Action onEnd)
    {
        if (coinEnumRunning)
            yield break;
        coinEnumRunning = true;
        float t = 0;

        while (t < 1)
        {
            // With a score of 120 and coins going from 380 to 500, t = 0.5 shows 60 and 440. The
            // int cast truncates.
            TotalScoreText.text = ((int)Mathf.Lerp(TotalScore, 0, t)).ToStringFast();
            TotalCoinsText.text = ((int)Mathf.Lerp(CoinsBeforeBonus, CoinsAfterBonus, t)).ToStringFast();
            t += Time.unscaledDeltaTime * 2;
            yield return null;
        }

        // The loop stops before drawing t = 1, so the exact end values are written here.
        TotalScoreText.text = "0";
        TotalCoinsText.text = CoinsAfterBonus.ToStringFast();

        t = 0;
        // Holds for about 0.15 s of unscaled time before calling onEnd.
        while (t < 0.15)
        {
            t += Time.unscaledDeltaTime;
            yield return null;
        }
        onEnd();
    }

}
