/*
 * Three gameScene tests of the settings menu, the ending and death, each opening the scene through
 * the GameTest helpers and advancing time with Wait. Where a test needs a component the opened
 * scene does not hold (gameOver, showXiongShou, lingping, showTip_over), Make builds bare objects
 * for it under the scene root, so their paths are just the names given.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EndingTests : GameTest
{
    /// <summary>
    /// U is the in-level UI panel and G the root of the settings panel's clone under it, so Find(G)
    /// returning null means the settings panel has been removed.
    /// </summary>
    const string U = "Canvas_ui/Root/uiPanel/", G = U + "setingPanel(Clone)/root/";

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        // Parenting happens before SetActive, so an object made inactive under an active parent is
        // still inactive in the hierarchy.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    [Fact]
    public void TheSettingsMenuRunsAButtonAndCloses()
    {
        Open("gameScene");
        Wait(2);
        Tap(U + "Button_setting");
        Tap(G + "storeBtn");
        Assert.Null(Find(G));
        Assert.True(Shown("Canvas_ui/Root/storePanel(Clone)"));
        Tap(U + "Button_setting");
        Tap(G + "returnBtn");
        Assert.Null(Find(G));
        Tap(U + "Button_setting");
        Tap(G + "goHomeBtn");
        Assert.Equal("loading", SceneManager.GetActiveScene().name);
        Assert.Equal(122, GameManager.cur_level);
    }

    [Fact]
    public void TheEndFadesToBlackThenShowsTheSolvedCasePages()
    {
        Open("gameScene");
        // Every EventName_1page name is saved as 1 before the end starts.
        foreach (var e in Enum.GetNames(typeof(EventName_1page))) PlayerPrefs.SetInt(e, 1);
        Make("end").AddComponent<gameOver>();
        Wait(1);
        // One second in, the black overlay is expected to be part way through its fade, with alpha
        // strictly between 0.1 and 0.9, and then gone 1.1 seconds later.
        Assert.InRange(Find("Canvas_ui/Root/heiping(Clone)/black").GetComponent<Image>().color.a, 0.1f, 0.9f);
        Wait(1.1f);
        Assert.Null(Find("Canvas_ui/Root/heiping(Clone)"));
        Assert.Equal(1, GameManager.GetInstance().GetIsPassOver());
        const string P = "Canvas_ui/Root/gameOverShow(Clone)/player/";
        Assert.True(Shown(P + "1"));
        Assert.False(Shown(P + "2"));
        Wait(6);
        Assert.Equal(1f, Find(P + "1").GetComponent<Image>().color.a);
        // The page and its mark are built inactive and pageIndex is set before SetActive(true), so
        // the component's values are in place when the page turns on.
        var page = Make("page", null, false);
        Make("mark", page, false);
        page.AddComponent<showXiongShou>().pageIndex = 1;
        page.SetActive(true);
        Assert.True(Shown("page/mark"));
    }

    [Fact]
    public void DeathBlacksOutThenTheOverScreenLeadsHome()
    {
        Open("gameScene");
        GameManager.GetInstance().showDead(1, 0, "", 0);
        var fade = Make("fade");
        Make("img", fade).AddComponent<Image>();
        fade.AddComponent<lingping>();
        // The over screen is built inactive with its Text and gotohome children, and deadTimer is
        // saved before showTip_over is added and the object activated.
        var over = Make("over", null, false);
        Make("Text", over).AddComponent<Text>();
        Make("gotohome", over, false);
        PlayerPrefs.SetInt("deadTimer", 5);
        over.AddComponent<showTip_over>();
        over.SetActive(true);
        Assert.Equal("1005", TextOf("over/Text"));
        Wait(2.1f);
        Assert.Null(Find("fade"));
        Assert.True(Find("Canvas_scene/PanelRoot/BlackScreen(Clone)/black").GetComponent<Image>().color.a > 0.9f);
        Wait(2);
        Assert.Null(Find("Canvas_scene/PanelRoot/BlackScreen(Clone)"));
        Tap("over/gotohome");
        Assert.Equal("loading", SceneManager.GetActiveScene().name);
    }
}
