using UnityEngine;

public class GetCoinScreenManager : MonoBehaviour {
	private bool ignoreAdClass = false ;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnBackButtonClick() {
		Application.LoadLevel(0) ;
	}

	void OnCoin1Click() {

		// Both branches do nothing on Android; the coin buttons give no coins.
		if(Application.platform == RuntimePlatform.Android) {
				
			}else {
				Debug.Log("Invalid Environement");
			}

	}

	void OnCoin2Click() {
	
	}

	void OnCoin3Click() {
	}

	void OnCoin4Click() {
	}


}
