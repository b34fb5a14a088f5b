using UnityEngine;

public class AdmobController : MonoBehaviour {
	public static bool showInterstitialFlag = true ;
		// Use this for initialization
		void Start () {
				// Replace the placeholder ids with real AdMob ids; the interstitial requested here
				// is shown later by the game over screen.
				AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
				AdMobAndroid.createBanner(AdMobAndroidAd.Android_Smart_Banner, AdMobAdPlacement.BottomCenter);
				AdMobAndroid.hideBanner(false);
				AdMobAndroid.requestInterstital ("YOUR_ADMOB_INTERSTITIAL_ID");
		}
		
		// Update is called once per frame
		void Update () {
				
				
		}
}
