/*
 * Tests of the home screen, level select, loading, the in-level menu, the store and ads, each
 * driving the game through Host frames and checking object paths, PlayerPrefs and printed text.
 * ScreenTest adds to GameTest a StringWriter put in place of Console.Out by its constructor, so
 * what the game and stubs print can be read with Log, and the original writer is restored on
 * Dispose. Remote answers come from the shared LocalServer on other threads, so tests waiting on
 * them poll with Until instead of a fixed Wait; store answers come from the Store stub, which only
 * pays products a test marked with SetPaid.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Helpers of the home, store and ads tests: paths, waiting on the local server, what the game prints.</summary>
public abstract class ScreenTest : GameTest, IDisposable
{
    protected const string Root = "Canvas_ui/Root/", H = Root + "homePanel/root/", L = Root + "seleLevelPanel/", U = Root + "uiPanel/";
    protected const string Shop = Root + "storePanel(Clone)", Items = Shop + "/root/Scroll View/Viewport/Content/";
    protected const string Gold = U + "mask/root/Button_Gold", Waiting = Root + "waiting(Clone)";
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected ScreenTest() { Console.SetOut(log); }
    /// <summary>
    /// Because ScreenTest lists IDisposable again, the interface maps to this method even though it
    /// hides the base one; it restores the console before the base resets Host.
    /// </summary>
    public new void Dispose() { Console.SetOut(console); base.Dispose(); }

    /// <summary>What the game printed since the last call.</summary>
    protected string Log() { string s = log.ToString(); log.GetStringBuilder().Clear(); return s; }

    protected static string Scene { get { return SceneManager.GetActiveScene().name; } }

    /// <summary>Runs frames until the condition holds (the local server answers on other threads).</summary>
    protected static void Until(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        // Polls for up to 5 seconds, running a frame and sleeping 2 ms each turn; the final assert
        // checks once more so a timeout fails with "timed out".
        while (!done() && clock.ElapsedMilliseconds < 5000) { Host.Frame(); Thread.Sleep(2); }
        Assert.True(done(), "timed out");
    }
}

public class HomeTests : ScreenTest
{
    /// <summary>
    /// Music counts as on only when an audioManager object exists and its AudioSource is playing.
    /// </summary>
    static bool MusicOn() { var a = Find("audioManager"); return a != null && a.GetComponent<AudioSource>().isPlaying; }

    [Fact]
    public void StartShowsGoldAndTextsThenMusicMoreGamesAndTheStoreButton()
    {
        // Three lines, one ending in CRLF and one with no '|' at all; only id 7 is expected in
        // iconInfo afterwards.
        Server.Serve("config.txt", "http://a|7|501\r\nhttp://own|8|500\nbad\n");
        // An empty body still answers 200, unlike a path not served, which gets 404.
        Server.Serve("7.PNG", "");
        Open("home");
        Assert.Equal("3", TextOf(H + "Gold/Text"));
        Assert.Equal("Support", TextOf(H + "sport_btn/Text"));
        Assert.Equal("Restore purchase", TextOf(H + "reBuy_btn/Text"));
        Assert.True(Shown(H + "removeAd_btn"));
        // Music is expected to start between 0.9 and 1.1 seconds after the home scene opens.
        Wait(0.9f);
        Assert.False(MusicOn());
        Wait(0.2f);
        Assert.True(MusicOn());
        Until(() => Find(Root + "homePanel/moreGamePanel(Clone)") != null);
        Assert.Equal(new[] { 7 }, MoreGameManager.GetInstance().iconInfo.Keys.ToArray());
    }

    [Fact]
    public void AGameListedTwiceOrAskedForTwiceLoadsOnceAndAListWithNoOtherGameStillAnswers()
    {
        Server.Serve("config.txt", "http://a|7|501\nhttp://b|7|501\n");
        Server.Serve("7.PNG", "");
        bool? told = null;
        // Asked twice before either answer arrives, and the list names id 7 twice, yet iconInfo
        // must end with the single key 7.
        MoreGameManager.GetInstance().DownLoadConfig(ok => told = ok);
        MoreGameManager.GetInstance().DownLoadConfig(ok => told = ok);
        Until(() => told != null);
        Assert.True(told);
        Assert.Equal(new[] { 7 }, MoreGameManager.GetInstance().iconInfo.Keys.ToArray());
        // The engine is reset but the server is not cleared, so the second half only replaces
        // config.txt.
        Host.Reset();
        Server.Serve("config.txt", "http://own|8|500\nbad\n");
        told = null;
        MoreGameManager.GetInstance().DownLoadConfig(ok => told = ok);
        Until(() => told != null);
        // A list whose lines give no other game to show answers false, not nothing.
        Assert.False(told);
    }

    [Fact]
    public void LeavingHomeBeforeTheGamesListArrivesIsQuiet()
    {
        Server.Serve("config.txt", "http://a|7|501\n");
        Server.Serve("7.PNG", "");
        Open("home");
        Tap(H + "start_btn");
        Until(() => MoreGameManager.GetInstance().iconInfo.Count == 1);
        // Leaving home while the list is still being fetched must print no exception once it
        // arrives.
        Assert.DoesNotContain("Exception", Log());
    }

    [Fact]
    public void ButtonsOpenPanelsLinksAndAFinishedGameOffersARestart()
    {
        PlayerPrefs.SetInt("IsPassOver", 1);
        Open("home");
        foreach (var b in new[] { "MoreGame_btn", "dianZan_btn", "feaceBook_btn", "wb_btn" }) Tap(H + b);
        // Each of the four taps is expected to print one "OpenURL: " line; splitting on it gives
        // one more piece than there are matches, so 5 pieces mean 4 links.
        Assert.Equal(4, Log().Split("OpenURL: ").Length - 1);
        Tap(H + "voice_btn");
        Assert.True(Shown(Root + "homePanel/voicePanel(Clone)"));
        Tap(H + "start_btn");
        Wait(1.5f);
        Assert.True(Shown(Root + "homePanel/reStartGame(Clone)"));
        Assert.Equal("home", Scene);
    }

    [Fact]
    public void LevelSelectMarksPassedCurrentAndLevel7ThenEntersTheCurrentLevel()
    {
        // With level 2 unlocked, level 1 shows pass and level 2 Now, while level 3 shows neither.
        PlayerPrefs.SetInt("levelUnlock2", 1);
        Open("home");
        Assert.True(Shown(L + "Content/1/pass") && !Shown(L + "Content/1/Now"));
        Assert.True(Shown(L + "Content/2/Now") && !Shown(L + "Content/3/Now"));
        // Level 7's entry sits beside Content, not inside it.
        Assert.True(Shown(L + "7/Now"));
        Tap(L + "Content/2");
        Until(() => Scene == "gameScene");
        Assert.Equal(2, PlayerPrefs.GetInt("curLevel"));
    }

    [Fact]
    public void ALockedLevelShowsOneMessageBoxUntilItIsClosed()
    {
        Open("home");
        Tap(L + "Content/3");
        // Two taps on locked levels must still leave a single messageShow under the root.
        Tap(L + "Content/4");
        Assert.Equal("Tip", TextOf(Root + "messageBox(Clone)/title"));
        Assert.Equal("This level is locked.", TextOf(Root + "messageBox(Clone)/message"));
        Assert.Single(Find("Canvas_ui/Root").GetComponentsInChildren<messageShow>());
        Tap(Root + "messageBox(Clone)/close");
        Assert.Null(Find(Root + "messageBox(Clone)"));
        Tap(L + "Content/3");
        Assert.True(Shown(Root + "messageBox(Clone)"));
        Assert.Equal("home", Scene);
    }

    [Fact]
    public void LoadingPlaysTheReadyVideoFirstElseSwitchesAfterASecond()
    {
        PlayerPrefs.SetInt("curLevel", 3);
        Open("home");
        Tap(H + "start_btn");
        Assert.Equal("loading", Scene);
        // The video is expected to be ready here, so one more frame takes loading straight to
        // gameScene while printing that a video is shown.
        Host.Frame();
        Assert.Equal("gameScene", Scene);
        Assert.Contains("[Unity Ads] shows video", Log());
        Assert.Equal(3, GameManager.cur_level);
        Tap(U + "mask/root/Button_home");
        // Going home from a level passes through loading and reaches home between 0.9 and 1.1
        // seconds.
        Wait(0.9f);
        Assert.Equal("loading", Scene);
        Wait(0.2f);
        Assert.Equal("home", Scene);
        GameManager.cur_level = 3;
        // Passloading shows no video: the switch to gameScene comes after a second, and the
        // earlier Log call has already consumed the first video's line.
        Open("Passloading");
        Wait(1.1f);
        Assert.Equal("gameScene", Scene);
        Assert.DoesNotContain("shows video", Log());
    }

    [Fact]
    public void TheNextVideoIsRequestedTenSecondsAfterOneIsPlayed()
    {
        PlayerPrefs.SetInt("curLevel", 3);
        Open("home");
        Tap(H + "start_btn");
        Host.Frame();
        Assert.Equal("gameScene", Scene);
        // Right after the video is played the next is not ready; it is expected ready 10.1 seconds
        // later.
        Assert.False(ad_script.GetInstance().theVideoIsOK);
        Wait(10.1f);
        Assert.True(ad_script.GetInstance().theVideoIsOK);
    }
}

public class GameScreenTests : ScreenTest
{
    [Fact]
    public void TheSavedRoomInventoryAndPendingTalkComeBack()
    {
        // Saved room 2 for level 1, a pending talk and one L1_key item are set before the scene
        // opens; the talk key is expected to be deleted once shown.
        PlayerPrefs.SetInt("curScene_1", 2);
        PlayerPrefs.SetInt("deadToLiveTalkId", 2);
        SQLManager.GetInstance().AddItem("L1_key", 1, 1);
        Open("gameScene");
        Assert.True(Shown("Canvas_scene/PanelRoot/scene2"));
        Assert.True(Shown(U + "itemRoot/root/Viewport/root/L1_key/daoju"));
        Assert.True(Shown(Root + "talkPanel(Clone)"));
        Assert.False(PlayerPrefs.HasKey("deadToLiveTalkId"));
        Assert.Equal("X3", TextOf(Gold + "/Text"));
    }

    [Fact]
    public void TheMenuHidesByItselfTheBarSlidesAndTheTopButtonsOpenPanels()
    {
        Open("gameScene");
        // The setting button is hidden by 1.5 seconds and back by 2.1.
        Wait(1.5f);
        Assert.False(Shown(U + "Button_setting"));
        Wait(0.6f);
        Assert.True(Shown(U + "Button_setting"));
        Assert.Equal(-550f, Find(U + "mask/root").transform.localPosition.x);
        Tap(U + "Button_setting");
        Assert.True(Shown(U + "setingPanel(Clone)"));
        Tap(U + "openBeibao");
        Wait(0.6f);
        Assert.False(Shown(U + "itemRoot"));
        Tap(U + "beibao");
        Wait(0.6f);
        Assert.True(Shown(U + "itemRoot/huiqu"));
        Assert.Equal(524f, Find(U + "itemRoot").transform.localPosition.x);
        Tap(Gold);
        Assert.True(Shown(Shop));
    }

    [Fact]
    public void ARewardedVideoGivesThreeGoldAndClosesItsPanel()
    {
        Open("gameScene");
        // The panel offers 3 gold; watching raises the bar's count from X3 to X6 and removes the
        // panel.
        Tap(U + "Button_vedio/Button");
        Assert.Equal("3", TextOf(U + "ADPanel(Clone)/gold/Text"));
        Tap(U + "ADPanel(Clone)/lookVedioBtn");
        Assert.Equal("X6", TextOf(Gold + "/Text"));
        Assert.Null(Find(U + "ADPanel(Clone)"));
    }
}

public class StoreTests : ScreenTest
{
    [Fact]
    public void TheStoreShowsPricesAndTheLevelsHintsFromLevel2()
    {
        PlayerPrefs.SetInt("curLevel", 2);
        Open("home");
        Tap(H + "removeAd_btn");
        // The Store stub prices every product at "$0.99", so each item's label shows that.
        foreach (var item in new[] { "gold1", "levelTip", "allTip", "removeAD" }) Assert.Equal("$0.99", TextOf(Items + item + "/price"));
        Assert.Equal("Hints for this level", TextOf(Items + "levelTip/itemName"));
        Assert.Equal("Tip:Hint pages cost 5 gold each.", TextOf(Shop + "/root/tip"));
        Assert.Equal(155, Find(Items).GetComponent<HorizontalLayoutGroup>().padding.left);
        Tap(Shop + "/root/close");
        Assert.Null(Find(Shop));
    }

    [Fact]
    public void PurchasesAnsweredUnpaidGrantNothingAndCloseTheWaitingOverlay()
    {
        Open("home");
        foreach (var item in new[] { "allTip", "removeAD" })
        {
            Tap(H + "removeAd_btn");
            // Purchase answers false for an unpaid product, so the store and the waiting overlay
            // must both close with nothing granted.
            Tap(Items + item + "/buyBtn");
            Assert.Null(Find(Shop));
            Assert.Null(Find(Waiting));
        }
        Tap(H + "reBuy_btn");
        Assert.Equal(0, PlayerPrefs.GetInt("allTip") + PlayerPrefs.GetInt("ads"));
        Assert.Equal("3", TextOf(H + "Gold/Text"));
    }

    [Fact]
    public void OnTheIPhoneTheStoreOffersRestoreAnsweredUnpaid()
    {
        // The GameTest constructor clears GAME_PLATFORM again for the next test.
        Environment.SetEnvironmentVariable("GAME_PLATFORM", "IPhonePlayer");
        Open("home");
        Tap(H + "removeAd_btn");
        Assert.Equal("Restore", TextOf(Items + "ReStore/buyBtn/Text"));
        Tap(Items + "ReStore/buyBtn");
        Assert.Null(Find(Shop));
        Assert.Null(Find(Waiting));
        Assert.Equal(0, PlayerPrefs.GetInt("allTip") + PlayerPrefs.GetInt("ads"));
    }

    [Fact]
    public void APaidGoldPurchaseAddsTwentyGold()
    {
        // Buying gold1 is expected to ask the store for "coins"; the finally unpays it because
        // Store's paid set is static and would carry into later tests.
        Store.SetPaid("coins");
        Open("gameScene");
        Tap(Gold);
        try { Tap(Items + "gold1/buyBtn"); } finally { Store.SetPaid("coins", false); }
        // 3 starting gold plus 20 bought gives X23.
        Assert.Equal("X23", TextOf(Gold + "/Text"));
        Assert.Null(Find(Waiting));
    }
}

public class AdTests : ScreenTest
{
    const string Prompt = Root + "NowShowADPanel(Clone)";

    [Fact]
    public void WithAdsRemovedALevelShowsNoBannerNoPromptAndNoRemoveButton()
    {
        PlayerPrefs.SetInt("ads", 1);
        Open("gameScene");
        Wait(10.5f);
        Assert.Null(Find(Prompt));
        Assert.False(Shown(U + "Button_removeAD"));
        Assert.DoesNotContain("banner", Log());
    }

    [Fact]
    public void TheServedAdConfigPutsTheFacebookBannerFirstAndGoingHomeRemovesIt()
    {
        // The test waits until the served config has been applied: showUnityInterstitial reads 1
        // and the update link ends in new.apk.
        Server.Serve("500.txt", "2,1,3,2,1\nhttp://127.0.0.1/new.apk\n");
        Open("home");
        Until(() => GameManager.GetInstance().adshowLevel.showUnityInterstitial == 1 && GameManager.updata_apkURL.EndsWith("new.apk"));
        Tap(H + "start_btn");
        Host.Frame();
        string log = Log();
        Assert.Contains("[Audience Network] banner", log);
        Assert.DoesNotContain("[Google Mobile Ads] banner", log);
        Tap(U + "mask/root/Button_home");
        // Going home must remove the Audience Network banner that the level showed.
        Assert.Contains("[Audience Network] banner FACEBOOK_BANNER_PLACEMENT_ID_ANDROID removed", Log());
    }

    [Fact]
    public void AServerErrorLeavesTheAdConfigUnsetAndTheGoogleBanner()
    {
        Open("home");
        string log = "";
        // Output is gathered across polls; a split giving more than 3 pieces means at least three
        // 404 answers were printed.
        Until(() => (log += Log()).Split("404").Length > 3);
        Tap(H + "start_btn");
        Host.Frame();
        log += Log();
        Assert.Contains("[Google Mobile Ads] banner", log);
        Assert.DoesNotContain("Exception", log);
        // With the config never served, showGoogleBanner stays 0 and the Google banner is the one
        // shown.
        Assert.Equal(0, GameManager.GetInstance().adshowLevel.showGoogleBanner);
    }

    [Fact]
    public void TheInterstitialPromptComesEvery10SecondsInALevel()
    {
        Open("gameScene");
        // The first prompt is expected between 9.9 and 10.1 seconds into the level.
        Wait(9.9f);
        Assert.Null(Find(Prompt));
        Wait(0.2f);
        // Whether goOnGameBtn shows on the first prompt is recorded; the second prompt is expected
        // to show the opposite.
        bool goOn = Shown(Prompt + "/root/goOnGameBtn");
        // Discards earlier output so the next check sees only what the look tap prints.
        Log();
        Tap(Prompt + "/root/lookBtn");
        Assert.Contains("interstitial", Log());
        Assert.Null(Find(Prompt));
        Wait(9.9f);
        Assert.Null(Find(Prompt));
        Wait(0.2f);
        Assert.NotEqual(goOn, Shown(Prompt + "/root/goOnGameBtn"));
        Wait(20f);
        // After 20 more seconds there must still be exactly one prompt, not one per period.
        Assert.Single(Find("Canvas_ui/Root").GetComponentsInChildren<NowShowADPanel>());
    }
}
