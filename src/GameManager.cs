/*
 * Keeps shared game state and services in one persistent singleton. Progress, gold, tips and event
 * flags live in PlayerPrefs keys, and many keys end in the level number read from the stored
 * "curLevel". Unless 是否是审核包 is set, Start sets up the ad networks, fetches two remote text configs
 * in coroutines, and schedules network and language checks on timerManager. Scene changes go
 * through loadLevel or the home methods, which set cur_level and load a loading scene. loadOver
 * then shows the banner and starts a repeating interstitial timer, which levelGameScene cancels.
 * Popups are loaded through PanelManager under fixed canvas paths, and several are cached in
 * static fields so a second copy is not opened.
 */
using UnityEngine;
using System.Collections;
using System;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// When true, goToPJ and moGame open the alternative links, and Start does not schedule the
    /// language check that may show the gotoChina panel.
    /// </summary>
    public static bool isChinaAPP;
    /// <summary>
    /// When true, Start returns before any ad, config or timer setup, and loadOver shows no ads.
    /// </summary>
    public static bool 是否是审核包;
    public static bool playVideo;

    /// <summary>
    /// Used only to build the names of the two remote config files, as GameID + ".txt".
    /// </summary>
    public static string GameID = "500";
    public static string adShowLevelURL = "http://203.0.113.10/ads/";
    public static string MoreGameURL = "http://203.0.113.10/android_google_1/";
    public static string updataURL = "http://203.0.113.10/android_updata/";
    /// <summary>
    /// Filled by UploadConfig from the second line of the update config; it stays empty until that
    /// request succeeds.
    /// </summary>
    public static string updata_apkURL = string.Empty;

    #region 各种单例


    /// <summary>
    /// The in-memory current level. It is kept separate from the "curLevel" PlayerPrefs value read
    /// by GetCurLevel, and loadLevel writes both.
    /// </summary>
    public static int cur_level = 1;
    /// <summary>
    /// loadLevel treats any level above this value as finishing the game and sets "IsPassOver".
    /// </summary>
    public static int Max_level = 9;
    public static float sceneAnimTime = 0.6f;



    /// <summary>
    /// Holds the ad priority numbers. Start sets fixed values for Chinese-language devices; on
    /// other devices UpADLevelConfig overwrites them from the remote file.
    /// </summary>
    public adShowLevel adshowLevel = new adShowLevel();

    //是否打入debug模式 
    public static bool isDbug;

    /// <summary>
    /// Set only by GetInstance, which creates the object the first time it is needed.
    /// </summary>
    private static GameManager instance;

    /// <summary>
    /// Cached popups. A Unity object compares equal to null once destroyed, so each == null check
    /// below reopens the panel after it has been closed.
    /// </summary>
    public static GameObject helpPanelOBJ;
    public static GameObject waitingPanel;
    public static GameObject talkPanelOBJ;
    public static GameObject SelePanelOBJ;
    public static GameObject tipPanelOBJ;
    public static GameObject NoNetPanelOBJ;
    public static GameObject messageShowObj;

    public static bool storeInitOk;
    public static int cur_scene = 1;


    public static Transform xiaoGameTR;

    public static string xiaoGame = string.Empty;
    public static bool showGoToGameBtn = true;

    /// <summary>
    /// Id of the repeating interstitial timer. Zero means no timer is active, which upDataADTime
    /// and levelGameScene rely on.
    /// </summary>
    private int TimerID;
    /// <summary>
    /// Id of the network-check timer, so showNoNetPanel can ignore callbacks that come from other
    /// timers.
    /// </summary>
    private int NetTimeId;
    public delegate void GoldChangeCall();
    /// <summary>
    /// Multicast delegate fired by addGold; listeners join and leave through AddEvent_gold and
    /// DeleEvent_gold.
    /// </summary>
    public GoldChangeCall goldChangeCall;
    #endregion

    private GameObject UpdataSJ;

    /// <summary>
    /// Lazily creates a new GameObject named "GameManager" with this component and returns it.
    /// Start then makes that object survive scene loads, so the same instance is reused across
    /// scenes.
    /// </summary>
    public static GameManager GetInstance()
    {
        if (instance == null)
        {
            GameObject obj = new GameObject();
            obj.name = "GameManager";
            instance = obj.AddComponent(typeof(GameManager)) as GameManager;
        }
        return instance;
    }

    #region 各种添加事件
    public void AddEvent_gold(GoldChangeCall cb)
    {
        goldChangeCall += cb;
    }

    public void DeleEvent_gold(GoldChangeCall cb)
    {
        goldChangeCall -= cb;
    }
    #endregion

    #region 打开广告弹框
    public void showSDPanel()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/ADPanel", GameObject.Find("Canvas_ui/Root").transform);
    }
    #endregion

    #region 打开语音卡片弹框
    public void showVoicePanel()
    {
        PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", GameObject.Find("Canvas_ui/Root").transform);
    }
    #endregion




    public void goPJPanel()
    {
        goToPJ();
    }


    /// <summary>
    /// Does nothing if the ad script has no instance. Otherwise it hides the banner, sets cur_level
    /// to 122 and loads the "loading" scene.
    /// </summary>
    public void goHome()
    {
        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();

        cur_level = 122;
        Application.LoadLevelAsync("loading");
    }

    /// <summary>
    /// Timer callback that opens the no-network panel only when this is the network timer, the
    /// device reports no reachability, and the panel is not already open.
    /// </summary>
    private void showNoNetPanel(int id, object obj)
    {
        if (id != NetTimeId)
        {
            return;
        }
        if (!IsConentNet() && NoNetPanelOBJ == null)
        {
            NoNetPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/NoNetPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }
    }

    /// <summary>
    /// Shows a message only when no message box is open; while one is open, later calls are dropped
    /// rather than replacing its text.
    /// </summary>
    public void showMessage(string tatil, string message)
    {
        if (messageShowObj == null)
        {
            messageShowObj = PanelManager.GetInstance().LoadOther("Prefabs/public/messageBox", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            messageShowObj.GetComponent<messageShow>().showMessage(tatil, message);
        }

    }
    /// <summary>
    /// Downloads the ad config. The query string "?v=" plus a yyyyMMddHHmmss timestamp changes
    /// every second, so caches do not return an old copy.
    /// </summary>
    IEnumerator UpADLevelConfig()
    {

        string random = System.DateTime.Now.ToString("yyyyMMddHHmmss");

        WWW www = new WWW(adShowLevelURL + "/" + GameID + ".txt" + "?v=" + random);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
        }
        else
        {
            print(www.text);
            // Only the first line is read. It must have exactly five comma-separated integers, for
            // example "1,2,3,4,5" gives Google banner 1, Facebook banner 2, Google, Facebook and
            // Unity interstitials 3, 4 and 5. With any other field count the defaults stay, and a
            // non-numeric field makes int.Parse throw and end the coroutine.
            string[] temp1 = www.text.Split('\n');

            string[] temp2 = new string[] { };

            if (Application.platform == RuntimePlatform.Android)
            {
                temp2 = temp1[0].Split(new char[] { ',' });
            }
            else
            {
                temp2 = temp1[0].Split(',');
            }
            if (temp2.Length == 5)
            {
                adshowLevel.showGoogleBanner = int.Parse(temp2[0]);
                adshowLevel.showFacebookBanner = int.Parse(temp2[1]);

                adshowLevel.showGoogleInterstitial = int.Parse(temp2[2]);
                adshowLevel.showFacebookInterstitial = int.Parse(temp2[3]);
                adshowLevel.showUnityInterstitial = int.Parse(temp2[4]);
            }
            print("请求到的真实配置 == " + adshowLevel.showGoogleBanner + "," + adshowLevel.showFacebookBanner + "," + adshowLevel.showGoogleInterstitial
                    + "," + adshowLevel.showFacebookInterstitial + "," + adshowLevel.showUnityInterstitial);

        }

    }


    /// <summary>
    /// Downloads the update config from updataURL with the same timestamp cache-buster.
    /// </summary>
    IEnumerator UploadConfig()
    {

        string random = System.DateTime.Now.ToString("yyyyMMddHHmmss");

        WWW www = new WWW(updataURL + "/" + GameID + ".txt" + "?v=" + random);
        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            print(www.error);
        }
        else
        {
            string[] temp1 = www.text.Split('\n');

            // Takes the trimmed second line as the update package URL. A response with fewer than
            // two lines makes this index throw, and the coroutine stops without setting it.
            updata_apkURL = temp1[1].Trim();
            
        }

    }

    /// <summary>
    /// Timer callback that records the result of checkInChina in "isInChina". Start reads that
    /// value on the next launch to choose the delay, and a true result also opens the gotoChina
    /// panel.
    /// </summary>
    private void showChinaPanel(int id, object obj)
    {
        if (checkInChina())
        {
            PlayerPrefs.SetInt("isInChina", 1);
            showInChina();
        }
        else
        {
            PlayerPrefs.SetInt("isInChina", 0);
        }
    }

    private void showInChina()
    {
        GameObject ss = PanelManager.GetInstance().LoadOther("Prefabs/public/gotoChina", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
    }

    /// <summary>
    /// True only when "hasInit" is 0 or unset and the system language is Chinese or Simplified
    /// Chinese.
    /// </summary>
    private bool checkInChina()
    {
        bool ss1 = (PlayerPrefs.GetInt("hasInit", 0) == 0);
        bool ss2 = (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified);

        return ss1 && ss2;

    }

    bool IsConentNet()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return false;
        return true;
    }


    void Start()
    {

        // Caps rendering at 30 frames per second. DontDestroyOnLoad keeps this manager, its timers
        // and its coroutines alive across scene loads.
        Application.targetFrameRate = 30;

        DontDestroyOnLoad(this.gameObject);


        // Everything below, including ad setup, config downloads and timers, is skipped for this
        // build flag.
        if (是否是审核包)
        {
            return;
        }

       
        
        StartCoroutine(initAD());

        NetTimeId = timerManager.GetInstance().addTimer(2, 1, showNoNetPanel);

        // Chinese-language devices skip the remote ad config and use fixed interstitial values of
        // 1, 2 and 3, leaving the banner values unchanged.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            adshowLevel.showUnityInterstitial = 1;
            adshowLevel.showGoogleInterstitial = 2;
            adshowLevel.showFacebookInterstitial = 3;
        }
        else
        {
            StartCoroutine(UpADLevelConfig());
        }
        StartCoroutine(UploadConfig());

        // The language check fires after 300 seconds if the last stored result was 0 or absent,
        // and after 4 seconds if it was 1.
        if (!isChinaAPP)
        {
            if (PlayerPrefs.GetInt("isInChina", 0) == 0)
            {
                timerManager.GetInstance().addTimer(300f, showChinaPanel);
            }
            else
            {
                timerManager.GetInstance().addTimer(4f, showChinaPanel);
            }
        }
    }

    /// <summary>
    /// Starts Unity Ads with a platform-specific id, sets up the Facebook banner and interstitial,
    /// and asks ad_script to load an interstitial.
    /// </summary>
    IEnumerator initAD()
    {
        // 初始化UnityAD
        if (Advertisement.isSupported)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize("UNITY_ADS_GAME_ID_ANDROID");
            }
            else
            {
                Advertisement.Initialize("UNITY_ADS_GAME_ID_OTHER");
            }
        }

        //INIT   FACEBOOK    AD
        string bannerID = string.Empty;
        string interID = string.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            bannerID = "FACEBOOK_BANNER_PLACEMENT_ID_ANDROID";
            interID = "FACEBOOK_INTERSTITIAL_PLACEMENT_ID_ANDROID";
        }
        else
        {
            bannerID = "FACEBOOK_BANNER_PLACEMENT_ID_OTHER";
            interID = "FACEBOOK_INTERSTITIAL_PLACEMENT_ID_OTHER";
        }

        faceBookBanner.GetInstance().initBanner(bannerID);
        faceBookInterstitial.GetInstance().initInterstitial(interID);
        ad_script.GetInstance().RequestInter();

        // Polls every half second until Unity Ads is both initialized and ready; the coroutine
        // then ends without doing anything more.
        while (!Advertisement.isInitialized || !Advertisement.IsReady())
        {
            yield return new WaitForSeconds(0.5f);

        }

    }

    void Update()
    {

    }


    #region 一些方法
    /// <summary>
    /// True only when both "lookVedio" and "hasPJ" are stored as 1.
    /// </summary>
    public static bool CanShowFirstTip()
    {
        int lookVedio = PlayerPrefs.GetInt("lookVedio", 0);
        int hasPj = PlayerPrefs.GetInt("hasPJ", 0);
        if (lookVedio == 1 && hasPj == 1)
            return true;
        else
            return false;
    }
    #endregion



    #region sceneTx
    /// <summary>
    /// Per-level string stored under "curSceneTX_" plus the stored level, for example
    /// "curSceneTX_3" for level 3; it is empty when never set.
    /// </summary>
    public string GetCurSceneTX()
    {
        return PlayerPrefs.GetString("curSceneTX_" + GetCurLevel(), string.Empty);
    }

    public void SetCurSceneTX(string numb)
    {
        PlayerPrefs.SetString("curSceneTX_" + GetCurLevel(), numb);
    }
    #endregion


    /// <summary>
    /// 获取当前场景
    /// </summary>
    public int GetCurScene()
    {
        // Defaults to scene 1 for a level that has no stored value.
        return PlayerPrefs.GetInt("curScene_" + GetCurLevel(), 1);
    }

    /// <summary>
    /// 设置当前场景
    /// </summary>
    public void SetCurScene(int numb)
    {
        PlayerPrefs.SetInt("curScene_" + GetCurLevel(), numb);
    }


    /// <summary>
    /// 获取当前关卡
    /// </summary>
    public int GetCurLevel()
    {
        // Reads the persisted level, defaulting to 1. The level-keyed getters and setters here use
        // this value, not the static cur_level.
        return PlayerPrefs.GetInt("curLevel", 1);
    }
    /// <summary>
    /// 设置当前关卡
    /// </summary>
    /// <param name="level"></param>
    public void SetCurLevel(int level)
    {
        PlayerPrefs.SetInt("curLevel", level);
    }

    //是否通关了
    public int GetIsPassOver()
    {
        return PlayerPrefs.GetInt("IsPassOver", 0);
    }

    public void SetIsPassOver()
    {
        PlayerPrefs.SetInt("IsPassOver", 1);
    }




    public int GetIsPassOver_7()
    {
        return PlayerPrefs.GetInt("IsPassOver_7", 0);
    }

    public void SetIsPassOver_7()
    {
        PlayerPrefs.SetInt("IsPassOver_7", 1);
    }

    /// <summary>
    /// Purchase completion for a level unlock: unlocks through the level selection panel if it is
    /// open, then removes the waiting overlay.
    /// </summary>
    public void BuylevelUnlock()
    {
        if (seleLevelPanel.instance != null)
        {
            seleLevelPanel.instance.Unlock();
        }
        PanelManager.GetInstance().closeWaiting();
    }




    //根据传过来的关卡进行加载场景
    public static void passLevel(int level)
    {
        //设置当前关卡值
        UnlockLevel(GameManager.cur_level + 1);


        GameManager.GetInstance().loadLevel(level);


        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();
    }

    /// <summary>
    /// Unlocks the level after cur_level and loads the "Passloading" scene instead of going through
    /// loadLevel, so neither cur_level nor the stored level changes here.
    /// </summary>
    public static void passLevel_sly3(int level)
    {
        //设置当前关卡值
        UnlockLevel(GameManager.cur_level + 1);


        Application.LoadLevelAsync("Passloading");
        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();
    }

    /// <summary>
    /// For example, level 10 with Max_level 9 sets "IsPassOver" but still stores 10 in cur_level
    /// and "curLevel" before loading the "loading" scene.
    /// </summary>
    public void loadLevel(int level)
    {
        if (level > Max_level)
        {
            SetIsPassOver();
        }

        GameManager.cur_level = level;
        SetCurLevel(GameManager.cur_level);

        Application.LoadLevelAsync("loading");
    }



    //外界接口

    //显示广告
    public void loadOver()
    {
        if (是否是审核包)
        {
            return;
        }

        ad_script.GetInstance().showHiedBanner();
        ad_script.GetInstance().RequestInter();

        upDataADTime();
    }

    /// <summary>
    /// Cancels any earlier interstitial timer first, so only one repeating ad timer is active at a
    /// time.
    /// </summary>
    public void upDataADTime()
    {
        if (TimerID != 0)
        {
            timerManager.GetInstance().cancelTimer(TimerID);
        }

        TimerID = timerManager.GetInstance().addTimer(10, 10, showNextAD);
    }

    //通关游戏的时候要去掉则定时器
    public void levelGameScene()
    {
        // TimerID is reset to 0 so a later upDataADTime does not cancel an id that is already
        // gone.
        if (TimerID != 0)
        {
            timerManager.GetInstance().cancelTimer(TimerID);
            TimerID = 0;
        }
    }





    /// <summary>
    /// Ignores callbacks from timers that have been replaced, and shows nothing outside a game
    /// scene. After showing an interstitial it waits 10 seconds in requestNextAD and then preloads
    /// the next one.
    /// </summary>
    void showNextAD(int id, object obj)
    {
        if (id != TimerID)
        {
            return;
        }
        if (gameSceneManager.instance == null)
        {
            return;
        }
        ad_script.GetInstance().showInter();
        StartCoroutine(requestNextAD());
    }

    IEnumerator requestNextAD()
    {
        yield return new WaitForSeconds(10f);
        ad_script.GetInstance().RequestInter();
    }









    //通关
    public void clear()
    {
        if (ad_script.instance != null)
        {
            ad_script.GetInstance().hiedBanner();
        }


        // "curPassLevel" only moves forward by one. With 4 stored, clearing level 5 stores 5,
        // while replaying level 3 or skipping to 7 leaves it at 4.
        int passLevel = PlayerPrefs.GetInt("curPassLevel", 0);
        if ((passLevel + 1) == cur_level)
        {
            PlayerPrefs.SetInt("curPassLevel", cur_level);
        }
    }

    //隐藏广告
    public void heidAD()
    {
        ad_script.GetInstance().hiedBanner();
    }

    //显示广告
    public void showHeidAD()
    {
        ad_script.GetInstance().showHiedBanner();
    }

    public Sprite loadUISprite(string path)
    {
        return Resources.Load(path, typeof(Sprite)) as Sprite;
    }

    /// <summary>
    /// Loads a sprite from a Resources folder named after cur_level, for example "3/name" on level
    /// 3; it returns null when no sprite matches.
    /// </summary>
    public Sprite loadUISpriteByCruLevel(string  name)
    {
        return  Resources.Load(cur_level + "/" + name, typeof(Sprite)) as Sprite;
    }

    public static bool GetPJState()
    {
        int State = PlayerPrefs.GetInt("hasPJ", 0);
        if (State == 1)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the waiting overlay for up to 30 seconds and starts the "remove_ads" purchase; the
    /// result comes back through other methods such as deleADS or Failed.
    /// </summary>
    public static void BuyAD()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("remove_ads");
    }

    public static void SetPJState()
    {
        PlayerPrefs.SetInt("hasPJ", 1);
    }

    /// <summary>
    /// Returns 1 if the level was unlocked with UnlockLevel and 0 otherwise, including for levels
    /// never touched.
    /// </summary>
    public static int GetLevelState(int level)
    {
        return PlayerPrefs.GetInt("levelUnlock" + level, 0);
    }

    public static void UnlockLevel(int level)
    {
        PlayerPrefs.SetInt("levelUnlock" + level, 1);
    }

    public bool GetAllTips(int level)
    {
        int state = PlayerPrefs.GetInt("allTips" + level, 0);

        if (state == 1)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Sets the "ads" flag to 1, then removes ads the same way a purchase does.
    /// </summary>
    public void RestoreAds()
    {
        PanelManager.GetInstance().closeWaiting();

        PlayerPrefs.SetInt("ads", 1);

        deleADS();

    }

    /// <summary>
    /// 去除广告
    /// </summary>
    public void deleADS()
    {

        PanelManager.GetInstance().closeWaiting();
        ad_script.GetInstance().buyDeleAD();

        if (uiManager.instance != null)
        {
            uiManager.instance.HeidADBG();
        }
    }


    /// <summary>
    /// Level 1 defaults to true, so its first tip is free, and every other level defaults to false
    /// until "Tips1_" plus the level is set.
    /// </summary>
    public bool GetFristTips(int level)
    {
        int state;
        if (level == 1)
        {
            state = PlayerPrefs.GetInt("Tips1_" + level, 1);
        }
        else
        {
            state = PlayerPrefs.GetInt("Tips1_" + level, 0);
        }

        if (state == 1)
        {
            return true;
        }
        return false;
    }

    public bool GetAllTip_allGame()
    {
        int state = PlayerPrefs.GetInt("allTip", 0);

        if (state == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Key format is "Tips" + page + "_" + level, for example page 2 of level 5 reads "Tips2_5".
    /// </summary>
    public bool GetLevelTips(int level, int page)
    {

        int state = PlayerPrefs.GetInt("Tips" + page + "_" + level, 0);
        if (state == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Opens help for free when the level's tips are owned. Otherwise it costs 5 gold: with 7 gold
    /// the stored count becomes 2, "Tips1_" for the level is set, and reqHelp runs again. That
    /// second call now passes the first check and opens the panel, so the recursion stops after one
    /// step. With fewer than 5 gold the store opens.
    /// </summary>
    public void reqHelp12()
    {
        int level = GameManager.cur_level;


        if (GetAllTips(level) || GetFristTips(level) || GetAllTip_allGame())
        {
            if (helpPanelOBJ == null)
            {
                helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            }
        }
        else
        {
            if (getGoldCount() >= 5)
            {
                int newGold = getGoldCount() - 5;
                PlayerPrefs.SetInt("goldCount", newGold);
                // addGold does not read its argument; it fires the listeners and refreshes the
                // label from the stored count, which was already lowered above.
                addGold(newGold);
                PlayerPrefs.SetInt("Tips1_" + level, 1);
                reqHelp();
            }
            else
            {
                showStore();
                return;
            }
        }
    }


    /// <summary>
    /// Same flow as reqHelp12; its recursive call ends after one level because "Tips1_" has just
    /// been set.
    /// </summary>
    public void reqHelp()
    {
        int level = GameManager.cur_level;


        if (GetAllTips(level) || GetFristTips(level) || GetAllTip_allGame())
        {
            if (helpPanelOBJ == null)
            {
                helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            }
        }
        else
        {
            if (getGoldCount() >= 5)
            {
                int newGold = getGoldCount() - 5;
                PlayerPrefs.SetInt("goldCount", newGold);
                addGold(newGold);
                PlayerPrefs.SetInt("Tips1_" + level, 1);
                reqHelp();
            }
            else
            {
                showStore();
                return;
            }
        }
    }


    //场景64   用
    public void reqHelp11()
    {
        if (GetAllTips(cur_level) || GetFristTips(cur_level))
        {
            if (helpPanelOBJ == null)
            {
                helpPanelOBJ = PanelManager.GetInstance().LoadOther("help/helpPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
            }
        }
        else
        {
            if (getGoldCount() >= 5)
            {
                int newGold = getGoldCount() - 5;
                PlayerPrefs.SetInt("goldCount", newGold);
                addGold(newGold);
                PlayerPrefs.SetInt("Tips1_" + cur_level, 1);
                reqHelp();
            }
            else
            {
                buyHelp();
                return;
            }
        }
    }

    public void showStore()
    {
        GameObject store = PanelManager.GetInstance().LoadOther("Prefabs/public/storePanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
    }

    public void BuyProduct(string productName)
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct(productName);
    }


    /// <summary>
    /// Buys the help product that PurchaseManager maps to the stored level, behind a waiting
    /// overlay of up to 30 seconds.
    /// </summary>
    public void buyHelp()
    {
        GetInstance().showWaiting(30);
        print(GameManager.GetInstance().GetCurLevel());
        PurchaseManager.GetInstance().Buyproduct(PurchaseManager.GetProductName(GameManager.GetInstance().GetCurLevel()));
    }

    public void buyAllHelp()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("all_tips1");
    }

    public void buyLevelHelp()
    {
        GetInstance().showWaiting(30);
        PurchaseManager.GetInstance().Buyproduct("level" + GameManager.GetInstance().GetCurLevel());
    }

    /// <summary>
    /// Purchase failure path: removes both the PanelManager overlay and the one created by
    /// showWaiting.
    /// </summary>
    public void Failed()
    {
        GetInstance().closeWaiting();
        closeWaiting_();
    }
    /// <summary>
    /// Purchase success path for help: closes the overlay and runs reqHelp, which opens the panel
    /// if the purchase has set a tip flag.
    /// </summary>
    public void Buyhelp()
    {
        GetInstance().closeWaiting();
        reqHelp();
    }


    /// <summary>
    /// A new player starts with 3 gold when "goldCount" has never been saved.
    /// </summary>
    public int getGoldCount()
    {
        return PlayerPrefs.GetInt("goldCount", 3);
    }

    /// <summary>
    /// Adds to the stored gold, treating a missing value as 3, so a first call with 10 stores 13;
    /// negative amounts subtract and nothing stops the total going below zero. It then notifies
    /// listeners and the home panel.
    /// </summary>
    public void setGoldCount(int addCount)
    {
        int count = PlayerPrefs.GetInt("goldCount", 3);
        count = addCount + count;
        PlayerPrefs.SetInt("goldCount", count);
        addGold(getGoldCount());

        if (homePanel.instance != null)
        {
            homePanel.instance.upDataGold();
        }
    }

    /// <summary>
    /// Same behaviour as setGoldCount.
    /// </summary>
    public void AddGold(int addCount)
    {
        int count = PlayerPrefs.GetInt("goldCount", 3);
        count = addCount + count;
        PlayerPrefs.SetInt("goldCount", count);
        addGold(getGoldCount());

        if (homePanel.instance != null)
        {
            homePanel.instance.upDataGold();
        }
    }

    /// <summary>
    /// Fires gold listeners, then rewrites the in-game gold label as "X" plus the stored count, for
    /// example "X13". The label is updated only when cur_level is not 0 and a game scene manager
    /// exists, because it is found by a fixed scene path.
    /// </summary>
    public void addGold(int gold)
    {
        if (goldChangeCall != null)
        {
            goldChangeCall();
        }

        if (cur_level != 0 && gameSceneManager.instance != null)
        {
            GameObject.Find("Canvas_ui/Root/uiPanel/mask/root/Button_Gold/Text").GetComponent<Text>().text = "X" + GetInstance().getGoldCount();
        }

        PanelManager.GetInstance().closeWaiting();
    }



    public void closeWaiting()
    {
        PanelManager.GetInstance().closeWaiting();
        closeWaiting_();
    }

    /// <summary>
    /// Replaces any existing overlay so only one exists. It goes under "Canvas_scene" when neither
    /// a game scene nor the level selection panel is active. A second value of 0 keeps it open
    /// until closed by hand. It is never shown in the macOS editor.
    /// </summary>
    public void showWaiting(int second)
    {
        if (Application.platform == RuntimePlatform.OSXEditor)
        {
            return;
        }

        closeWaiting_();
        GameObject obj = Resources.Load("Prefabs/public/waiting") as GameObject;
        obj = Instantiate(obj);

        if (gameSceneManager.instance == null && seleLevelPanel.instance == null)
        {
            obj.transform.SetParent(GameObject.Find("Canvas_scene").transform, false);
        }
        else
        {
            obj.transform.SetParent(GameObject.Find("Canvas_ui/Root").transform, false);
        }


        obj.gameObject.SetActive(true);
        waitingPanel = obj;

        if (second != 0)
        {
            // closeCoro closes whatever overlay is current when the wait ends, which may be a
            // newer one from a later showWaiting call.
            StartCoroutine(closeCoro(second));
        }
    }

    public void returnToHome()
    {
        if (ad_script.instance == null)
        {
            return;
        }
        ad_script.GetInstance().hiedBanner();

        cur_level = 122;
        Application.LoadLevelAsync("loading");
    }



    public void closeWaiting_()
    {
        if (waitingPanel != null)
        {
            GameObject.Destroy(waitingPanel);
            waitingPanel = null;
        }
    }





    /// <summary>
    /// Step counter stored per avatar type, defaulting to 1 when never saved.
    /// </summary>
    public static int GetStep(int avatarType)
    {
        return PlayerPrefs.GetInt("step" + avatarType, 1);
    }



    public static void SetStep(int count, int avatarType)
    {
        PlayerPrefs.SetInt("step" + avatarType, count);
    }


    /// <summary>
    /// Both showTip overloads cache their panel in the same tipPanelOBJ field and reuse it if it is
    /// still open.
    /// </summary>
    public void showTip(int id)
    {
        if (tipPanelOBJ == null)
        {
            tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }

        tipPanelOBJ.GetComponent<showTipPanel>().showTalk(id);

    }

    public void showTip(int id, float showTime, showTipPanel_new.OverCallback cb = null)
    {
        if (tipPanelOBJ == null)
        {
            tipPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/tipPanel_new", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }

        tipPanelOBJ.GetComponent<showTipPanel_new>().showTalk(id, showTime, cb);

    }


    public static void SetPassLevel(int level)
    {
        PlayerPrefs.SetInt("isPassLevel" + level, 1);
    }

    public static bool GetPassLevel(int level)
    {
        int state = PlayerPrefs.GetInt("isPassLevel" + level, 0);
        if (state == 1)
        {
            return true;
        }

        return false;

    }

    public delegate void talkOverCallback();
    /// <summary>
    /// Only one talk panel can be open; while talkPanelOBJ refers to a live object, new calls
    /// return without showing anything. The root parameter lets the caller choose the canvas path
    /// it is placed under.
    /// </summary>
    public void showTalk(int id, readMessagePanel.talkOverCallback CB = null,string root= "Canvas_ui/Root")
    {
        if (talkPanelOBJ != null)
        {
            return;
        }
        talkPanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/talkPanel", GameObject.Find(root).transform) as GameObject;
     
        talkPanelOBJ.GetComponent<readMessagePanel>().showTalk(id, CB);

    }

    /// <summary>
    /// Not cached: each call loads a new selection panel and overwrites SelePanelOBJ with it.
    /// seleNumb defaults to 4.
    /// </summary>
    public void showSele(int id, readSeleInfoPanel.seleOverCallback CB = null, int seleNumb = 4)
    {
        SelePanelOBJ = PanelManager.GetInstance().LoadOther("Prefabs/public/selePanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;

        SelePanelOBJ.GetComponent<readSeleInfoPanel>().showTalk(id, CB, seleNumb);

    }

    public void showUpdataSJ()
    {
        if (UpdataSJ == null)
        {
            UpdataSJ = PanelManager.GetInstance().LoadOther("Prefabs/public/UpdataSJ", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        }

    }


    /// <summary>
    /// Opens the sleep panel and, after the given delay, shows the tip with this id through
    /// showTipOBJ.
    /// </summary>
    public void showSelep(int id, float time)
    {
        GameObject sleep = PanelManager.GetInstance().LoadOther("Prefabs/public/sleepPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;

        timerManager.GetInstance().addTimer(time, showTipOBJ, id);


    }

    /// <summary>
    /// Casts obj to int, so the timer must pass back a boxed int, such as the id given in
    /// showSelep.
    /// </summary>
    void showTipOBJ(int id, object obj)
    {
        this.showTip((int)obj);
    }




    IEnumerator closeCoro(int second)
    {
        yield return new WaitForSeconds(second);
        closeWaiting_();
    }

    public void goToWB()
    {
        Application.OpenURL("http://weibo.com/examplestudio");
    }
    /// <summary>
    /// Opens one of two fixed links depending on isChinaAPP; moGame below makes the same choice.
    /// </summary>
    public void goToPJ()
    {
        if (isChinaAPP)
        {
            Application.OpenURL("https://pan.baidu.com/s/EXAMPLE_SHARE_ID");
        }
        else
        {
            Application.OpenURL("market://details?id=com.examplestudio.game01");
        }
    }

    public void moGame()
    {
        if (isChinaAPP)
        {
            Application.OpenURL("https://pan.baidu.com/s/EXAMPLE_SHARE_ID");
        }
        else
        {
            Application.OpenURL("http://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        }
    }

    //记录事件存档
    public void setEventIsOk(string name)
    {
        string allEvent = PlayerPrefs.GetString("allEvent", string.Empty);

        if (allEvent == string.Empty)
        {
            allEvent = name;
        }
        else
        {
            allEvent = allEvent + "," + name;
        }

        PlayerPrefs.SetString("allEvent", allEvent);
        PlayerPrefs.SetInt(name, 1);
    }
    public bool GetEventIsOk(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 0 ? false : true;
    }

    /// <summary>
    /// Deletes every key listed in "allEvent" and then the list itself, resetting all events
    /// recorded through setEventIsOk.
    /// </summary>
    public void deleAllEvent()
    {

        string allEvent = PlayerPrefs.GetString("allEvent", string.Empty);
        string[] temp = allEvent.Split(',');

        for (int i = 0; i < temp.Length; i++)
        {
            PlayerPrefs.DeleteKey(temp[i]);
        }
        PlayerPrefs.DeleteKey("allEvent");

    }


    /// <summary>
    /// Loads the black screen panel under "Canvas_scene/PanelRoot".
    /// </summary>
    public void showDead(int toscreen, int talkId, string st1, float flo)
    {
        GameObject BlackScreen = PanelManager.GetInstance().LoadOther("Prefabs/public/BlackScreen", GameObject.Find("Canvas_scene/PanelRoot").transform) as GameObject;
    }

}
