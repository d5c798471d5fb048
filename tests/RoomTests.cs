/*
 * Checks how the first room reacts to saved progress, to hotspot taps and to the panel stack of
 * the game singleton. RoomTest holds the shared paths and shortcuts: Enter opens gameScene and
 * waits 1.1 s, Db is the save store, and Scene1 is the room's component. Tests write saves before
 * Enter so the room builds from them. They use Host.Reset between Enters to see what a new start
 * restores.
 */
using UnityEngine;
using Xunit;

/// <summary>Paths and saves the room tests share; rooms are tests/Rooms/game1/scene/*.prefab.</summary>
public abstract class RoomTest : GameTest
{
    protected const string Room = "Canvas_scene/PanelRoot/scene1/", Up = "Canvas_scene/PanelRoot/", Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/";
    protected static SQLManager Db { get { return SQLManager.GetInstance(); } }
    protected static void Enter() { Open("gameScene"); Wait(1.1f); }
    protected static scenePanel_common Scene1 { get { return Find(Room).GetComponent<scenePanel_common>(); } }
}

public class RoomTests : RoomTest
{
    [Fact]
    public void HotspotOpensACloseUpBackClosesItSavesComeBackAndBtn21PassesTheLevel()
    {
        // These saves decide what the room shows: guizi1 opened, the vase placed, hotspot 2 listed
        // as openable and 4 as not, and step 5 done.
        Db.ChangeGuiZiState("guizi1", 1, 1, true);
        Db.AddItem("s1_coin", 1, 1);
        Db.ChangePutItemState("vase", 1, 1, true);
        Db.SaveOverGuiZi(1, 1, 5, 1);
        Db.addCanOpenName("2", 1, 1);
        Db.addDontCanOpenName("4", 1, 1);
        Enter();
        Assert.False(Shown(Room + "mask"));
        Assert.True(Shown(Room + "openGuiziRoot/guizi1") && Shown(Room + "sceneOBJ1/vase") && Shown(Room + "getItemRoot/L1_lazhu") && Shown(Room + "btn_2"));
        // The coin saved as held keeps it out of the open cabinet, and btn_4 listed as not
        // openable stays hidden.
        Assert.False(Shown(Room + "openGuiziRoot/guizi1/s1_coin") || Shown(Room + "btn_4"));
        Assert.True(Scene1.GetOver5() && !Scene1.GetOver6());

        Tap(Room + "btn_1");
        // The close-up hides the room; return destroys it and shows the room again.
        Assert.True(Shown(Up + "s1_guizi1") && !Shown(Room));
        Tap(Up + "s1_guizi1/return");
        Assert.Null(Find(Up + "s1_guizi1"));
        Assert.True(Shown(Room));

        Tap(Room + "btn_21");
        Assert.Equal(1, GameManager.GetInstance().GetIsPassOver());
    }

    [Fact]
    public void ARoomShownAgainTellsSlot1ListenersItsSavedStateOnce()
    {
        Db.SaveOverGuiZi(1, 1, 1, 1);
        Enter();
        var told = new System.Collections.Generic.List<bool>();
        // The listener is subscribed after Enter, so only the reshowing on return reports the
        // saved true, and it does so once.
        Scene1.valueChange1 += v => told.Add(v);
        Tap(Room + "btn_1");
        Tap(Up + "s1_guizi1/return");
        Assert.Equal(new[] { true }, told);
    }

    [Fact]
    public void PanelStackHidesTheOneBelowStepsBackOnceAPerCallAndDestroysOnlyAutoDestroyPanels()
    {
        Enter();
        var game = gameSceneManager.instance;
        var closeUp = game.showPanel("s1_guizi1");
        // With both flags false, this panel is only hidden when stepped back from, while the first
        // close-up is destroyed.
        var kept = game.showPanel("Event_g1_box_s11", false, false);
        Assert.True(closeUp.activeSelf && !Shown(Room));
        game.lastPanel();
        Host.Frame();
        // A destroyed Unity object compares equal to null only after the frame ends, which is why
        // Host.Frame comes before these checks.
        Assert.True(kept != null && !kept.activeSelf && closeUp.activeSelf);
        game.lastPanel();
        Host.Frame();
        Assert.True(closeUp == null && Shown(Room));
        // With no panel left, a further call leaves the room shown.
        game.lastPanel();
        Assert.True(Shown(Room));
    }

