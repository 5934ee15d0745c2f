/*
 * Stores the yes and no callbacks and the description for a purchase confirmation on the
 * singleton. Each button invokes whichever callback was stored last, and Show's body only stores
 * these three values.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class PurchaseGUI : BaseGUI<PurchaseGUI>
{
    [HierarchyResolve]
    public Text DescriptionText;

    private System.Action NoAction;

    private System.Action YesAction;

    public static void Show(System.Action yes, System.Action no, string description)
    {
        RalroRoSingleton<PurchaseGUI>.Instance.NoAction = no;
        RalroRoSingleton<PurchaseGUI>.Instance.YesAction = yes;
        RalroRoSingleton<PurchaseGUI>.Instance.DescriptionText.text = description;
    }

    public void OnNoButton()
    {
        // The callback is invoked directly, so Show must have stored one before either button is
        // pressed.
        NoAction();
    }

    public void OnYesButton()
    {
        YesAction();
    }
}
