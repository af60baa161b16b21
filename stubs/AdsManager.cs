// Stand-in for the AdMob ad service: a plain replacement that keeps what would be on screen. No network.
public static class AdsManager
{
	// Whether an interstitial is on screen; AdmobIntHide clears it when play starts.
	public static bool showAdmobInsterstitial;
	public static bool bannerShown;
	public static int interstitialsShown;

	public static void ShowBanner () { bannerShown = true; }
	public static void HideBanner () { bannerShown = false; }
	public static void ShowAdmobInterstitial ()
	{
		interstitialsShown++;
		showAdmobInsterstitial = true;
	}
}
