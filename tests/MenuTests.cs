/*
 * Builds menu components in isolation, from Placeholders and hand-made GameObjects, except for the
 * game-over test, which boots the game. Root builds each requested type in order on one object,
 * and Place activates it. Row makes a QuickMenuButtons whose pages sit 10 units apart, each
 * holding a Probe that counts PanelBecameVisible calls, and Scroller joins two rows on a
 * StrikerScrollRect. Tests then check show and hide with and without the herp transition, list
 * recycling, page notices, swipe paging, game-over coins and the pop-up.
 */
using System;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Issues 10 and 34: the screens' show/hide, the herp transition, the recycling list, the page scroller,
/// the pop-up and the game-over screen's buttons.
/// </summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Counts each PanelBecameVisible call so a test can see which pages were notified.
    /// </summary>
    private class Probe : MonoBehaviour, IPanelBecameVisible
    {
        public int Calls;

        public void PanelBecameVisible()
        {
            Calls++;
        }
    }

    /// <summary>An inactive placed object holding the components in order, as the scene table builds a root.</summary>
    private static T Root<T>(string name, params Type[] before) where T : Component
    {
        GameObject go = null;
        foreach (Type type in before.Concat(new[] { typeof(T) }))
        {
            // The first Build gets null and each later one the object built so far, so every
            // component ends up on one object.
            go = Placeholders.Build(type, name, null, go).gameObject;
        }
        return go.GetComponent<T>();
    }

    private static T Place<T>(string name, params Type[] before) where T : Component
    {
        T c = Root<T>(name, before);
        c.gameObject.SetActive(true);
        return c;
    }

    /// <summary>A row of pages at x = 0, 10, 20... with a probe under each page and a hotkey for each.</summary>
    private static QuickMenuButtons Row(string name, float y, int pages)
    {
        GameObject go = new GameObject(name);
        // Stays inactive until the hotkeys and Panels are set, so QuickMenuButtons starts with
        // them in place.
        go.SetActive(false);
        go.AddComponent<Canvas>();
        go.AddComponent<RuntimeRawImage>();
        QuickMenuButtons row = go.AddComponent<QuickMenuButtons>();
        row.Panels = new Transform[pages];
        for (int i = 0; i < pages; i++)
        {
            MainMenuHotkeyGUI hotkey = (MainMenuHotkeyGUI)Placeholders.Build(typeof(MainMenuHotkeyGUI), "HotkeyButton", row.transform);
            hotkey.gameObject.AddComponent<Button>();
            // Each hotkey knows its page index and the page count.
            hotkey.Index = i;
            hotkey.HotkeyCount = pages;
            hotkey.gameObject.SetActive(true);
            GameObject page = new GameObject(name + " page " + i);
            page.transform.position = new Vector3(10f * i, y, 0f);
            new GameObject("probe").AddComponent<Probe>().transform.SetParent(page.transform);
            row.Panels[i] = page.transform;
        }
        row.gameObject.SetActive(true);
        return row;
    }

    private static StrikerScrollRect Scroller()
    {
        StrikerScrollRect scroller = Root<StrikerScrollRect>("CSR");
        scroller.MainQuickButtons = Row("Main", 0f, 3);
        scroller.PlayQuickButtons = Row("Play", -20f, 3);
        scroller.gameObject.SetActive(true);
        return scroller;
    }

    private static int[] Calls(QuickMenuButtons row)
    {
        return row.Panels.Select(p => p.GetComponentInChildren<Probe>(true).Calls).ToArray();
    }

    private static PopUpGUI PopUp()
    {
        PopUpGUI popUp = Root<PopUpGUI>("PopUpGUI", typeof(Canvas));
        // The blur needs a material; one with a null shader is enough here.
        popUp.blur.blurMaterial = new Material((Shader)null);
        popUp.gameObject.SetActive(true);
        return popUp;
    }

    [Fact]
    public void ScreenWithoutTransitionShowsHidesAndShowsAgain()
    {
        SelectorGUI screen = Place<SelectorGUI>("Selector");

        Assert.True(screen.show());
        Assert.True(screen.hide());
        Assert.True(screen.show());
    }

    [Fact]
    public void HerpScreenRefusesAHideUntilItsPanelHasComeIn()
    {
        PurchaseGUI screen = Place<PurchaseGUI>("Purchase");
        HerpElement panel = (HerpElement)Placeholders.Build(typeof(HerpElement), "Panel", screen.transform);
        screen.TransitionType = TransitionTypeEnum.Herp;
        screen.Herps = new[] { panel };
        // The herp panel starts inactive and only show activates it.
        Assert.False(panel.gameObject.activeSelf);

        Assert.True(screen.show());
        Assert.True(panel.gameObject.activeSelf && panel.State);
        // Hide is refused while the panel is still coming in; 30 frames later it is accepted.
        Assert.False(screen.hide());
        Frames(30);
        Assert.True(screen.hide());
        Assert.False(panel.State);
        Frames(30);
        Assert.False(panel.gameObject.activeSelf);
        Assert.True(screen.show());
    }

    [Fact]
    public void ListBindsOnlyTheRowsInViewAndRecyclesThemWhenScrolled()
    {
        OptimizedVerticalScrollRect list = Place<OptimizedVerticalScrollRect>("List");
        ScrollRectElementBasePool<ScrollRectElement> pool = Place<ScrollRectElementBasePool<ScrollRectElement>>("Pool");
        list.horizontal = false;
        ((RectTransform)list.transform).sizeDelta = new Vector2(100f, 250f);

        list.Setup();
        list.pools.Add(pool);
        // Fill names each element after the item it is bound to, so the binding can be read from
        // names.
        pool.Fill = (item, element) => element.name = "row " + item.item;
        for (int i = 0; i < 10; i++)
        {
            list.AddElement(i, 0);
        }
        list.Finish();
        // Only three elements exist, bound to the first three of the ten items.
        Assert.Equal(new[] { "row 0", "row 1", "row 2" }, pool.Container.Select(e => e.name).OrderBy(n => n));

        list.ScrollToCenter(0, 8);
        // Scrolling to item 8 binds the same three elements to items 7 to 9; the content still has
        // three children.
        Assert.Equal(new[] { "row 7", "row 8", "row 9" }, pool.Container.Select(e => e.name).OrderBy(n => n));
        Assert.Equal(3, list.content.Cast<Transform>().Count());
    }

    [Fact]
    public void SelectingAPageNotifiesThePanelsUnderItAlsoAfterARowChange()
    {
        StrikerScrollRect scroller = Scroller();

        scroller.SelectedQuickMenu = 0;
        // JumpToIndex on the main row notifies only its page 1.
        scroller.JumpToIndex = 1;
        Assert.Equal(new[] { 0, 1, 0 }, Calls(scroller.MainQuickButtons));
        scroller.SelectedQuickMenu = 1;
        // After the row change, page 1 of the play row is notified and the main row's counts stay
        // as they were.
        scroller.SelectedIndex = 1;
        Assert.Equal(new[] { 0, 1, 0 }, Calls(scroller.MainQuickButtons));
        Assert.Equal(new[] { 0, 1, 0 }, Calls(scroller.PlayQuickButtons));
        scroller.SelectedIndex = 5;
        // Index 5 notifies the play row's last page, and setting the same index again adds no
        // call.
        scroller.SelectedIndex = 5;
        Assert.Equal(new[] { 0, 1, 1 }, Calls(scroller.PlayQuickButtons));
    }

    [Fact]
    public void SwipeTurnsToTheNextPageAndATapAfterItStaysThere()
    {
        // Swipes reach the scroller only through an event system with the StrikerInputModule.
        Place<StrikerInputModule>("EventSystem", typeof(EventSystem));
        PopUp();
        StrikerScrollRect scroller = Scroller();
        scroller.SelectedQuickMenu = 0;
        scroller.JumpToIndex = 0;
        Frames(2);

        GamePlayer.Command("swipe -300 0");
        Frames(60);

        Assert.Equal(1, scroller.SelectedIndex);
        Assert.Equal(new[] { 1, 1, 0 }, Calls(scroller.MainQuickButtons));
        // After the swipe the scroller stands at x = 10, the position of page 1.
        Assert.Equal(10f, scroller.transform.position.x, 3);

        // A tap must neither change the page nor move the scroller.
        GamePlayer.Tap(540f, 960f);
        Frames(60);
        Assert.Equal(1, scroller.SelectedIndex);
        Assert.Equal(10f, scroller.transform.position.x, 3);
    }

    [Fact]
    public void GameOverCountsTheCoinsOnceWhenMenuIsPressedTwice()
    {
        Boot();
        Frames(10);
        GamePlayer.Command("call SceneManager.LoadScene Test");
        Frames(140);
        // 40 points is the score that the game-over screen counts into coins.
        GameControl.CurrentGameStat.Points = 40;
        // A draw opens the game-over screen at once (GameControl.cs:489-493).
        GameControl.Instance.GameOver();
        GameOverGUI screen = BaseGUI<GameOverGUI>.Instance;

        GamePlayer.Command("call GameOverGUI.OnMenuButton");
        Frames(15);
        // The second press comes 15 frames later, while the count is still running.
        GamePlayer.Command("call GameOverGUI.OnMenuButton");
        // The count takes half a second, then the end figures stay 0.15 s before the menu loads.
        Frames(20);

        Assert.Equal("0", screen.TotalScoreText.text);
        // The coins text matches the stored coins, so the points were added only once.
        Assert.Equal(StrikerData.Instance.Coins.ToString(), screen.TotalCoinsText.text);
    }

    [Fact]
    public void PopUpWithoutANoActionShowsOnlyItsYesButtonWhichRunsTheActionOnce()
    {
        PopUpGUI popUp = PopUp();
        int yes = 0;

        // No action is given for No, and the Yes button's label is "OK".
        PopUpGUI.Show("Store", "Thank you for purchasing", () => yes++, null, "OK");
        Frames(30);
        Assert.True(PopUpGUI.IsVisible);
        Assert.Equal("Thank you for purchasing", popUp.Description.text);
        Assert.True(popUp.YesButton.gameObject.activeSelf);
        Assert.False(popUp.NoButton.gameObject.activeSelf);

        GamePlayer.Command("call PopUpGUI.OnYesButton");
        Frames(30);
        // The Yes action ran once and the pop-up closed.
        Assert.Equal(1, yes);
        Assert.False(PopUpGUI.IsVisible);
    }
}
