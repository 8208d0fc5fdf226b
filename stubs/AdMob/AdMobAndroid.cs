// Stand-in for the AdMob Android plug-in, with no network: no ad is ever loaded or shown. It keeps
// the banner's unit, placement and visibility and counts the interstitials requested and the
// calls to display one, so a run can see what the game asked for.
public enum AdMobAndroidAd { AdBigBanner2 }

public enum AdMobAdPlacement { topCentre, bottomCentre }

public static class AdMobAndroid
{
	public static string bannerUnit;
	public static AdMobAdPlacement? bannerPlacement;
	public static bool bannerVisible;
	public static int interstitialsRequested, interstitialsDisplayed;

	public static void requestInterstital(string adUnitId) { interstitialsRequested++; }
	public static bool isInterstitalReady() { return false; }
	public static void displayInterstital() { interstitialsDisplayed++; }
	public static void init(string adUnitId) { bannerUnit = adUnitId; }
	public static void createBanner(AdMobAndroidAd ad, AdMobAdPlacement placement) { bannerPlacement = placement; }
	public static void hideBanner(bool hide) { bannerVisible = bannerPlacement != null && !hide; }
	public static void refreshAd() { }
	public static void destroyBanner()
	{
		bannerPlacement = null;
		bannerVisible = false;
	}
}
