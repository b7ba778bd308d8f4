// Stand-in for the MoPub ad SDK: it reaches no network. It keeps which interstitials are loaded and
// whether the banner shows, and logs each call.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { Bottom }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-selection";

	public static readonly HashSet<string> loaded = new HashSet<string>();
	public static bool bannerShown;

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPub initBanner " + adUnitId + " " + position); }
	public static void showBanner() { bannerShown = true; Debug.Log("MoPub showBanner"); }
	public static void hideBanner() { bannerShown = false; Debug.Log("MoPub hideBanner"); }
	public static void loadAd(string adUnitId) { loaded.Add(adUnitId); Debug.Log("MoPub loadAd " + adUnitId); }

	/// <summary>Shows a loaded interstitial once; it has to be loaded again before it shows again.</summary>
	public static void showAd(string adUnitId)
	{
		if (loaded.Remove(adUnitId)) Debug.Log("MoPub showAd " + adUnitId);
		else Debug.Log("MoPub showAd " + adUnitId + ": none loaded");
	}
}
