// Stand-in for the AdMob Android plug-in: no ad network, each call prints what it was asked.
using UnityEngine;

public enum AdMobAndroidAd { Android_Smart_Banner }

public enum AdMobAdPlacement { BottomCenter }

public class AdMobAndroid {
	static bool interstitialReady ;

	public static void init (string publisherId) {
		Debug.Log("AdMob: init " + publisherId) ;
	}

	public static void createBanner (AdMobAndroidAd type, AdMobAdPlacement placement) {
		Debug.Log("AdMob: create banner " + type + " at " + placement) ;
	}

	public static void hideBanner (bool shouldHide) {
		Debug.Log(shouldHide ? "AdMob: hide banner" : "AdMob: show banner") ;
	}

	// An interstitial is ready once requested and until it is displayed.
	public static void requestInterstital (string interstitialId) {
		Debug.Log("AdMob: request interstitial " + interstitialId) ;
		interstitialReady = true ;
	}

	public static bool isInterstitalReady () {
		return interstitialReady ;
	}

	public static void displayInterstital () {
		Debug.Log("AdMob: display interstitial") ;
		interstitialReady = false ;
	}
}
