/*
 * Opens each mini game's close-up directly through showPanel and plays it by tapping its children,
 * then checks lit lights, saved step flags, rotations and done markers. LevelTest supplies the
 * close-up path, a multi-tap helper and a count of active children, and every test builds on
 * these. The sliding-tile test pins the shuffled board to known positions and reads it back. It
 * then finds a shortest solution with a breadth-first search and taps those moves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game screen with a close-up opened over the room as its hotspot opens it.</summary>
public abstract class LevelTest : GameTest
{
    /// <summary>
    /// P roots all close-up paths; Bar is the parent of the item bar's slots, and tests select
    /// items by tapping its children.
    /// </summary>
    protected const string P = "Canvas_scene/PanelRoot/", Bar = "Canvas_ui/Root/uiPanel/itemRoot/root/Viewport/root/";

    /// <summary>Returns the path of the close-up's game object "g".</summary>
    protected static string CloseUp(string name) { Open("gameScene"); gameSceneManager.instance.showPanel(name); Host.Frame(); return P + name + "/g/"; }

    /// <summary>
    /// Taps each path under the same root in the given order.
    /// </summary>
    protected static void Taps(string at, params string[] paths) { foreach (var p in paths) Tap(at + p); }

    /// <summary>
    /// Counts only direct children whose own active flag is set, so a parent's state and deeper
    /// descendants do not affect the count.
    /// </summary>
    protected static int Lit(string path) { return Find(path).transform.Cast<Transform>().Count(t => t.gameObject.activeSelf); }
}

public class MiniGameTests : LevelTest
{
    [Fact]
    public void G1LampsAllOnSavesTheStepAndClosesTheCloseUp()
    {
        // Three of the four buttons leave flag 20 unsaved. The fourth lights all five and saves 1,
        // and about 0.4 s later the close-up is gone and scene1 shows.
        var g = CloseUp("mg_g1_");
        Taps(g, "btn3", "btn4", "btn2");
        Assert.Equal(0, SQLManager.GetInstance().GetOverGuiZi(1, 1, 20));
        Tap(g + "btn1");
        Assert.Equal(5, Lit(g + "root"));
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(1, 1, 20));
        Wait(0.4f);
        Assert.Null(Find(P + "mg_g1_"));
        Assert.True(Shown(P + "scene1"));
    }

    [Fact]
    public void CountersReachFourTwoFour()
    {
        var g = CloseUp("mg_btn");
        // After these five taps the three counter rows read 4, 2 and 4, which is the target; one
        // tap fewer leaves done hidden.
        Taps(g, "btn1", "btn3", "btn2", "btn1");
        Assert.False(Shown(g + "done"));
        Tap(g + "btn2");
        Assert.Equal(new[] { 4, 2, 4 }, new[] { 1, 2, 3 }.Select(i => Lit(g + "root" + i)));
        Assert.True(Shown(g + "done"));
    }

    [Fact]
    public void KnobOpensAtTheNinthTurn()
    {
        var g = CloseUp("mg_knob");
        // Eight turns leave the knob shut. The ninth ends at 270 degrees after about 0.2 s and
        // lights both lights.
        Taps(g, Enumerable.Repeat("1", 8).ToArray());
        Assert.False(Shown(g + "done"));
        Tap(g + "1");
        Wait(0.2f);
        Assert.Equal(270f, Find(g + "1").transform.localEulerAngles.z, 1);
        Assert.Equal(2, Lit(g + "lightRoot"));
        Assert.True(Shown(g + "done"));
    }

    [Fact]
    public void PiecesTurnedToTheirTargetsOpen()
    {
        var g = CloseUp("mg_pic");
        // Piece 1 is turned once and piece 2 three times; the angle is compared to one decimal
        // place.
        Taps(g, "1", "2", "2");
        Assert.False(Shown(g + "done"));
        Tap(g + "2");
        Wait(0.2f);
        Assert.Equal(270f, Find(g + "2").transform.localEulerAngles.z, 1);
        Assert.True(Shown(g + "done"));
    }

    [Fact]
    public void FourRightLinksSolveAndHideTheGame()
    {
        var g = CloseUp("mg_link");
        // reStart clears the first wrong link, and then four pairs are linked from btn to btn2.
        // The fourth pair solves it and hides g. link/3/1 is read with activeSelf because its
        // parent is hidden.
        Taps(g, "btn/1", "btn2/3", "reStart", "btn/1", "btn2/2", "btn/2", "btn2/3", "btn/3", "btn2/1", "btn/4");
        Assert.True(Shown(g));
        Tap(g + "btn2/4");
        Assert.True(Find(g + "link/3/1").activeSelf);
        Assert.False(Shown(g));
    }

    [Fact]
    public void PlacedItemIsUsedUpSavedAndOpensTheLockOnReturn()
    {
        SQLManager.GetInstance().AddItem("L1_lazhu", 1, 1);
        var g = CloseUp("mg_lock");
        Assert.True(Shown(P + "mg_lock/page/1"));
        // A click with nothing selected does not finish the step. With the item selected, the
        // click places it, uses it up and saves flag 21.
        Tap(g + "click");
        Assert.False(Shown(g + "done"));
        Taps(Bar, "L1_lazhu");
        Tap(g + "click");
        Wait(0.6f);
        Assert.True(Shown(g + "itemRoot/L1_lazhu"));
        Assert.DoesNotContain("L1_lazhu", SQLManager.GetInstance().GetInventory().ToArray());
        Assert.Equal(1, SQLManager.GetInstance().GetOverGuiZi(1, 1, 21));
        // Reopening after return switches to page 2 with the item still placed, and then a single
        // click completes the step.
        Tap(P + "mg_lock/return");
        gameSceneManager.instance.showPanel("mg_lock");
        Host.Frame();
        Assert.True(Shown(P + "mg_lock/page/2") && Shown(g + "itemRoot/L1_lazhu"));
        Tap(g + "click");
        Assert.True(Shown(g + "done"));
    }

    [Fact]
    public void FourCardsInTheRightOrderGiveTheItemOnceAndALaterCardNothing()
    {
        SQLManager.GetInstance().AddItem("L1_lazhu", 1, 1);
        SQLManager.GetInstance().AddItem("L1_1_ruyuanZM", 1, 1);
        var g = CloseUp("mg_card");
        // Plays lazhu, ruyuan, ruyuan, lazhu, each selected and clicked after a 1.6 s wait; the
        // extra click then brings the reward animation, which is gone a second later.
        foreach (var card in new[] { "L1_lazhu", "L1_1_ruyuanZM", "L1_1_ruyuanZM", "L1_lazhu" }) { Wait(1.6f); Tap(Bar + card); Tap(g + "click"); }
        Tap(g + "click");
        Wait(0.6f);
        Assert.True(Shown(g + "anim"));
        Wait(1f);
        Assert.False(Shown(g + "anim"));
        Assert.Contains("L2_fangka", SQLManager.GetInstance().GetInventory().ToArray());
        // A further click after the reward adds no second copy of it to the bar.
        Tap(g + "click");
        Wait(1.6f);
        Assert.Single(Find(Bar).transform.Cast<Transform>(), t => t.name == "L2_fangka");
    }

    [Fact]
    public void ShuffledTilesSlideBackInOrder()
    {
        Open("gameScene");
        var cells = gameSceneManager.instance.showPanel("mg_fk").transform.Find("g/posRoot");
        // Puts cell k at x=k so the board read below has a known order; the board string lists
        // tiles sorted by x, so a tile at x=1 comes first.
        for (int k = 1; k <= 9; k++) cells.Find("" + k).localPosition = new Vector3(k, 0, 0);
        Host.Frame();
        string g = P + "mg_fk/g/", board = string.Concat(Enumerable.Range(1, 9).OrderBy(t => Find(g + "btnRoot/" + t).transform.localPosition.x));
        var moves = Solve(board);
        // A board that is already solved needs no moves, so tile 6, which sits next to the blank
        // at index 8, is tapped out and back in to still reach the check.
        if (moves.Count == 0) moves.AddRange("66");
        foreach (char tile in moves) { Assert.False(Shown(g + "done")); Tap(g + "btnRoot/" + tile); }
        Assert.True(Shown(g + "done"));
    }

    // The tiles to tap, shortest way, from the board read cell by cell (9 is the blank).
    static List<char> Solve(string start)
    {
        // Maps each reached board to the board it came from; null marks the start so the walk back
        // knows where to stop.
        var from = new Dictionary<string, string> { [start] = null };
        var queue = new Queue<string>(new[] { start });
        // Breadth-first, so the first time the solved board is recorded its path is a shortest
        // one. Dequeue throws if the queue empties before that.
        while (!from.ContainsKey("123456789"))
        {
            var s = queue.Dequeue();
            int b = s.IndexOf('9');
            // Neighbours of blank b are up and down by 3, and left or right only within the row;
            // for example, b=3 is a left edge, so b-1 becomes -1 and is skipped.
            foreach (int n in new[] { b - 3, b + 3, b % 3 > 0 ? b - 1 : -1, b % 3 < 2 ? b + 1 : -1 })
            {
                if (n < 0 || n > 8) continue;
                var a = s.ToCharArray();
                a[b] = a[n]; a[n] = '9';
                // TryAdd keeps the first parent found and skips boards already reached.
                if (from.TryAdd(new string(a), s)) queue.Enqueue(new string(a));
            }
        }
        var moves = new List<char>();
        // Walks back from the solved board and prepends each tapped tile. For example, parent
        // 123456798 and child 123456789 have the child's blank at 8, and the parent's char there
        // is '8', so tile 8 was tapped.
        for (var s = "123456789"; from[s] != null; s = from[s]) moves.Insert(0, from[s][s.IndexOf('9')]);
        return moves;
    }

    [Fact]
    public void EveryPieceInItsSlotOpensTheCabinet()
    {
        var g = CloseUp("mg_box");
        // After these nine placements, ok shows five lit marks and done stays hidden; the last
        // piece makes six and opens the cabinet.
        Taps(g, "gzi/2_1", "put_da/1", "gzi/2_2", "put_da/3", "gzi/2_3", "put_da/4", "gzi/2_4", "put_da/7",
            "gzi/1_1", "put/6", "gzi/1_2", "put/10", "gzi/1_3", "put/11", "gzi/1_4", "put/12", "gzi/1_5", "put/8");
        Assert.Equal(5, Lit(g + "ok"));
        Assert.False(Shown(g + "done"));
        Taps(g, "gzi/1_6", "put/13");
        Assert.Equal(6, Lit(g + "ok"));
        Assert.True(Shown(g + "done"));
    }

    [Fact]
    public void NumbersSwappedIntoTheAnswerOpenAndAWrongOrderKeepsItShut()
    {
        var g = CloseUp("mg_swap");
        // Tapping 1 then 2 swaps their contents, seen as 1/2 and 2/1; one more swap of 2 and 3
        // reaches the answer.
        Taps(g, "1", "2");
        Assert.True(Shown(g + "1/2") && Shown(g + "2/1"));
        Assert.False(Shown(g + "done"));
        Taps(g, "2", "3");
        Assert.True(Shown(g + "done"));
    }
}
