/*
 * A singleton modal popup. Static Show, ShowResult and Hide forward to the scene instance. show
 * fills in a title and message and stores yes/no callbacks, and each button is shown only when its
 * callback is non-null. showResult swaps the message for two team flags and scores, with a single
 * no button. The background blur is rendered only when the popup is not already open. A button
 * press hides the popup first and then runs its callback, and the blur fades out once the hide
 * completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUpGUI : RalroRoSingleton<PopUpGUI>
{
    public UIBlur blur;
    public UnityEngine.UI.HerpElement herp;

    /// <summary>
    /// Title of the description
    /// </summary>
    public Text Title;
    /// <summary>
    /// Description of the message
    /// </summary>
    public Text Description;

    public GameObject FlagContent;
    public UnityEngine.UI.RuntimeRawImage TeamAFlag;
    public UnityEngine.UI.RuntimeRawImage TeamBFlag;
    public Text TeamAScore;
    public Text TeamBScore;

    /// <summary>
    /// Callback function for ok button
    /// </summary>
    System.Action OnYesAction;
    /// <summary>
    /// Callback function for cancel button
    /// </summary>
    System.Action OnNoAction;
    /// <summary>
    /// yes button reference
    /// </summary>
    public Button YesButton;
    /// <summary>
    /// no button reference
    /// </summary>
    public Button NoButton;
    /// <summary>
    /// Text of the ok button
    /// </summary>
    public Text YesText;
    /// <summary>
    /// Text of the cancel button
    /// </summary>
    public Text NoText;

    public UnityEngine.UI.RuntimeRawImage Coin;

    /// <summary>
    /// Visibility is the state of the herp element that show and hide drive.
    /// </summary>
    public static bool IsVisible { get { return Instance.herp.State; } }
    public static void Show(string title, string description, System.Action OnYes, System.Action OnNo, string YesText, string NoText = "No", bool showCoin = false)
    {
        Instance.show(title, description, OnYes, OnNo, YesText, NoText, showCoin);
    }

    public static void ShowResult(string title, System.Action OnNo, string NoText, MatchHistory history, Tournament tournament)
    {
        Instance.showResult(title, OnNo, NoText, history, tournament);
    }

    public static void Hide()
    {
        Instance.hide();
    }

    void show(string title, string description, System.Action OnYes, System.Action OnNo, string YesText, string NoText, bool showCoin)
    {
        Title.text = title;
        Description.text = description;
        OnYesAction = OnYes;
        OnNoAction = OnNo;

        // Clears result content left over from an earlier ShowResult, so a plain message never
        // shows old flags.
        if (FlagContent != null)
            FlagContent.SetActive(false);
        Description.gameObject.SetActive(true);

        this.YesText.text = YesText;
        this.NoText.text = NoText;

        // An absent callback hides its button, which keeps OnYesButton and OnNoButton from
        // invoking a null action.
        YesButton.gameObject.SetActive(OnYes != null);
        NoButton.gameObject.SetActive(OnNo != null);
        Coin.gameObject.SetActive(showCoin);

        // Re-showing an open popup, for example one popup replacing another, reuses the blur
        // already rendered.
        if (!herp.State)
            blur.Render();

        herp.show();
    }

	void showResult(string title, System.Action OnNo, string NoText, MatchHistory history, Tournament tournament)
    {
		Title.text = title;
        OnNoAction = OnNo;

		// Flags are looked up by the team indexes stored in the match history; the tournament
		// argument is not read.
		TeamAFlag.textureObj = ScriptableObjectBase<TeamCatalog>.Instance.Teams[history.TeamA].FlagBundleObject;
		TeamBFlag.textureObj = ScriptableObjectBase<TeamCatalog>.Instance.Teams[history.TeamB].FlagBundleObject;

		TeamAScore.text = history.ScoreA.ToString();
		TeamBScore.text = history.ScoreB.ToString();

		FlagContent.SetActive(true);
		Description.gameObject.SetActive(false);

        this.NoText.text = NoText;

        YesButton.gameObject.SetActive(false);
        NoButton.gameObject.SetActive(OnNo != null);
        Coin.gameObject.SetActive(false);

        if (!herp.State)
            blur.Render();

        herp.show();
    }

    void hide()
    {
        herp.hide(OnHide);
    }

    /// <summary>
    /// Hiding runs before the callback, so a callback that opens another popup has its show
    /// requested after this hide.
    /// </summary>
    public void OnYesButton()
    {
        hide();
        OnYesAction.Invoke();
    }

    /// <summary>
    /// Passed to herp.hide as its completion callback, so the blur fades over 0.3 seconds after the
    /// popup is gone.
    /// </summary>
    void OnHide()
    {
        blur.FadeOut(0.3f);
    }

    public void OnNoButton()
    {
        hide();
        OnNoAction.Invoke();
    }

}
