using UnityEngine;

public class OptionScreenManager : MonoBehaviour {

	/// <summary>
	/// These flags start at their defaults rather than the current Global values, so OK without
	/// touching a control resets the settings.
	/// </summary>
	private bool soundOnFlag = true ;
	private bool carTiltFlag = true ;
	private float soundVolume = 1.0f ;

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