    [Fact]
    public void TheLastCloseUpReopensAtTheNextStartUntilBackClosesItAndAnItemsOneOpensOverTheRoom()
    {
        Db.AddItem("g1_box_s11", 1, 1);
        Enter();
        Tap(Room + "btn_1");
        // Opening a close-up saves its name as the current one, and after a restart it reopens
        // over a hidden room.
        Assert.Equal("s1_guizi1", GameManager.GetInstance().GetCurSceneTX());
        Host.Reset();
        Enter();
        Assert.True(Shown(Up + "s1_guizi1") && !Shown(Room));
        Tap(Up + "s1_guizi1/return");
        // Return only hides the reopened close-up, and the next start no longer brings it back.
        Assert.True(Find(Up + "s1_guizi1") != null && !Shown(Up + "s1_guizi1") && Shown(Room));
        Host.Reset();
        Enter();
        Assert.Null(Find(Up + "s1_guizi1"));
        // An item's close-up is also remembered, and it comes back over a shown room.
        Tap(Bar + "g1_box_s11");
        Host.Reset();
        Enter();
        Assert.True(Shown(Up + "Event_g1_box_s11") && Shown(Room));
    }

    [Fact]
    public void CloseUpStepChecksProgressSkipIsAnsweredUnpaidThenCompletesUpdatesTheRoomAndClosesItself()
    {
        PurchaseManager.GetInstance();
        Db.AddItem("L1_lazhu", 1, 1);
        Enter();
        Tap(Room + "btn_1");
        var step = Find(Up + "s1_guizi1/lock").transform;
        // The skip button shows its price. While required progress is missing, it answers with a
        // tip.
        Assert.Equal("Skip $0.99", TextOf(Up + "s1_guizi1/lock/pass/Text"));
        Tap(Up + "s1_guizi1/lock/pass");
        Assert.Equal("You can't do that yet.", TextOf("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        // Step 5 alone does not make this step current. Once level 2 step 3 is also saved it does,
        // yet while unpaid nothing opens and no waiting panel is left.
        Db.SaveOverGuiZi(1, 1, 5, 1);
        Tap(Up + "s1_guizi1/lock/pass");
        Assert.NotSame(step, GameManager.xiaoGameTR);
        Db.SaveOverGuiZi(1, 2, 3, 1);
        Tap(Up + "s1_guizi1/lock/pass");
        Assert.Same(step, GameManager.xiaoGameTR);
        Assert.Null(GameManager.waitingPanel);
        Assert.False(Shown(Up + "s1_guizi1/open"));

        // Marking the step paid completes it: the coin becomes the only inventory item and the
        // first bar slot. 0.35 s later the close-up is gone, and the room shows guizi1 open
        // without the coin, plus btn_2, step 6 and a saved cabinet state.
        PlayerPrefs.SetInt("xiaoGamePasslock", 1);
        Tap(Up + "s1_guizi1/lock/pass");
        Assert.True(Shown(Up + "s1_guizi1/open"));
        Assert.Equal(new object[] { "s1_coin" }, Db.GetInventory().ToArray());
        Assert.Equal("s1_coin", Find(Bar).transform.GetChild(0).name);
        Wait(0.35f);
        Assert.Null(Find(Up + "s1_guizi1"));
        Assert.True(Shown(Room + "openGuiziRoot/guizi1") && !Shown(Room + "openGuiziRoot/guizi1/s1_coin") && Shown(Room + "btn_2"));
        Assert.True(Scene1.GetOver6() && Db.GetGuiZiState("guizi1", 1, 1) > 0);
    }
}
