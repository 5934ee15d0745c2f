/*
 * Drives the in-match HUD: score, team names and flags, time left with a per-second danger pop and
 * tick, distance, and coin balance. It also holds the four coloured floating-text pools and the
 * FloatDuration that FloatingText reads. EditorSetup precaches those pools under PoolNode and
 * looks up the score and team fields by child name. A countdown coroutine animates clock images
 * and pointers, then calls a stored callback. Timed jobs and coroutines also hide the swipe arrow
 * and the middle notification.
 */
using RalroRo;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using ActionManagment;

public class InGameGUI : BaseGUI<InGameGUI>
{
    /// <summary>
    /// The parent passed to each colour pool's Precache.
    /// </summary>
    [HierarchyResolve] public Transform PoolNode;

    public Text Score;
    [HierarchyResolve(Pattern = "Score", FilterType = HierarchyFilterTypeEnum.Contains)] public PopScaler ScorePopScaler;
    public Text PlayerTeamScore;
    public Text PlayerTeamScoreShadow;
    public Text PlayerTeamName;
    public RuntimeRawImage PlayerTeamFlag;

    public Text EnemyTeamScore;
    public Text EnemyTeamScoreShadow;
    public Text EnemyTeamName;
    public RuntimeRawImage EnemyTeamFlag;

    public RectTransform NotificationParent;
    public FloatingTextPoolHolder WhiteText;
    public FloatingTextPoolHolder YellowText;
    public FloatingTextPoolHolder GreenText;
    public FloatingTextPoolHolder RedText;
    /// <summary>
    /// Seconds each floating text takes to rise and fade.
    /// </summary>
    public float FloatDuration;
    [HierarchyResolve] public Text Meter;
    [HierarchyResolve] public Text TimeLeft;

    [HierarchyResolve] public Text Balance;

    public PopScaler TimeLeftPopper;

    [HierarchyResolve] public GameObject Clocks;
    /// <summary>
    /// The countdown indexes ClockImages and ClockPointers together, so ClockPointers needs at
    /// least as many entries as ClockImages.
    /// </summary>
    [HierarchyResolve(ReferenceObjectName = "Clocks", Pattern = "Clock", FilterType = HierarchyFilterTypeEnum.Contains, Order = 1)] public Image[] ClockImages;
    [HierarchyResolve(ReferenceObjectName = "Clocks", Pattern = "Pointer", FilterType = HierarchyFilterTypeEnum.Contains, Order = 1)] public RectTransform[] ClockPointers;

    public RectTransform SwipeDirectionImage;

    [HierarchyResolve] public Text MiddleNotificationText;

    [HierarchyResolve] public Text OvertimeText;

    /// <summary>
    /// The last whole second at which the danger pop and tick played.
    /// </summary>
    private int previousTime = 0;
    private Coroutine countDown = null;
    /// <summary>
    /// Replaced by each StartCountDown and called when that countdown reaches zero.
    /// </summary>
    private Action OnCountDownFinish;

    protected JobCancellationToken HideMiddleNotificationToken;

    [HierarchyResolve] public GameObject TapToSkip;

    protected static Action<object> HideMiddleNotificationAction = (o) => ((InGameGUI)o).HideMiddleNotificationText();

    public override void EditorSetup()
    {
        base.EditorSetup();

        WhiteText.Precache(PoolNode);
        YellowText.Precache(PoolNode);
        GreenText.Precache(PoolNode);
        RedText.Precache(PoolNode);

        // Searches children, inactive ones included, for each field by exact object name.
        Score = GetComponentsInChildren<Text>(true).Find((p) => p.name == "Score");
        PlayerTeamScore = GetComponentsInChildren<Text>(true).Find((p) => p.name == "PlayerTeamScore");
        PlayerTeamScoreShadow = GetComponentsInChildren<Text>(true).Find((p) => p.name == "PlayerTeamScoreShadow");
        PlayerTeamName = GetComponentsInChildren<Text>(true).Find((p) => p.name == "PlayerTeamName");
        PlayerTeamFlag = GetComponentsInChildren<RuntimeRawImage>(true).Find((p) => p.name == "PlayerTeamFlag");
        EnemyTeamScore = GetComponentsInChildren<Text>(true).Find((p) => p.name == "EnemyTeamScore");
        EnemyTeamScoreShadow = GetComponentsInChildren<Text>(true).Find((p) => p.name == "EnemyTeamScoreShadow");
        EnemyTeamName = GetComponentsInChildren<Text>(true).Find((p) => p.name == "EnemyTeamName");
        EnemyTeamFlag = GetComponentsInChildren<RuntimeRawImage>(true).Find((p) => p.name == "EnemyTeamFlag");
    }

    public void ShowOvertime(bool isKnockOut)
    {
        // Returns early while the text is already shown. isKnockOut chooses the "golden_goal" key;
        // otherwise "overtime" is used.
        if (OvertimeText.gameObject.activeInHierarchy)
            return;

        OvertimeText.gameObject.SetActive(true);
        OvertimeText.text = LanguageManager.Get(isKnockOut ? "golden_goal" : "overtime");
    }

    public override void OnSingletonInitComplete()
    {
        base.OnSingletonInitComplete();
        RefreshSetup();
    }
    private void RefreshSetup()
    {
        var tempPlayerTeam = TeamCatalog.PlayerTeam;
        PlayerTeamName.text = tempPlayerTeam.ShortName.Value;
        PlayerTeamFlag.textureObj = tempPlayerTeam.FlagBundleObject;

        var tempEnemyTeam = TeamCatalog.EnemyTeam;
        EnemyTeamName.text = tempEnemyTeam.ShortName.Value;
        EnemyTeamFlag.textureObj = tempEnemyTeam.FlagBundleObject;
    }

