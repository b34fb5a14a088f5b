/*
 * Main menu: shows the saved coin count, hides the ad banner and loads the last selected car index
 * into Global. Ground buttons store the level name and move to SelectChallenge. Car selection goes
 * through LoadingScene, which loads the scene named in Global.loadingLevelName.
 */
using UnityEngine;

public class LogoScreenManager : MonoBehaviour {

	public GameObject selectGroundPanel ;
	public GameObject currentCoinLabel ;
	private int currentCoin ;

	// Use this for initialization
	void Start () {
		currentCoin = PlayerPrefs.GetInt("CurrentCoinCount", 0) ;
		UILabel uilabel = currentCoinLabel.GetComponent<UILabel>() ;
		uilabel.text = currentCoin.ToString() ;
		AdMobAndroid.hideBanner (true);
		Global.loadingCarNumber = PlayerPrefs.GetInt("LastSelectedCar", 0) ;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnStartGameClick() {
		// Read again here so the index reflects any car choice saved since Start.
		Global.loadingCarNumber = PlayerPrefs.GetInt("LastSelectedCar", 0) ;
		selectGroundPanel.SetActive(true) ;
	}

	void OnSelectCarClick() {
		Debug.Log("SelectGame") ;
		Global.loadingLevelName = "SelectCarScene" ;
		Application.LoadLevel("LoadingScene") ;
	}

	void OnExitGameClick() {
		Debug.Log("ExitGame") ;
		Application.Quit() ;
	}

	void OnOptionClick() {
		Application.LoadLevel("Option") ;
	}

	void OnGetCoinClick() {
		Application.LoadLevel("GetCoinsScene") ;
	}

	void OnSelectGroundBackClick() {
		selectGroundPanel.SetActive(false) ;
	}

	void OnForestSelect() {
		Global.loadingLevelName = "Forest" ;
		Application.LoadLevel("SelectChallenge") ;

	}

	void OnDesertSelect() {
		Global.loadingLevelName = "Desert" ;
		Application.LoadLevel("SelectChallenge") ;

	}
}
