/*
 * Runs dialogues, choices, tips and paged hints through GameManager and reads the texts on the
 * resulting panels. Talk 1 takes three next taps to end, and its second line adds an object under
 * OtherTalkRoot. Rows exist for English and Simplified Chinese but not Japanese, chosen through
 * the GAME_LANGUAGE variable. Hint tests set the level and gold before Open, because cost and page
 * count depend on them.
 */
using System;
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    /// <summary>
    /// Roots of the talk, choice and help panels.
    /// </summary>
    const string T = "Canvas_ui/Root/talkPanel(Clone)/", S = "Canvas_ui/Root/selePanel(Clone)/info/", H = "Canvas_ui/Root/helpPanel(Clone)/root/";

    static GameManager GM { get { return GameManager.GetInstance(); } }

    [Fact]
    public void ADialogueTypesStepsSkipsAndCallsBack()
    {
        Open("gameScene");
        int ended = 0;
        GM.showTalk(1, () => ended++);
        Wait(0.6f);
        // At 0.6 s the line is still typing and next is hidden; tapping quickOverTalkClick
        // completes it at once.
        Assert.NotEqual("Line 1.", TextOf(T + "info/Text"));
        Assert.False(Shown(T + "next"));
        Tap(T + "quickOverTalkClick");
        Assert.Equal("Line 1.", TextOf(T + "info/Text"));
        Assert.Equal("Bai Yu", TextOf(T + "info/pbj"));
        Tap(T + "next");
        Wait(0.4f);
        Assert.Equal("Line 2.", TextOf(T + "info/Text"));
        Assert.Equal("Stranger", TextOf(T + "info/pbj"));
        Assert.Equal(1, Find(T + "OtherTalkRoot").transform.childCount);
        Tap(T + "next");
        Wait(0.4f);
        Assert.Equal(0, Find(T + "OtherTalkRoot").transform.childCount);
        Tap(T + "next");
        Wait(0.4f);
        // The callback runs once after the last next, and the panel is destroyed.
        Assert.Equal(1, ended);
        Assert.Null(Find(T));
        GM.showTalk(3, () => ended++);
        // pass ends talk 3 early and still calls back.
        Tap(T + "pass");
        Wait(0.4f);
        Assert.Equal(2, ended);
        Assert.Null(Find(T));
    }

    [Fact]
    public void TheOldDialoguePanelInALevelRoomPlaysBareSpeakerLines()
    {
        Open("gameScene");
        const string O = "Canvas_scene/PanelRoot/talkOld/";
        bool ended = false;
        // The old panel is shown through showPanel, and its own showTalk runs talk 4.
        gameSceneManager.instance.showPanel("talkOld", false).GetComponent<readMessagePanel_old>().showTalk(4, () => ended = true);
        Wait(0.6f);
        Tap(O + "quickOverTalkClick");
        Assert.Equal("Line 1.", TextOf(O + "info/Text"));
        Assert.False(Shown(O + "pbj"));
        Tap(O + "next");
        Wait(0.4f);
        Assert.Equal("Line 2.", TextOf(O + "info/Text"));
        Assert.Equal("神秘人:", TextOf(O + "pbj"));
        Tap(O + "next");
        Wait(0.4f);
        Assert.True(ended);
        Assert.Null(Find(O));
    }

    [Fact]
    public void AnUnknownTalkIdOrALanguageWithoutRowsFindsNoLines()
    {
        Open("gameScene");
        Assert.NotNull(talkInfos.getTalkList(1));
        Assert.Null(talkInfos.getTalkList(99));
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "Japanese");
        // A language without rows finds nothing, even for id 1.
        Assert.Null(talkInfos.getTalkList(1));
    }

    [Fact]
    public void AChoiceReportsThePickAndPlaysItsTalk()
    {
        Open("gameScene");
        int picked = 0;
        // Option labels carry their number. Picking 2 reports 2, closes the choice and, after a
        // second, plays that option's talk.
        GM.showSele(1, i => picked = i);
        Assert.Equal("1: Option A", TextOf(S + "1/Text"));
        Assert.Equal("4: Option D", TextOf(S + "4/Text"));
        Tap(S + "2");
        Assert.Equal(2, picked);
        Assert.Null(Find(S));
        Wait(1);
        Assert.Equal("Boni", TextOf(T + "info/pbj"));
        Assert.Equal("Line 1.", TextOf(T + "info/Text"));
    }

    [Fact]
    public void AChoiceWithoutFollowUpOnlyReportsAndFewerOptionsHideTheRest()
    {
        Open("gameScene");
        int picked = 0;
        // A count of 3 hides option 4, and option 3 starts no talk.
        GM.showSele(1, i => picked = i, 3);
        Assert.False(Shown(S + "4"));
        Tap(S + "3");
        Assert.Equal(3, picked);
        Assert.Null(Find(T));
    }

    [Fact]
    public void TipsShowTheirTextThenGo()
    {
        Open("gameScene");
        GM.showTip(1);
        Assert.Equal("Tip 1.", TextOf("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        Wait(2.6f);
        Assert.Null(Find("Canvas_ui/Root/tipPanel(Clone)"));
        bool done = false;
        // The timed tip calls back and is gone by 2.1 s.
        GM.showTip(2, 1f, () => done = true);
        Assert.Equal("Tip 2.", TextOf("Canvas_ui/Root/tipPanel_new(Clone)/info/Text"));
        Wait(2.1f);
        Assert.True(done);
        Assert.Null(Find("Canvas_ui/Root/tipPanel_new(Clone)"));
        // The sleep panel comes first; the tip panel appears only after about a second.
        GM.showSelep(22, 1f);
        Assert.True(Shown("Canvas_ui/Root/sleepPanel(Clone)"));
        Assert.Null(Find("Canvas_ui/Root/tipPanel(Clone)"));
        Wait(1.1f);
        Assert.Equal("You can't do that yet.", TextOf("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
    }

    [Fact]
    public void HintPagesCostFiveGoldEachAndShortGoldOpensTheStore()
    {
        // Level 2 with 12 gold: pages 1 and 2 cost 5 each, leaving 2. Page 3 can't be paid, so the
        // store opens and 2/8 stays; going back costs nothing.
        GameManager.cur_level = 2;
        PlayerPrefs.SetInt("goldCount", 12);
        Open("gameScene");
        Tap("Canvas_ui/Root/uiPanel/Button_help");
        Assert.Equal("1/8", TextOf(H + "jd/Text"));
        Assert.Equal("Level 2, hint 1.", TextOf(H + "infoText"));
        Assert.False(Shown(H + "last"));
        Tap(H + "next");
        Assert.Equal("Level 2, hint 2.", TextOf(H + "infoText"));
        Assert.Equal("2", TextOf(H + "gold/Text"));
        Tap(H + "next");
        Assert.True(Shown("Canvas_ui/Root/storePanel(Clone)"));
        Assert.Equal("2/8", TextOf(H + "jd/Text"));
        Tap(H + "last");
        Assert.Equal("1/8", TextOf(H + "jd/Text"));
        Assert.Equal(2, GM.getGoldCount());
    }

    [Fact]
    public void LevelOnesFirstPageIsFreeAndAllTipsMakeEveryPageFree()
    {
        Open("gameScene");
        Tap("Canvas_ui/Root/uiPanel/Button_help");
        Tap(H + "next");
        // With 3 gold the second page can't be paid, so 1/3 stays and the store opens.
        Assert.Equal("1/3", TextOf(H + "jd/Text"));
        Assert.True(Shown("Canvas_ui/Root/storePanel(Clone)"));
        PaidAllTips(() => Tap("Canvas_ui/Root/storePanel(Clone)/root/Scroll View/Viewport/Content/allTip/buyBtn"));
        Tap(H + "next");
        Tap(H + "next");
        Assert.Equal("3/3", TextOf(H + "jd/Text"));
        // After all tips are paid, pages 2 and 3 open and the gold stays at 3.
        Assert.Equal(3, GM.getGoldCount());
    }

    /// <summary>The billing stand-in keeps paid products for the whole run; this one is unpaid again afterwards.</summary>
    static void PaidAllTips(Action act)
    {
        Store.SetPaid("all_tips1");
        // finally clears the product even if the tap throws, so later tests see it unpaid.
        try { act(); } finally { Store.SetPaid("all_tips1", false); }
    }

    [Fact]
    public void ASecondLanguageShowsChineseTexts()
    {
        // The language is set before Open. All four panels are opened together, and each text is
        // checked afterwards.
        Environment.SetEnvironmentVariable("GAME_LANGUAGE", "ChineseSimplified");
        Open("gameScene");
        GM.showTalk(1);
        GM.showTip(1);
        GM.showSele(1);
        Tap("Canvas_ui/Root/uiPanel/Button_help");
        Wait(0.6f);
        Tap(T + "quickOverTalkClick");
        Assert.Equal("第一句。", TextOf(T + "info/Text"));
        Assert.Equal("白羽", TextOf(T + "info/pbj"));
        Assert.Equal("提示1。", TextOf("Canvas_ui/Root/tipPanel(Clone)/info/Text"));
        Assert.Equal("1: 选项A", TextOf(S + "1/Text"));
        Assert.Equal("第1关提示1。", TextOf(H + "infoText"));
    }
}
