/*
 * Opens widget close-ups through LevelTest and checks their timed behaviour: typed text, table
 * labels, save-driven marks, frame animations, map dragging, copied layouts and scene 7's talk
 * hotspot. Each test waits on game time and then reads positions, sprites and texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WidgetTests : LevelTest
{
    [Fact]
    public void ReadTextTypesItsTableTextThenEndsTheStep()
    {
        CloseUp("mg_read");
        string t = P + "mg_read/t";
        // At 0.5 s the text is only a prefix of the full string and next is hidden; by 1.1 s the
        // text is complete and next shows.
        Wait(0.5f);
        Assert.NotEqual("Remove ads", TextOf(t));
        Assert.StartsWith(TextOf(t), "Remove ads");
        Assert.False(Shown(P + "mg_read/next"));
        Wait(0.6f);
        Assert.Equal("Remove ads", TextOf(t));
        Assert.True(Shown(P + "mg_read/next"));
    }

    [Fact]
    public void LabelsComeFromTheTableAndTheItemNameShowsOnlyTheLastPick()
    {
        SQLManager.GetInstance().AddItem("L1_lazhu", 1, 1);
        SQLManager.GetInstance().AddItem("L1_1_ruyuanZM", 1, 1);
        CloseUp("mg_texts");
        Assert.Equal(new[] { "Remove ads", "Evidence", "Clues" }, new[] { "a", "Text_证物", "b" }.Select(n => TextOf(P + "mg_texts/" + n)));
        Taps(Bar, "L1_lazhu", "L1_1_ruyuanZM");
        // Selecting two items leaves one name label, the last pick's.
        Assert.Equal("Admission paper", Assert.Single(Find("Canvas_ui/Root/ShowText/root").GetComponentsInChildren<Text>()).text);
    }

    [Fact]
    public void MarksFollowTheSaveAndLoadedItemsFillTheBar()
    {
        SQLManager.GetInstance().SaveOverGuiZi(1, 1, 23, 1);
        GameManager.GetInstance().setEventIsOk("ev_a");
        CloseUp("mg_marks");
        string m = P + "mg_marks/";
        Assert.True(Shown(m + "done/ok") && Shown(m + "events/ev_a"));
        Assert.False(Shown(m + "todo/ok") || Shown(m + "events/ev_b"));
        var slots = Find(Bar).transform.Cast<Transform>().Select(t => t.name).Take(3);
        // Items held before opening fill the first bar slots in the order added, followed by the
        // slot named item.
        Assert.Equal(new[] { "L1_lazhu", "L1_1_ruyuanZM", "item" }, slots);
    }

    [Fact]
    public void AnimationsRunTheirTimeThenEndTheirStep()
    {
        CloseUp("mg_anim");
        string a = P + "mg_anim/";
        var frames = Find(a + "frames").GetComponent<Image>();
        // b's step is done by 0.6 s. The frames then change every 0.5 s, and done shows only after
        // the last frame.
        Wait(0.6f);
        Assert.True(Shown(a + "b/done"));
        foreach (var f in new[] { "f1", "f2", "f3" })
        {
            Assert.Equal(f, frames.sprite.name);
            Assert.False(Shown(a + "done"));
            Wait(0.5f);
        }
        Assert.True(Shown(a + "done"));
    }

    [Fact]
    public void DraggedMapLayersFollowTheScrollAndS5ReopensAtTheDraggedOffset()
    {
        var xs = new[] { "m/c", "m/s1", "m/s2", "m5/c", "m5/s1" };
        CloseUp("mg_map");
        Assert.True(Host.Drag(P + "mg_map/m/c", -30, 0) && Host.Drag(P + "mg_map/m5", 20, 0));
        // The m layers move -30, -30 and -60 from their starts of -50, 50 and 100, and reset on
        // reopening. m5's children keep -30 and 70 after reopening.
        Assert.Equal(new[] { -80f, 20f, 40f, -30f, 70f }, xs.Select(p => Find(P + "mg_map/" + p).transform.localPosition.x));
        CloseUp("mg_map");
        Assert.Equal(new[] { -50f, 50f, 100f, -30f, 70f }, xs.Select(p => Find(P + "mg_map/" + p).transform.localPosition.x));
    }

    [Fact]
    public void TestLaysOutTenCopiesThenGathersThemAtTheOrigin()
    {
        CloseUp("mg_test");
        var pos = Find(P + "mg_test/pos").transform;
        Assert.Equal(10, pos.childCount);
        // Ten copies are laid out, the tenth at x=900; after 1.6 s every copy sits at the world
        // origin.
        Assert.Equal(900f, pos.GetChild(9).localPosition.x);
        Wait(1.6f);
        Assert.All(pos.Cast<Transform>(), t => Assert.Equal(Vector3.zero, t.position));
    }

    [Fact]
    public void ClosingScene7sCloseUpShowsItsTalkHotspotAgain()
    {
        GameManager.GetInstance().SetCurScene(7);
        Open("gameScene");
        // Scene 7's btn_5 hides the room, and return from its close-up shows btn_10.
        Tap(P + "scene7/btn_5");
        Assert.False(Shown(P + "scene7"));
        Tap(P + "mg_s7_guizi5/return");
        Assert.True(Shown(P + "scene7/btn_10"));
    }
}
