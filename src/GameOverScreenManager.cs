using UnityEngine;

public class GameOverScreenManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears run counters on arrival so a new run starts clean.
		Global.prevJumpingPosition.x = 0 ;
		Global.prevJumpingPosition.y = 0 ;
		Global.prevJumpingPosition.z = 0 ;
		Global.currentCollectedStar = 0 ;
		Global.currentScore = 0 ;
		Global.currentPassedRing = 0 ;
		Global.currentBestJumpingMetre = 0 ;
		Global.currentBestJumpingTime = 0 ;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(0) ;
		}
		// AdmobController.showInterstitialFlag is static, so the interstitial shows at most once per
		// app session.
		if (AdMobAndroid.isInterstitalReady () && AdmobController.showInterstitialFlag) {
			AdMobAndroid.displayInterstital ();
			AdmobController.showInterstitialFlag = false ;
		}	
	}
}
