using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// The game's ads (ad_script.instance): the banner, the interstitial with its watch / continue
/// prompt, and the video of the loading screens, over Google Mobile Ads, Audience Network and Unity
/// Ads. GameManager.adshowLevel picks the network: the lowest non-zero level first, unset ones last.
/// Nothing is shown once ads are removed (PlayerPrefs "ads" is 1).
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private const string bannerID = "ADMOB_BANNER_ID";
    private const string interID = "ADMOB_INTERSTITIAL_ID";
    private BannerView bannerView;
    private InterstitialAd interstitial;
    private bool videoLoaded;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        RequestVideo();
    }

    static int order(int level)
    {
        return level == 0 ? int.MaxValue : level;
    }

    public bool noAds()
    {
        return PlayerPrefs.GetInt("ads", 0) == 1;
    }

    public void showHiedBanner()
    {
        if (noAds())
        {
            return;
        }
        adShowLevel lv = GameManager.GetInstance().adshowLevel;
        if (order(lv.showFacebookBanner) < order(lv.showGoogleBanner))
        {
            faceBookBanner.GetInstance().show();
        }
        else if (bannerView == null)
        {
            bannerView = new BannerView(bannerID, AdSize.Banner, AdPosition.Bottom);
            bannerView.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public void hiedBanner()
    {
        faceBookBanner.GetInstance().hide();
        if (bannerView != null)
        {
            bannerView.Destroy();
            bannerView = null;
        }
    }

    public void buyDeleAD()
    {
        hiedBanner();
    }

    public void RequestInter()
    {
        if (noAds())
        {
            return;
        }
        interstitial = new InterstitialAd(interID);
        interstitial.LoadAd(new AdRequest.Builder().Build());
        faceBookInterstitial.GetInstance().load();
    }

    /// <summary>
    /// Opens the prompt (one at a time); its watch button shows the interstitial, and its close
    /// restarts GameManager's interstitial timer.
    /// </summary>
    public void showInter()
    {
        if (noAds() || NowShowADPanel.instance != null)
        {
            return;
        }
        GameObject panel = PanelManager.GetInstance().LoadOther("Prefabs/public/NowShowADPanel", GameObject.Find("Canvas_ui/Root").transform) as GameObject;
        panel.GetComponent<NowShowADPanel>().showTip(showInterAd);
    }

    void showInterAd()
    {
        adShowLevel lv = GameManager.GetInstance().adshowLevel;
        int[] levels = { lv.showGoogleInterstitial, lv.showFacebookInterstitial, lv.showUnityInterstitial };
        foreach (int n in new[] { 0, 1, 2 }.OrderBy(i => order(levels[i])))
        {
            if (n == 0 && interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                return;
            }
            if (n == 1 && faceBookInterstitial.GetInstance().show())
            {
                return;
            }
            if (n == 2 && Advertisement.IsReady())
            {
                Advertisement.Show("video");
                return;
            }
        }
    }

    /// <summary>
    /// One video a request: the first is requested when this is created, the next by the loading screen
    /// after it played one.
    /// </summary>
    public bool theVideoIsOK
    {
        get { return videoLoaded && !noAds() && Advertisement.IsReady("video"); }
    }

    public void RequestVideo()
    {
        videoLoaded = true;
    }

    /// <summary>
    /// Whatever the result, the loading screen that is up goes on through its onLoadeOver.
    /// </summary>
    public void showVideo()
    {
        videoLoaded = false;
        Advertisement.Show("video", new ShowOptions { resultCallback = videoOver });
    }

    void videoOver(ShowResult result)
    {
        if (SceneLoadManager.instance != null)
        {
            SceneLoadManager.instance.onLoadeOver();
        }
        else if (SceneLoadManager2.instance != null)
        {
            SceneLoadManager2.instance.onLoadeOver();
        }
    }
}
