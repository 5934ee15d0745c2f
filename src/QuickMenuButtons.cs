/*
 * Passes the main scroll position to every hotkey and fades the top panel in or out when the
 * selected page changes.
 */
using System;
using UnityEngine;

public class QuickMenuButtons : RalroRoBehaviour
{
    public int[] TopPanelAllowedPages;

    public CanvasGroup TopPanel;

    [HierarchyResolve(Pattern = "HotkeyButton", FilterType = HierarchyFilterTypeEnum.Name)]
    public MainMenuHotkeyGUI[] Hotkeys;

    public Transform[] Panels;

    public ActionTweenRunner runner = new ActionTweenRunner() { continuous = true };

    internal void OnScoll(float x)
    {
        for (int i = 0; i < Hotkeys.Length; i++)
        {
            Hotkeys[i].OnScroll(x);
        }
    }

    internal void SelectionChanged(int selectedIndex)
    {
        // TopPanel is optional; with none assigned, selection changes have no effect.
        if (TopPanel)
        {
            // The panel fades in only on pages listed in TopPanelAllowedPages. A null list or any
            // other page fades it out, using the same duration negated.
            if (TopPanelAllowedPages != null && TopPanelAllowedPages.Contains(selectedIndex))
            {
                ActionTween.Start(ref runner, p =>
                {
                    TopPanel.alpha = p;
                }, 0.3f);
            }
            else
            {
                ActionTween.Start(ref runner, p =>
                {
                    TopPanel.alpha = p;
                }, -0.3f);
            }
        }

    }
}
