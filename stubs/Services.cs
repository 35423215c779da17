// Plain stand-ins for the outside services that the game calls: the ad network, the app store and
// the share sheet. None is rebuilt; each prints what the player would see.
using System.Collections.Generic;
using UnityEngine;

// The ad network: a rewarded video counts as watched, so the reward runs.
public static class AdNetwork {
	public static void showInterstitial() => Debug.Log("ad: interstitial");

	public static void showRewardedVideo(System.Action watched) {
		Debug.Log("ad: rewarded video watched");
		watched();
	}
}

// The app store: every purchase answers unpaid and restore finds nothing. Only a test's own call
// may add a product to paid.
public static class AppStore {
	public static readonly HashSet<string> paid = new HashSet<string>();

	public static bool purchase(string product) {
		Debug.Log("store: " + product + (paid.Contains(product) ? " paid" : " not paid"));
		return paid.Contains(product);
	}

	public static bool restore(string product) => paid.Contains(product);
}

// The share sheet.
public static class ShareSheet {
	public static void share(string text) => Debug.Log("share: " + text);
}
