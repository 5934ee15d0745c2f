/*
 * Shows three purchasable in-game actions side by side. While the player chooses, it pauses game
 * time and runs a three-second countdown that picks a default choice if no button is pressed.
 * InitializePanel fills each slot from its ActionEntry, shows the coin balance, adds a zero
 * time-scale modifier and starts the countdown coroutine. Each button handler buys and invokes its
 * entry, or falls back to the default rule, then lifts the pause, hides the panel and stops the
 * countdown. The three stored entries are read by the handlers and the default rule, so
 * InitializePanel must run before any button press or timeout.
 */
using RalroRo;
using RalroRo.Extensions;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class ActionSelectorGUI : BaseGUI<ActionSelectorGUI>
{
    /// <summary>
    /// The same key is used to add and to remove the zero time-scale modifier, so the pause is
    /// lifted only if both calls use this string.
    /// </summary>
    public const string KEY_MODIFIER = "ActionSelectorGUI";

    [HierarchyResolve] public RuntimeImage Clock;
    public RectTransform Pointer;

    [HierarchyResolve] public Button LeftActionButton;
    [HierarchyResolve] public RuntimeRawImage LeftActionImage;
    [HierarchyResolve] public Text LeftActionPrice;
    [HierarchyResolve] public Text LeftActionChance;

    [HierarchyResolve] public Button MiddleActionButton;
    [HierarchyResolve] public RuntimeRawImage MiddleActionImage;
    [HierarchyResolve] public Text MiddleActionPrice;
    [HierarchyResolve] public Text MiddleActionChance;

    [HierarchyResolve] public Button RightActionButton;
    [HierarchyResolve] public RuntimeRawImage RightActionImage;
    [HierarchyResolve] public Text RightActionPrice;
    [HierarchyResolve] public Text RightActionChance;

    [HierarchyResolve] public Text Balance;

    [HierarchyResolve] public Text HeaderText;

    /// <summary>
    /// Entries kept from InitializePanel so the button handlers and OnDefaultButton can act on them
    /// after the panel is built.
    /// </summary>
    private ActionEntry leftEntry;
    private ActionEntry middleEntry;
    private ActionEntry rightEntry;

    /// <summary>
    /// Handle of the running countdown, kept so StartCountDown and EndCountDown can stop it.
    /// </summary>
    private Coroutine countDown;

    public void InitializePanel(string title, ActionEntry left, ActionEntry middle, ActionEntry right)
    {
        Show();
        HeaderText.text = title;

        leftEntry = left;
        middleEntry = middle;
        rightEntry = right;

        Balance.text = StrikerData.Instance.SerializedCoins.ToStringFast();
        
        Setup(leftEntry, LeftActionImage, LeftActionPrice, LeftActionChance, LeftActionButton);
        Setup(middleEntry, MiddleActionImage, MiddleActionPrice, MiddleActionChance, MiddleActionButton);
        Setup(rightEntry, RightActionImage,RightActionPrice,RightActionChance, RightActionButton);

        // After Setup, the right slot's chance label is overwritten with a mode label: "DEFEND"
        // when the current controller is the attack mode controller, otherwise "ATTACK".
        RightActionChance.text = GameControl.CurrentController == AttackModeController.Instance ? "DEFEND" : "ATTACK";

        // Time scale 0 freezes scaled gameplay during the choice; the countdown reads
        // RealUnscaledDeltaTime, so it still advances.
        GameManager.AddTimeScaleModifier(KEY_MODIFIER, 0);

        StartCountDown(3, true);
    }

    private void Setup(ActionEntry entry, RuntimeRawImage image, Text price, Text chance,Button button)
    {
        image.textureObj = entry.Icon;
        // A negative price amount leaves the label empty; an amount of 0 or more shows the price
        // through its string conversion.
        price.text = entry.Price.Amount >=0 ? (string)entry.Price : string.Empty;
        price.color = entry.HasEnoughCurrency ? UnityEngine.Color.white : UnityEngine.Color.red;
        // A chance of 75 shows "75%"; a chance of 100 or more shows nothing.
        chance.text = entry.Chance < 100 ? entry.Chance.ToStringFast() + "%" : string.Empty;
        // An unaffordable entry gets a red price and a disabled button.
        button.interactable = entry.HasEnoughCurrency;
    }

    /// <summary>
    /// The action is invoked right after Purchase returns, and both Purchase callbacks are empty.
    /// </summary>
    private void InvokeOrDefault(ActionEntry entry)
    {
        if (entry.HasEnoughCurrency)
        {
            entry.Purchase(delegate { }, delegate { });
            GameControl.InvokeIngameAction(entry);
        }
        else
        {
            // Unaffordable entries go to the default rule, which calls one of the button handlers.
            OnDefaultButton();
        }
    }

    public void OnLeftButton()
    {
        InvokeOrDefault(leftEntry);
        // When the entry fell back to the default, the nested handler has already run this
        // cleanup, so it runs a second time here.
        CommonInButtonPressed();
    }

    public void OnMiddleButton()
    {
        InvokeOrDefault(middleEntry);
        CommonInButtonPressed();
    }

    public void OnRightButton()
    {
        InvokeOrDefault(rightEntry);
        CommonInButtonPressed();
    }

    private void CommonInButtonPressed()
    {
        GameManager.RemoveTimeScaleModifier(KEY_MODIFIER);

        Hide();

        EndCountDown();
    }

    /// <summary>
    /// Any earlier countdown is stopped first, so only one coroutine drives the clock.
    /// </summary>
    public void StartCountDown(float duration, bool unscaled)
    {
        if (countDown!=null)
            StopCoroutine(countDown);
        countDown = StartCoroutine(CountDownEnumerator(duration,unscaled));
    }

    /// <summary>
    /// The clock runs from full to empty. With duration 3, after 1.5 real seconds normalizedT is
    /// 0.5, the fill is half and the pointer is at 180 degrees. On the last frame t can drop below
    /// zero, which gives a slightly negative fill before the loop exits.
    /// </summary>
    private IEnumerator CountDownEnumerator(float duration, bool unscaled)
    {
        Clock.fillAmount = 1;

        var t = duration;

        while (t > 0)
        {
            t -= GameManager.RealUnscaledDeltaTime;

            var normalizedT = t/duration;

            Clock.fillAmount = normalizedT;

            Pointer.rotation = Quaternion.Euler(0, 0, normalizedT*360);

            yield return null;
        }

        // On timeout the default rule chooses for the player.
        OnDefaultButton();
    }

    /// <summary>
    /// The default is the first affordable entry with a certain (&gt;=100) chance, checking left then
    /// middle, otherwise the right one (the free fallback).
    /// </summary>
    private void OnDefaultButton()
    {
        if (leftEntry.Chance >= 100 && leftEntry.HasEnoughCurrency)
            OnLeftButton();
        else if (middleEntry.Chance >= 100 && middleEntry.HasEnoughCurrency)
            OnMiddleButton();
        else
            OnRightButton();
    }

    private void EndCountDown()
    {
        if (countDown!=null)
            StopCoroutine(countDown);
    }
}   
