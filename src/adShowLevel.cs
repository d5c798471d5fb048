/// <summary>
/// Which ad network GameManager's remote ad config puts first: for the banner (Google or Facebook)
/// and the interstitial (Google, Facebook or Unity). A lower non-zero level comes first; 0 is unset.
/// </summary>
public class adShowLevel
{
    public int showGoogleBanner;
    public int showFacebookBanner;
    public int showGoogleInterstitial;
    public int showFacebookInterstitial;
    public int showUnityInterstitial;
}
