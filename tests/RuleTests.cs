/*
 * Groups small checks of shared services: one-shot, repeating and cancelled timers, item use
 * counts, step flags and level clearing in the save store, progress surviving Host.Reset, and the
 * home bar's kept-item flow. Each test calls the singletons directly and reads the results back
 * through their getters.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TimerTests : GameTest
{
    [Fact]
    public void OneShotFiresOnceRepeatingKeepsGoingCancelStopsIt()
    {
        var fired = new List<string>();
        // The one-shot receives the object passed as the last argument, and its ID is nonzero.
        int once = timerManager.GetInstance().addTimer(0.5f, (id, obj) => fired.Add("once:" + obj), "x");
        // The repeating timer fires three times within 3.05 s.
        int every = timerManager.GetInstance().addTimer(1f, 1f, (id, obj) => fired.Add("every"));
        // Cancelled before it is due, so it never fires.
        int cancelled = timerManager.GetInstance().addTimer(0.2f, (id, obj) => fired.Add("cancelled"));
        Assert.NotEqual(0, once);
        timerManager.GetInstance().cancelTimer(cancelled);
        Wait(3.05f);
        Assert.Equal(new[] { "once:x", "every", "every", "every" }, fired);
        timerManager.GetInstance().cancelTimer(every);
        // Once cancelled, two more seconds add nothing.
        Wait(2f);
        Assert.Equal(4, fired.Count);
    }
}

public class SaveTests : GameTest
{
    [Fact]
    public void UseCountsRunOutButThePickupStaysPickedUp()
    {
        // Two uses: one UseItem leaves a count of 1 with the item still held. The second removes
        // the item from the inventory, but its pickup state stays true.
        SQLManager.GetInstance().AddItem("L1_key", 1, 2);
        Assert.Equal(2, SQLManager.GetInstance().GetItemCount("L1_key"));
        SQLManager.GetInstance().UseItem("L1_key");
        Assert.Equal(1, SQLManager.GetInstance().GetItemCount("L1_key"));
        Assert.Contains("L1_key", SQLManager.GetInstance().GetInventory().ToArray());
        SQLManager.GetInstance().UseItem("L1_key");
        Assert.DoesNotContain("L1_key", SQLManager.GetInstance().GetInventory().ToArray());
        Assert.True(SQLManager.GetInstance().GetGetItemState("L1_key", 1));
    }

    [Fact]
    public void TwoFlagsWithTheSameValueBothSurviveAndAClearedLevelForgetsThem()
    {
        // Flags 3 and 4 of level 1 hold the same value and both stay; level 2's flag 3 is kept
        // apart.
        SQLManager.GetInstance().SaveOverGuiZi(1, 1, 3, 1);
        SQLManager.GetInstance().SaveOverGuiZi(1, 1, 4, 1);
        SQLManager.GetInstance().SaveOverGuiZi(2, 1, 3, 1);
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(1, 1, 3));
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(1, 1, 4));
        // Clearing level 1 leaves level 2's flag untouched.
        ad_SQL.GetInstance().DeleteAllTableInfo(1);
        Assert.Equal(0, SQLManager.GetInstance().GetOverGuiZi(1, 1, 3));
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(2, 1, 3));
    }

    [Fact]
    public void ASecondStartSeesTheFirstOnesProgress()
    {
        SQLManager.GetInstance().ChangeGuiZiState("guizi2", 1, 1, true);
        SQLManager.GetInstance().addCanOpenName("5", 1, 1);
        PlayerPrefs.SetInt("goldCount", 9);
        // After the reset, the cabinet state, the openable names and the gold all read back.
        Host.Reset();
        Assert.True(SQLManager.GetInstance().GetGuiZiState("guizi2", 1, 1) > 0);
        Assert.Equal("5", SQLManager.GetInstance().GetAllCanOpenName(1, 1));
        Assert.Equal(9, GameManager.GetInstance().getGoldCount());
    }
}

public class HomeBarTests : GameTest
{
    [Fact]
    public void KeptItemIsSavedShownSelectedAndUsedUp()
    {
        Open("gameScene");
        var bar = (GameObject)Object.Instantiate(Resources.Load("Prefabs/HomeBar"), Find("Canvas_ui/Root").transform);
        var home = bar.GetComponent<HomeuiManager>();
        // Picking up with true records the item in the kept inventory string as well as in the
        // game's item list.
        home.GetItem(bar.transform.Find("pickup"), "L1_key", true);
        Wait(1.1f);
        Assert.Equal("L1_key", GameInfoDataManager.GetInstance().GetAllDontDestoryInventory());
        Assert.Contains("L1_key", gameSceneManager.instance.itemList);
        home.addItem("L1_key");
        Tap("Canvas_ui/Root/HomeBar(Clone)/itemRoot/root/Viewport/root/L1_key");
        Assert.True(Shown("Canvas_ui/Root/HomeBar(Clone)/itemRoot/root/Viewport/root/L1_key/Image_jihuo"));
        Assert.Equal("L1_key", gameSceneManager.instance.GetSelectOBJ().name);
        // Selecting null clears the game's selection, and selecting the bar slot named item leaves
        // it empty.
        home.selectItem(null);
        Assert.Null(gameSceneManager.instance.GetSelectOBJ());
        uiManager.instance.selectItem(Find("Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/item").transform);
        Assert.Null(gameSceneManager.instance.GetSelectOBJ());
        // Deleting removes the slot after a frame and empties the kept inventory string.
        home.deleItem("L1_key");
        Host.Frame();
        Assert.Null(Find("Canvas_ui/Root/HomeBar(Clone)/itemRoot/root/Viewport/root/L1_key"));
        Assert.Equal("", GameInfoDataManager.GetInstance().GetAllDontDestoryInventory());
    }
}
