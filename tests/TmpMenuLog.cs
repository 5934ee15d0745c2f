using System;
using System.Collections.Generic;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
public class TmpMenuLog : GameTest
{
    static GameObject Root(string name, params Type[] types)
    {
        GameObject go = null;
        foreach (Type t in types) go = Placeholders.Build(t, name, null, go).gameObject;
        return go;
    }

    static QuickMenuButtons Row(QuickMenuButtons row, Transform pages, string prefix, float y, Type[] panels)
    {
        UnityEngine.Object.DestroyImmediate(row.transform.Find("HotkeyButton").gameObject);
        row.Hotkeys = null;
        row.Panels = new Transform[panels.Length];
        for (int i = 0; i < panels.Length; i++)
        {
            GameObject bg = new GameObject("Hotkey" + i);
            bg.transform.SetParent(row.transform, false);
            bg.AddComponent<RuntimeRawImage>();
            var hk = (MainMenuHotkeyGUI)Placeholders.Build(typeof(MainMenuHotkeyGUI), "HotkeyButton", bg.transform);
            hk.gameObject.AddComponent<Button>();
            hk.Index = i; hk.HotkeyCount = panels.Length;
            hk.gameObject.SetActive(true);
            GameObject page = new GameObject(prefix + i);
            page.transform.SetParent(pages, false);
            page.transform.position = new Vector3(20f * i, y, 0);
            if (panels[i] != null) Placeholders.Build(panels[i], panels[i].Name, page.transform).gameObject.SetActive(true);
            row.Panels[i] = page.transform;
        }
        return row;
    }

    static void BuildMenu()
    {
        var roots = new List<GameObject>();
        roots.Add(Root("EventSystem", typeof(UnityEngine.EventSystems.EventSystem), typeof(StrikerInputModule)));
        var pop = Root("PopUpGUI", typeof(Canvas), typeof(PopUpGUI)); roots.Add(pop);
        pop.GetComponent<PopUpGUI>().blur.blurMaterial = new Material((Shader)null);
        roots.Add(Root("MainMenuGUI", typeof(Canvas), typeof(MainMenuGUI)));
        var credits = Root("CreditsGUI", typeof(Canvas), typeof(CreditsGUI)); roots.Add(credits);
        credits.GetComponent<CreditsGUI>().BlurEffect.blurMaterial = new Material((Shader)null);
        var pages = Root("Pages", typeof(Canvas)); roots.Add(pages);
        var msg = Root("MainMenuScrollableGUI", typeof(Canvas), typeof(MainMenuScrollableGUI)); roots.Add(msg);
        var m = msg.GetComponent<MainMenuScrollableGUI>();
        m.FirstScreenIndex = 2;
        m.ButtonGroup.Buttons = new MainMenuButtonsGUI[0];
        Row(m.CSR.MainQuickButtons, pages.transform, "MainPage", 0, new[] { typeof(ShopGUI), typeof(TeamUpgradeGUI), null, typeof(LeaderboardGUI) });
        Row(m.CSR.PlayQuickButtons, pages.transform, "PlayPage", -40, new[] { typeof(GroupStageGUI), typeof(TeamSelectPanelGUI), typeof(KnockOutGUI) });
        foreach (var sel in pages.GetComponentsInChildren<TeamSelectorGUI>(true))
        {
            var t = sel.FlagPool.Template;
            t.ImageTransform = t.image.transform; t.CenterIcon = t.transform; t.CenterTransform = sel.SRect.transform;
            sel.SRect.vertical = false;
        }
        foreach (var tp in pages.GetComponentsInChildren<TeamSelectPanelGUI>(true)) tp.Modes.Buttons = new TournamentModeGUI[0];
        foreach (var gp in pages.GetComponentsInChildren<GroupStagePanelGUI>(true))
        {
            gp.Lines = new GroupStageLineGUI[4];
            for (int i = 0; i < 4; i++) { var l = (GroupStageLineGUI)Placeholders.Build(typeof(GroupStageLineGUI), "Line" + i, gp.transform); l.gameObject.AddComponent<RuntimeImage>(); l.gameObject.SetActive(true); gp.Lines[i] = l; }
        }
        foreach (var ko in pages.GetComponentsInChildren<KnockOutGUI>(true))
        {
            System.Func<int, string, KnockOutPanel[]> mk = (n, nm) => Enumerable.Range(0, n).Select(i => { var k = (KnockOutPanel)Placeholders.Build(typeof(KnockOutPanel), nm + i, ko.transform); k.gameObject.SetActive(true); return k; }).ToArray();
            ko.Matches16 = mk(8, "R16_"); ko.Matches8 = mk(4, "QF"); ko.Matches4 = mk(2, "SF");
        }
        foreach (var g in roots) g.SetActive(true);
    }

    [Fact]
    public void Logs()
    {
        var logs = new List<string>();
        Boot();
        Application.logMessageReceived += (c, s, t) => { logs.Add(t + ": " + c + (t == LogType.Exception ? " " + s : "")); };
        Frames(200);
        logs.Add("==== menu");
        SceneManager.SceneBuilder = n => { if (n == "Menu_New") BuildMenu(); else SceneTable.Build(n); };
        SceneManager.LoadScene("Menu_New");
        Frames(60);
        var csr = UnityEngine.Object.FindObjectOfType<StrikerScrollRect>();
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add("==== swipe");
        GamePlayer.Command("swipe -300 0");
        Frames(60);
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add("==== quick 1");
        logs.Add(GamePlayer.Call("MainMenuScrollableGUI.OnQuickButton", new[] { "1" }));
        Frames(60);
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add("==== play");
        logs.Add(GamePlayer.Call("MainMenuGUI.OnPlayButton", new string[0]));
        Frames(60);
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add("==== back to main row, coins popup");
        GamePlayer.Call("MainMenuScrollableGUI.OnHomeButton", new string[0]); Frames(60);
        logs.Add(GamePlayer.Call("TeamUpgradeGUI.OnNotenoughtCoin", new string[0])); Frames(60);
        logs.Add("visible " + PopUpGUI.IsVisible);
        logs.Add(GamePlayer.Show("PopUpGUI"));
        logs.Add(GamePlayer.Call("PopUpGUI.OnYesButton", new string[0])); Frames(60);
        logs.Add("visible " + PopUpGUI.IsVisible);
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add(GamePlayer.Call("CreditsGUI.ShowInternal", new string[0])); Frames(60);
        logs.Add(GamePlayer.Call("CreditsGUI.Back", new string[0])); Frames(90);
        logs.Add("==== tournament");
        logs.Add(GamePlayer.Call("MainMenuGUI.OnPlayButton", new string[0])); Frames(60);
        logs.Add(GamePlayer.Call("TeamSelectPanelGUI.OnPlayButton", new string[0])); Frames(60);
        GamePlayer.Command("swipe 300 0"); Frames(60);
        logs.Add("index " + csr.SelectedIndex + " row " + csr.SelectedQuickMenu + " x " + csr.transform.position.x);
        logs.Add(GamePlayer.Show("GroupStageGUI")); logs.Add(GamePlayer.Show("MainMenuScrollableGUI"));
        System.IO.File.WriteAllLines("/tmp/menulogs.txt", logs);
    }
}
