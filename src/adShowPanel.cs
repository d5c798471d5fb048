/*
 * Runs a panel that shows the player's gold and offers a rewarded video, a jump to another panel,
 * the store and close. Start wires all four buttons to one Click handler and subscribes to
 * GameManager's gold event; OnDestroy removes that subscription. A finished video passes 3 to
 * setGoldCount and destroys the panel. The remaining methods return UI text chosen by the system
 * language.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.Advertisements;

public class adShowPanel : MonoBehaviour {
    public Text myGold;
    public Transform lookVedioBtn;
    public Transform pjBtn;
    public Transform storeBtn;
    public Transform close;

    //创建静态实例
    public static adShowPanel instance = null;

    bool timeOver3 = false;
    bool btn2Click = false;
    // Use this for initialization
    void Start () {


        // Static handle to the most recently started panel.
        instance = this;

        NewEventInterface.AddOnEvent(lookVedioBtn, Click, "onClick");
		NewEventInterface.AddOnEvent(pjBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(storeBtn, Click, "onClick");
        NewEventInterface.AddOnEvent(close, Click, "onClick");
        // Removed again in OnDestroy, so the handler never outlives the panel.
        GameManager.GetInstance().AddEvent_gold(upDataGoldShow);
        upDataGoldShow();
      
    }
  
    public void upDataGoldShow()
    {
        myGold.text = string.Empty + GameManager.GetInstance().getGoldCount();//显示自己的金币个数

    }
    private void OnDestroy()
    {
        GameManager.GetInstance().DeleEvent_gold(upDataGoldShow);
        
        
    }
  
    void Click(Transform tr)
    {
        // The button sound plays before dispatching on which Transform was clicked.
        audioManager.GetInstance().PlaySoundEffect("music/btnCommon");
        if (tr == lookVedioBtn)
        {
            ShowRewardedAd();
        }
        else if (tr == pjBtn)
        {
            GameManager.GetInstance().goPJPanel();
        }
        else if (tr == storeBtn)
        {
            GameManager.GetInstance().showStore();
        }
		else if (tr == close)
        {
            closePanel();
        }
    }
    /// <summary>
    /// 因为观看视频获得的金币量
    /// </summary>
    /// <param name="numb"></param>
    void addGoldByLook(int numb)
    {
       
        // Passes numb straight to setGoldCount, which decides how the stored gold changes.
        GameManager.GetInstance().setGoldCount(numb);
        
    }
    void closePanel()
    {
        Destroy(gameObject);
    }
    public void ShowRewardedAd()
    {
        // If the ad is not ready, nothing happens and no message is shown here.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                // Gold is granted only on a fully watched ad, and the panel then destroys itself.
                // On skipped or failed results it only logs and stays open.
                addGoldByLook(3);
                
                closePanel();
                Debug.Log("The ad was successfully shown.");

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }

    // Update is called once per frame
    void Update () {
	
	}
    /// <summary>
    /// 广告错误提示信息
    /// </summary>
    /// <returns></returns>
    public string ADNotReady()
    {
        SystemLanguage lan = Application.systemLanguage;
        // Chinese and Simplified Chinese share one string, Traditional Chinese has its own, and
        // any language not listed gets English.
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified)
        {
            return "广告尚未准备好，请稍等片刻，然后再试一次";
        }
        else if (lan == SystemLanguage.ChineseTraditional)
        {
            return "廣告尚未準備好，請稍等片刻，然後再試一次";
        }
        else if (lan == SystemLanguage.German)
        {
            return "Werbung ist nicht fertig, bitte versuche es erneut";
        }
        else if (lan == SystemLanguage.Korean)
        {
            return "광고 준비가되지 않았습니다. 다시 시도하십시오.";
        }
        else if (lan == SystemLanguage.French)
        {
            return "La publicité n'est pas prête, réessayez";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "広告が準備されていません。もう一度お試しください";
        }
        else
        {
            return "Advertisement is not ready,please wait for a while and then try again.";
        }
    }
    public string TimesOut()
    {
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified)
        {
            return "观看视频广告的次数已经用完了。";
        }
        else if (lan == SystemLanguage.ChineseTraditional)
        {
            return "觀看視頻廣告的次數已經用完了。";
        }
        else if (lan == SystemLanguage.German)
        {
            return "Die Anzahl der Beobachtungsvideos AD wurde ausgelaufen.";
        }
        else if (lan == SystemLanguage.Korean)
        {
            return "동영상 시청 횟수가 다되었습니다.";
        }
        else if (lan == SystemLanguage.French)
        {
            return "Le nombre de fois de regarder la vidéo AD a été épuisé.";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオADの視聴回数がなくなった。";
        }
        else
        {
            return "The number of times of watching video AD has been run out.";
        }
    }
    public string VideoText1()
    {
        SystemLanguage lan = Application.systemLanguage;
        // Offers fewer languages than the messages above; everything except Chinese, Simplified
        // Chinese and Japanese gets English.
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified)
        {
            return "观看视频";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオを見る";
        }
        else
        {
            return "Watch Video";
        }
    }
    public string VideoText2()
    {
        SystemLanguage lan = Application.systemLanguage;
        if (lan == SystemLanguage.Chinese || lan == SystemLanguage.ChineseSimplified)
        {
            return "观看视频并下载";
        }
        else if (lan == SystemLanguage.Japanese)
        {
            return "ビデオを見てダウンロードして";
        }
        else
        {
            return "Watch the video and download";
        }
    }
}