    public void RefreshGUI()
    {
        Score.text = GameControl.CurrentGameStat.Score.ToStringFast();
        // The time is truncated, so 9.7 seconds shows "9 s".
        var currentTime = (int)GameControl.TimeLeft;
        TimeLeft.color = GameControl.IsTimeDanger ? Color.red : Color.white;
        TimeLeft.text = currentTime.ToStringFast() + " s";

        if (GameControl.IsTimeDanger)
        {
            // Pops and ticks only when the whole second changes. For example, 9.9 and 9.1 both
            // give 9, so there is one tick.
            if (previousTime != currentTime)
            {
                previousTime = currentTime;
                TimeLeftPopper.Pop();
                AudioManagerGenerated.Clock_Tick.Play();
            }
        }

        Meter.text = ((int)GameControl.Meter).ToStringFast() + " m";
        Balance.text = StrikerData.Instance.SerializedCoins.ToStringFast();
    }

    public void PopScore()
    {
        ScorePopScaler.Pop();
    }

    public void SetPlayerTeamScore(int score)
    {
        // Writes through the singleton instance rather than this.
        RalroRoSingleton<InGameGUI>.Instance.PlayerTeamScore.text = score.ToStringFast();
        RalroRoSingleton<InGameGUI>.Instance.PlayerTeamScoreShadow.text = score.ToStringFast();
    }

    public void SetEnemyTeamScore(int score)
    {
        RalroRoSingleton<InGameGUI>.Instance.EnemyTeamScore.text = score.ToStringFast();
        RalroRoSingleton<InGameGUI>.Instance.EnemyTeamScoreShadow.text = score.ToStringFast();
    }

    public void OnPauseButton()
    {
        Hide();
        BaseGUI<PauseGUI>.Show();
    }

    public void StartCountDown(float duration, bool unscaled, Action onFinish)
    {
        OnCountDownFinish = onFinish;
        // Stopping the earlier coroutine means its callback never runs; only the newest onFinish
        // fires.
        if (countDown != null)
            StopCoroutine(countDown);
        countDown = StartCoroutine(CountDownEnumerator(duration, unscaled));
    }

    IEnumerator CountDownEnumerator(float duration, bool unscaled)
    {
        Clocks.SetActive(true);
        for (int i = 0; i < ClockImages.Length; i++)
            ClockImages[i].fillAmount = 1;
        float t = duration;
        while (t > 0)
        {
            // Unscaled time keeps the countdown running when the time scale is 0.
            t -= unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            // Runs from 1 toward 0. With a duration of 3, after 1.5 s it gives 0.5: a half fill
            // and the pointer at 180 degrees.
            var normalizedT = t / duration;
            for (int i = 0; i < ClockImages.Length; i++)
            {
                ClockImages[i].fillAmount = normalizedT;
                ClockPointers[i].rotation = Quaternion.Euler(0, 0, normalizedT * 360);
            }
            yield return null;
        }
        // The clocks are hidden before the callback runs, so a countdown the callback starts
        // keeps running.
        EndCountDown();
        OnCountDownFinish();
    }

    private void EndCountDown()
    {
        if (countDown != null)
            StopCoroutine(countDown);
        Clocks.SetActive(false);
    }

    /// <summary>
    /// Hides the clocks and stops the countdown without calling its callback.
    /// </summary>
    public void StopCountDown()
    {
        EndCountDown();
    }

    public void ShowSwipeDirection(bool isUp, int lane)
    {
        SwipeDirectionImage.gameObject.SetActive(true);

        float angle = 0;

        // Lane 0 points the arrow at 180 degrees when isUp is true, otherwise 0. Lane 1 uses 135
        // or 90, and any other lane uses -135 or -90.
        if (lane == 0)
        {
            angle = isUp ? 180 : 0;
        }
        else
        {
            angle = (90 + (isUp ? 45 : 0)) * (lane == 1 ? 1 : -1);
        }

        SwipeDirectionImage.rotation = Quaternion.Euler(0, 0, angle);

        // A newer arrow restarts the hide timer, so it shows for its own half second.
        StopCoroutine("TurnOffSwipeDirection");
        // Started by its string name because StopCoroutine with a string only stops coroutines
        // started that way.
        StartCoroutine("TurnOffSwipeDirection");
    }

    IEnumerator TurnOffSwipeDirection()
    {
        // WaitForSeconds uses scaled time, so the arrow stays visible while the time scale is 0.
        yield return new WaitForSeconds(0.5f);
        SwipeDirectionImage.gameObject.SetActive(false);
    }

    public void ShowMiddleNotificationText(string text, float duration = -1)
    {
        MiddleNotificationText.gameObject.SetActive(true);

        MiddleNotificationText.text = text;

        // Any pending hide is cancelled first. A duration of zero or less, including the default
        // of -1, keeps the text up until HideMiddleNotificationText is called.
        HideMiddleNotificationToken.Cancel();
        if (duration > 0)
            HideMiddleNotificationToken = ActionManager.CancelableAction(HideMiddleNotificationAction, this, duration, false);
    }

    public void HideMiddleNotificationText()
    {
        MiddleNotificationText.gameObject.SetActive(false);
    }

    public void ShowTapToSkip()
    {
        TapToSkip.SetActive(true);
    }

    public void HideTapToSkip()
    {
        TapToSkip.SetActive(false);
    }
}
