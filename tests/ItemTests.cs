/*
 * Drives item handling in the first room through the game singleton, the save store and taps on
 * the item bar, then checks the scene tree and the saved counts. Each test either saves items
 * before Enter or calls getItem after it. It then taps hotspots, close-ups and bar slots in a set
 * order, because the item selected in the bar decides what a later click on a put step receives.
 * PutInSlot bundles the select-then-place sequence with the wait a slot needs before the next tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTests : RoomTest
{
    /// <summary>
    /// The cabinet close-up that hotspot btn_3 opens; its put, new, zal, canGet and done children
    /// are the steps the put tests check.
    /// </summary>
    const string P = Up + "s1_guizi3/";

    [Fact]
    public void AnItemIsSavedFliesIntoTheBarIsSelectedWithItsNameAndLastsItsUses()
    {
        Enter();
        // The object is picked up with two uses. A flying copy exists under uiPanel before any bar
        // slot does, and the slot replaces it only after about a second.
        gameSceneManager.instance.getItem(Find(Room + "getItemRoot/L1_lazhu").transform, "L1_lazhu", false, 2);
        Assert.Equal(new[] { "L1_lazhu" }, gameSceneManager.instance.itemList);
        Assert.Equal(2, Db.GetItemCount("L1_lazhu"));
        Assert.True(Shown("Canvas_ui/Root/uiPanel/L1_lazhu(Clone)"));
        Assert.Null(Find(Bar + "L1_lazhu"));
        Wait(1f);
        Assert.Null(Find("Canvas_ui/Root/uiPanel/L1_lazhu(Clone)"));
        Assert.True(Shown(Bar + "L1_lazhu/daoju"));
        Tap(Bar + "L1_lazhu");
        Assert.True(Shown(Bar + "L1_lazhu/Image_jihuo"));
        Assert.Equal("Candle", TextOf("Canvas_ui/Root/ShowText/root/item(Clone)"));
        // With two uses, the first useItem keeps the slot, and the second removes it and drops the
        // saved count to zero.
        gameSceneManager.instance.useItem("L1_lazhu");
        Assert.True(Shown(Bar + "L1_lazhu"));
        gameSceneManager.instance.useItem("L1_lazhu");
        Assert.Null(Find(Bar + "L1_lazhu"));
        Assert.Equal(0, Db.GetItemCount("L1_lazhu"));
    }

    [Fact]
    public void ComposingTwoItemsLeavesOnlyTheResultInTheBar()
    {
        Enter();
        gameSceneManager.instance.getItem("L1_lazhu");
        gameSceneManager.instance.getItem("s2_key");
        // Both source items leave the bar; the frame lets the removal take effect before the bar's
        // children are listed.
        gameSceneManager.instance.composeItem("L1_lazhu", "s2_key", "g1_tieguan");
        Host.Frame();
        Assert.Equal(new[] { "g1_tieguan" }, Find(Bar).transform.Cast<Transform>().Select(t => t.name));
    }

    [Fact]
    public void AnItemsCloseUpOpensOverTheRoomTheNextOneClosesItAndItsDoneStepClosesIt()
    {
        PurchaseManager.GetInstance();
        // Marks this step's skip as paid, so the tap on pass at the end completes it; 0.35 s later
        // the close-up is gone and the room is still shown.
        PlayerPrefs.SetInt("xiaoGamePassbox", 1);
        Db.AddItem("g1_box_s11", 1, 1);
        Db.AddItem("g1_tieguan", 1, 1);
        Enter();
        // An item's close-up opens over the room without hiding it, and selecting another item
        // replaces it.
        Tap(Bar + "g1_box_s11");
        Assert.True(Shown(Up + "Event_g1_box_s11") && Shown(Room));
        Tap(Bar + "g1_tieguan");
        Assert.Null(Find(Up + "Event_g1_box_s11"));
        Assert.True(Shown(Up + "Event_g1_g1_tieguan") && Shown(Room));
        Tap(Bar + "g1_box_s11");
        Assert.Null(Find(Up + "Event_g1_g1_tieguan"));
        Tap(Up + "Event_g1_box_s11/root/step/pass");
        Wait(0.35f);
        Assert.Null(Find(Up + "Event_g1_box_s11"));
        Assert.True(Shown(Room));
    }

    [Fact]
    public void PutStepTakesTheListedItemsKeepsThemPlacedAndOpensWhenAllAreIn()
    {
        Db.AddItem("L1_lazhu", 1, 1);
        Db.AddItem("s2_key", 1, 1);
        Enter();
        Tap(Room + "btn_3");
        Tap(Bar + "L1_lazhu");
        Tap(P + "put/click");
        // The placed item is saved under a put-state key that differs from its item name, and it
        // leaves the bar.
        Assert.True(Shown(P + "put/itemRoot/L1_lazhu") && Db.GetPutItemState("L1_lazhu_a", 1, 1));
        Assert.Null(Find(Bar + "L1_lazhu"));
        Tap(P + "return");
        Tap(Room + "btn_3");
        // On reopening, the first item is still placed and done stays hidden until the second item
        // arrives; once both are used, the inventory is empty.
        Assert.True(Shown(P + "put/itemRoot/L1_lazhu") && !Shown(P + "done"));
        Tap(Bar + "s2_key");
        Tap(P + "put/click");
        Assert.True(Shown(P + "done"));
        Assert.Empty(Db.GetInventory());
    }

    [Fact]
    public void OtherPutStepsMatchPartOfTheNameKeepTheHammerAndWantTheirSlotsInOrder()
    {
        foreach (var n in new[] { "L1_lazhu", "g1_tieguan", "s2_key", "g1_chuizi" }) Db.AddItem(n, 1, 1);
        Enter();
        Tap(Room + "btn_3");
        Tap(Bar + "s2_key");
        // The new step takes the key, hides itself and zeroes its count. The zal step also hides,
        // but the hammer stays in the bar.
        Tap(P + "new/click");
        Assert.True(!Shown(P + "new") && Db.GetPutItemState("s2_key", 1, 1) && Db.GetItemCount("s2_key") == 0);
        Tap(Bar + "g1_chuizi");
        Tap(P + "zal/click");
        Assert.True(!Shown(P + "zal") && Shown(Bar + "g1_chuizi"));

        PutInSlot("g1_tieguan", 1);
        PutInSlot("L1_lazhu", 2);
        // canGet saves one name per slot, comma-joined in slot order. Tapping a filled slot hands
        // its item back: after both taps each entry reads null, and the items return to the bar
        // after the hammer.
        Assert.True(Shown(P + "canGet/itemRoot/1/g1_tieguan") && Shown(P + "canGet"));
        Assert.Equal("g1_tieguan,L1_lazhu", Db.GetPutItemState_canGet("", 1, 1));
        Tap(P + "canGet/btn/1");
        Wait(0.35f);
        Tap(P + "canGet/btn/2");
        Wait(1f);
        Assert.Equal("null,null", Db.GetPutItemState_canGet("", 1, 1));
        Assert.Equal(new[] { "g1_chuizi", "g1_tieguan", "L1_lazhu" }, Find(Bar).GetComponentsInChildren<UnityEngine.UI.Button>().Select(b => b.name).Take(3));
        // With the two items swapped between the slots, canGet is not shown, so the slot order
        // matters.
        PutInSlot("L1_lazhu", 1);
        PutInSlot("g1_tieguan", 2);
        Assert.False(Shown(P + "canGet"));
    }

    /// <summary>
    /// Selects the item in the bar, places it in the slot, and waits 0.35 s before anything else is
    /// tapped.
    /// </summary>
    static void PutInSlot(string item, int slot)
    {
        Tap(Bar + item);
        Tap(P + "canGet/btn/" + slot);
        Wait(0.35f);
    }
}
