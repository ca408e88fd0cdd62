// Stand-in for the AdMob ads plugin: shows nothing, keeps whether ads are shown and the banner type asked.
public static class AdMobUnityPlugin
{
	public static bool adsShown;
	public static string banner;

	public static void ShowAds()
	{
		adsShown = true;
	}

	public static void HideAds()
	{
		adsShown = false;
	}

	public static void SetBanner(string bannerType)
	{
		banner = bannerType;
	}
}
