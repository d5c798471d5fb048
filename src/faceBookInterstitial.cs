using AudienceNetwork;

/// <summary>
/// The game's wrapper over Audience Network's interstitial: initInterstitial keeps the placement id
/// and loads one; show plays a loaded one once and reports whether it did.
/// </summary>
public class faceBookInterstitial
{
    private static faceBookInterstitial instance;
    private string placementId = string.Empty;
    private InterstitialAd interstitialAd;
    private bool isLoaded;

    public static faceBookInterstitial GetInstance()
    {
        if (instance == null)
        {
            instance = new faceBookInterstitial();
        }
        return instance;
    }

    public void initInterstitial(string id)
    {
        placementId = id;
        load();
    }

    public void load()
    {
        interstitialAd = new InterstitialAd(placementId);
        interstitialAd.InterstitialAdDidLoad = delegate { isLoaded = true; };
        interstitialAd.LoadAd();
    }

    public bool show()
    {
        if (!isLoaded)
        {
            return false;
        }
        isLoaded = false;
        return interstitialAd.Show();
    }
}
