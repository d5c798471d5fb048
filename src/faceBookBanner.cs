using AudienceNetwork;

/// <summary>
/// The game's wrapper over Audience Network's banner: initBanner keeps the placement id, show puts a
/// banner at the bottom and hide disposes of it.
/// </summary>
public class faceBookBanner
{
    private static faceBookBanner instance;
    private string placementId = string.Empty;
    private AdView adView;

    public static faceBookBanner GetInstance()
    {
        if (instance == null)
        {
            instance = new faceBookBanner();
        }
        return instance;
    }

    public void initBanner(string id)
    {
        placementId = id;
    }

    public void show()
    {
        if (adView != null)
        {
            return;
        }
        adView = new AdView(placementId, AdSize.BANNER_HEIGHT_50);
        adView.LoadAd();
        adView.Show(AdPosition.BOTTOM);
    }

    public void hide()
    {
        if (adView != null)
        {
            adView.Dispose();
            adView = null;
        }
    }
}
