using UnityEngine;

public class OptionScreenManager : MonoBehaviour {

	/// <summary>
	/// These flags start at the current Global values, so OK keeps what is left untouched.
	/// </summary>
	private bool soundOnFlag = Global.soundOnFlag ;
	private bool carTiltFlag = Global.tiltOnFlag ;
	private float soundVolume = Global.soundVolume ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnOkButtonClick() {
		Global.soundOnFlag = soundOnFlag ;
		Global.tiltOnFlag = carTiltFlag ;
		Global.soundVolume = soundVolume ;
		Application.LoadLevel(0) ;
	}

	void OnCancelButtonClick() {
		Debug.Log("OnCANCELButton") ;
		Application.LoadLevel(0) ;
	}

	void OnSoundSliderChange(float val) {
		soundVolume = val ;
	}

	void OnSoundOnActivate(bool isChecked) {
		if(isChecked)
			soundOnFlag = true ;
	}

	void OnSoundOffActivate(bool isChecked) {
		if(isChecked)
			soundOnFlag = false ;
	}

	void OnCarTiltActivate(bool isChecked) {
		if(isChecked)
			carTiltFlag = true ;
	}

	void OnCarButtonActivate(bool isChecked) {
		if(isChecked)
			carTiltFlag = false ;
	}
}
