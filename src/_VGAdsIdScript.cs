/*
 * The ad unit ids that the ad scripts read. The interstitial id is Google's published sample
 * interstitial id, a setting to replace with the game's own.
 */
public static class _VGAdsIdScript
{
	public static string _AdmobAndroidIntersetialID = "ca-app-pub-3940256099942544/1033173712";
}
