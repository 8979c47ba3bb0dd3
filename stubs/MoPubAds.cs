// Stand-in for the MoPub ad SDK wrapper: no ad is loaded or shown; each call only logs what it was
// asked for.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-game-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-selection";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position); }
	public static void loadAd(string adUnitId) { Debug.Log("MoPubAds.loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("MoPubAds.showAd " + adUnitId); }
	public static void showBanner() { Debug.Log("MoPubAds.showBanner"); }
	public static void hideBanner() { Debug.Log("MoPubAds.hideBanner"); }
}
