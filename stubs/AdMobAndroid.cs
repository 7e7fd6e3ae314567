// A plain stand-in for the AdMob ad plug-in for Android: it shows no ad and prints what it was asked.
// A requested interstitial is ready until it has been displayed once.
using UnityEngine;

public enum AdMobAndroidAd { phone320x50, smartBanner }

public enum AdMobAdPlacement { TopLeft, TopCenter, TopRight, Centered, BottomLeft, BottomCenter, BottomRight }

public static class AdMobAndroid
{
	static bool interstitialReady;

	public static void createBanner (string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		Debug.Log ("AdMobAndroid.createBanner " + adUnitId + " " + type + " " + placement);
	}

	public static void hideBanner (bool shouldHide) { Debug.Log ("AdMobAndroid.hideBanner " + shouldHide); }

	public static void requestInterstital (string adUnitId)
	{
		Debug.Log ("AdMobAndroid.requestInterstital " + adUnitId);
		interstitialReady = true;
	}

	public static bool isInterstitalReady () { return interstitialReady; }

	public static void displayInterstital ()
	{
		Debug.Log ("AdMobAndroid.displayInterstital");
		interstitialReady = false;
	}
}
