// Stand-in for the AdMob plugin, an ad service. It keeps the banner's kind, its position and whether
// it is shown, and shows no ad.
public static class AdMobUnityPlugin
{
	public static string Banner;
	public static string Horizontal;
	public static string Vertical;
	public static bool Shown;

	public static void SetBanner(string kind) { Banner = kind; }
	public static void ShowAds() { Shown = true; }
	public static void SetPosition(string horizontal, string vertical) { Horizontal = horizontal; Vertical = vertical; }
}
