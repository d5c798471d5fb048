/*
 * Drives the home screen. Start looks up button transforms under root, routes every button's click
 * event to Click, and starts the singleton managers. Outside the China build it also fetches the
 * more-games list and a remote config. Click decides what to do by comparing the clicked transform
 * with each stored field, then opens a prefab panel or calls a manager. The static isOpen flag is
 * shared with other code and is set only by the remote config check; cofigInfo is the shape of
 * that server reply.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class homePanel : MonoBehaviour {
    public static homePanel instance = null;

    public Transform start_btn;
    public Transform removeAd_btn;
    public Transform reBuy_btn;
    public Transform MoreGame_btn;
    public Transform dianZan_btn;
    public Transform root;
    public Transform voice_btn;
    public Transform about_btn;
    public Transform shop_Btn;
    public Transform jieshao_btn;
    public Transform addGold_btn;
    public Transform DS_btn;
    public Transform reData_btn;
    public Transform feaceBook_btn;
    public Transform wb_btn;
    public Transform shareBtn;

    public Text text1;
    public Text text2;
    public Text goldText;
    /// <summary>
    /// Static, so its value outlives this panel and carries across scene loads until UploadConfig
    /// changes it again.
    /// </summary>
    public static bool isOpen;
    // Use this for initialization
    void Start() {
        // Runs on every launch of the panel, so this key is 1 again even after the data-reset
        // button clears PlayerPrefs.
        PlayerPrefs.SetInt("allTips1", 1);
        instance = this;
        // These calls make sure the database and panel manager objects exist before any button can
        // use them.
        ad_SQL.GetInstance();
        PanelManager.GetInstance();
        // Found by path, so renaming or moving a child under root leaves these null and the
        // AddOnEvent calls below throw.
        voice_btn = transform.Find("root/voice_btn");
        shop_Btn = transform.Find("root/Store_btn");
        jieshao_btn = transform.Find("root/about_btn");
        addGold_btn = transform.Find("root/Gold/add");
        goldText = transform.Find("root/Gold/Text").GetComponent<Text>();
        about_btn = transform.Find("root/about_btn");
        DS_btn = transform.Find("root/sport_btn");
        reData_btn = transform.Find("root/reData_btn");
        feaceBook_btn = transform.Find("root/feaceBook_btn");
        shareBtn = transform.Find("root/share_btn");
        wb_btn = transform.Find("root/wb_btn");
        DS_btn.Find("Text").GetComponent<Text>().text = otherInfo.getInfo(24);
        // Every button sends its click to the single Click method, which tells them apart by
        // transform.
        EventInterface.AddOnEvent(reData_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(start_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(removeAd_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(reBuy_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(MoreGame_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(dianZan_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(voice_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(shop_Btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(jieshao_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(addGold_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(about_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(DS_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(feaceBook_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(wb_btn.gameObject, gameObject, "Click", "onClick");
        EventInterface.AddOnEvent(shareBtn.gameObject, gameObject, "Click", "onClick");
        // The more-games download and the remote config check are skipped entirely in the China
        // build.
        if (!GameManager.isChinaAPP) {
            MoreGameManager.GetInstance().DownLoadConfig(callbc);
            StartCoroutine(UploadConfig());
        }
        PurchaseManager.GetInstance();
        // If the store finished initializing before this panel started, the remove-ads button is
        // shown now; otherwise storeIsInitOk is called from outside later.
        if (GameManager.storeInitOk) {
            storeIsInitOk();
        }
        // Only non-Chinese system languages overwrite text1 with the English label; Chinese
        // variants keep the label set in the scene.
        switch (Application.systemLanguage.ToString()) {
            case "ChineseSimplified":
            case "Chinese":
            case "ChineseTraditional":
                break;
            default:
                text1.text = "Restore purchase";
                break;
        }
        StartCoroutine(playMainMusic());
        upDataGold();
    }
    /// <summary>
    /// Shows the current gold count as plain text, so 150 becomes "150". Call it again whenever
    /// gold changes.
    /// </summary>
    public void upDataGold() {
        goldText.text = GameManager.GetInstance().getGoldCount() + string.Empty;
    }
    void initInventory() {
        string listStr = GameInfoDataManager.GetInstance().GetAllDontDestoryInventory();
        print(listStr);
        // Splits the stored comma list and skips empty entries, so "a,,b," adds only a and b.
        string[] strs = listStr.Split(',');
        for (int i = 0; i < strs.Length; i++) {
            if (strs[i] != string.Empty) {
                uiManager.instance.initAddItem(strs[i]);
            }
        }
    }

    /// <summary>
    /// Waits one second, then plays the saved main track, or "music/mainMusic" when none is stored.
    /// </summary>
    System.Collections.IEnumerator playMainMusic() {
        yield return new WaitForSeconds(1f);
        string music = PlayerPrefs.GetString("MainMuisc", "music/mainMusic");
        audioManager.GetInstance().PlayMainMuisc(music);
    }

    public void show() {
        root.gameObject.SetActive(true);
    }
    public void hied() {
        root.gameObject.SetActive(false);
    }
    public void storeIsInitOk() {
        // In the review build the remove-ads button stays hidden.
        if (GameManager.是否是审核包) {
            return;
        }
        removeAd_btn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Asks the config server about this game id. Any request error clears isOpen. A reply such as
    /// {"state":1,"comment":1} sets it, and any other successful reply leaves it unchanged.
    /// </summary>
    System.Collections.IEnumerator UploadConfig() {
        yield return new WaitForSeconds(0.1f);
        WWW www = new WWW("http://gameconfig.example/getgameinfo.php?gameid=" + GameManager.GameID);
        yield return www;
        if (!string.IsNullOrEmpty(www.error)) {
            print(www.error);
            isOpen = false;
        } else {
            print(www.text);
            cofigInfo ci = cofigInfo.CreateFromJSON(www.text);
            print(ci.state);
            print(ci.comment);
            if (ci.state == 1 && ci.comment == 1) {
                isOpen = true;
            }
        }
    }
    /// <summary>
    /// Opens the more-games panel only when the download reports success.
    /// </summary>
    void callbc(bool isOk) {
        if (isOk) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/moreGamePanel", transform);
        }
    }
    void OnDestroy() {
        // The more-games list may still be loading; its callback must not reach this panel.
        MoreGameManager.downLodeOver -= callbc;
    }
    /// <summary>
    /// Plays the button sound for every click, including clicks that match no branch.
    /// </summary>
    public void Click(GameObject go) {
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        Transform tr = go.transform;
        if (tr == start_btn) {
            // When GetIsPassOver returns 1, a restart prompt opens instead of loading the current
            // level directly.
            if (GameManager.GetInstance().GetIsPassOver() == 1) {
                PanelManager.GetInstance().LoadOther("Prefabs/public/reStartGame", transform);
            } else {
                GameManager.GetInstance().loadLevel(GameManager.GetInstance().GetCurLevel());
            }
        } else if (tr == removeAd_btn) {
            GameManager.GetInstance().showStore();
        } else if (tr == MoreGame_btn) {
            GameManager.GetInstance().moGame();
        } else if (tr == dianZan_btn) {
            GameManager.GetInstance().goToPJ();
        } else if (tr == reBuy_btn) {
            PurchaseManager.GetInstance().Restore();
        } else if (tr == voice_btn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/voicePanel", transform);
        } else if (tr == about_btn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/aboutPanel", transform);
        } else if (tr == shop_Btn || tr == addGold_btn) {
            
            PanelManager.GetInstance().LoadOther("Prefabs/public/shopPanel", transform);
        } else if (tr == jieshao_btn) {
            // Erases every saved PlayerPrefs key.
            PlayerPrefs.DeleteAll();
        } else if (tr == DS_btn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/DSPanel", transform);
        } else if (tr == reData_btn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/reData", transform);
        } else if (tr == feaceBook_btn) {
            Application.OpenURL("https://www.facebook.com/rentadorgame/");
        } else if (tr == wb_btn) {
            GameManager.GetInstance().goToWB();
        } else if (tr == shareBtn) {
            PanelManager.GetInstance().LoadOther("Prefabs/public/sharePanel", transform);
        }
    }
}

/// <summary>
/// JsonUtility fills the public fields by name, so state or comment missing from the reply stays 0
/// and does not pass the check in UploadConfig.
/// </summary>
public class cofigInfo {
    public int state;
    public int comment;
    public static cofigInfo CreateFromJSON(string jsonString) {
        return JsonUtility.FromJson<cofigInfo>(jsonString);
    }
}
