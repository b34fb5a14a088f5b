/*
 * Runs the in-game scene: it spawns the chosen car, counts the level down, tracks air time,
 * updates the active challenge each frame and handles the pause and option panels. Touch controls
 * write to Global statics and send the same flag to globalGameObject by SendMessage, so readers of
 * either see the same input. Before another scene loads, challenge completion saves progress and
 * the pause exits clear per-run state.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public GameObject globalGameObject ;
	public GameObject steerLeftButton ;
	public GameObject steerRightButton ;
	public GameObject jumpingTimeText ;
	public GameObject levelTimeText ;
	public GameObject levelScoreText ;

	public GameObject OptionPanel ;
	public GameObject PausePanel ;

	/// <summary>
	/// Seconds of the current airborne stretch. It grows while Global.isJumping is set and is
	/// scored and cleared on the first frame after landing.
	/// </summary>
	private float jumpingTime ;
	/// <summary>
	/// Absolute Time.time at which the level ends, not a remaining duration.
	/// </summary>
	private float levelTime ;
	

	public GameObject[] carArray ;
	public GameObject carLoadingPosition ;
	public GameObject carCamera ;

	public GameObject soundOnCheckBox ;
	public GameObject soundOffCheckBox ;

	public GameObject carTiltOnCheckBox ;
	public GameObject carButtonOnCheckBox ;

	public GameObject soundVolumeSlider ;
	/// <summary>
	/// Coin total read from PlayerPrefs once in Start. Challenge rewards are added to this snapshot
	/// when written back.
	/// </summary>
	private int currentCoin ;
	/// <summary>
	/// Pending option choices, seeded from Global when the component is created. The option
	/// handlers change them and OnOptionOkClick copies them back to Global.
	/// </summary>
	private bool carTiltOnFlag = Global.tiltOnFlag ;
	private bool soundOnFlag = Global.soundOnFlag ;
	private float soundVolume = Global.soundVolume ;

	public GameObject currentChallengeEvent ;
	public GameObject currentChallengeState ;

	// Use this for initialization
	void Start () {
		// The prefab index comes from Global.loadingCarNumber, which the menu reads from the
		// LastSelectedCar preference. The camera receives the spawned car through its LoadCar
		// message.
		GameObject selectedCar = Instantiate(carArray[Global.loadingCarNumber], carLoadingPosition.transform.position, carLoadingPosition.transform.rotation) as GameObject ;
		carCamera.SendMessage("LoadCar", selectedCar, SendMessageOptions.DontRequireReceiver) ;
		currentCoin = PlayerPrefs.GetInt("CurrentCoinCount", 0) ;
		// Global.levelTime is in minutes, so with the default of 5 the level ends 300 seconds
		// after this scene starts.
		levelTime = Time.time+(Global.levelTime*60) ;

		globalGameObject.SendMessage("setTiltFlag", Global.tiltOnFlag, SendMessageOptions.DontRequireReceiver) ;
		// In tilt mode the on-screen steering buttons are hidden. The two checkboxes are set as an
		// exclusive pair that matches the saved mode.
		if(Global.tiltOnFlag) {
			steerLeftButton.SetActive(false) ;
			steerRightButton.SetActive(false) ;

			UICheckbox uiCheckBox  = carTiltOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = true ;
			uiCheckBox  = carButtonOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = false ;
		}
		else {
			UICheckbox uiCheckBox  = carTiltOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = false ;
			uiCheckBox  = carButtonOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = true ;
		}

		// The sound checkboxes are set the same way, one checked and the other cleared.
		if(Global.soundOnFlag) {
			UICheckbox uiCheckBox  = soundOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = true ;
			uiCheckBox  = soundOffCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = false ;
		}
		else {
			UICheckbox uiCheckBox  = soundOnCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = false ;
			uiCheckBox  = soundOffCheckBox.GetComponent<UICheckbox>() ;
			uiCheckBox.isChecked = true ;
		}

		UISlider uiSlider = soundVolumeSlider.GetComponent<UISlider>() ;
		uiSlider.sliderValue = Global.soundVolume ;
	}
	
	// Update is called once per frame
	void Update () {
		levelScoreText.guiText.text = "Current Score:" + Global.currentScore.ToString() ;
		// Once the end time is reached the GameOver scene loads; otherwise the remaining whole
		// seconds are shown as mm:ss.
		if(levelTime <= Time.time) {
			Application.LoadLevel("GameOver") ;
		}
		else {
			int timeleft = (int)(levelTime-Time.time) ;
			levelTimeText.guiText.text = ConvertIntToTime(timeleft) ;
		}
		if(Global.isJumping) {
			jumpingTime += Time.deltaTime ;
			
		}
		else {
			// A landing only counts when the flight lasted over 2 seconds and beats the session
			// best. For 3.456 seconds the text shows 3.45 and the score gains (int)172.8 = 172.
			if(jumpingTime>2 && jumpingTime > Global.currentBestJumpingTime) {
				Global.currentBestJumpingTime = jumpingTime ;
				jumpingTimeText.SetActive(true) ;
				jumpingTimeText.guiText.text = "Best AirTime " + (int)(jumpingTime*100)/100f  ;
				Global.currentScore += (int)(jumpingTime*50);
			}
			// Cleared on every grounded frame, so each new jump is timed from zero.
			jumpingTime = 0 ;
			
		}
		CheckForChallenge() ;
		
	}

	/// <summary>
	/// Picks the branch named by Global.currentChallengeName and shows its goal and a red-and-white
	/// progress count in the labels. On reaching the target it stores a per-level completion flag,
	/// writes the reward into the saved coin count and loads CompleteScene. Rings and stars need
	/// 10, 20 or 30, and score needs 2000, 3000 or 5000. The rewards are 1000, 1500 and 2000 by
	/// tier. A name matching no branch updates nothing.
	/// </summary>
	private void CheckForChallenge() {
		if(Global.currentChallengeName == "Ring10") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Pass 10 Rings" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentPassedRing.ToString()+"[FFFFFF]/10" ;
			if(Global.currentPassedRing >= 10) {
				// The key joins the level name and the challenge, e.g. Forest with Ring10 gives
				// ForestRing10Complete.
				PlayerPrefs.SetInt(Global.loadingLevelName+"Ring10Complete", 1) ;
				// Writes currentCoin plus the reward, so the reward is added to the total read at
				// Start.
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Ring20") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Pass 20 Rings" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentPassedRing.ToString()+"[FFFFFF]/20" ;
			if(Global.currentPassedRing >= 20) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Ring20Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1500) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Ring30") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Pass 30 Rings" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentPassedRing.ToString()+"[FFFFFF]/30" ;
			if(Global.currentPassedRing >= 30) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Ring30Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+2000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Star10") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Collect 10 Stars" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentCollectedStar.ToString()+"[FFFFFF]/10" ;
			if(Global.currentCollectedStar >= 10) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Star10Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Star20") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Collect 20 Stars" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentCollectedStar.ToString()+"[FFFFFF]/20" ;
			if(Global.currentCollectedStar >= 20) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Star20Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1500) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Star30") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : Collect 30 Stars" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentCollectedStar.ToString()+"[FFFFFF]/30" ;
			if(Global.currentCollectedStar >= 30) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Star30Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+2000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Score2000") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : 2000 Score" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentScore.ToString()+"[FFFFFF]/2000" ;
			if(Global.currentScore >= 2000) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Score2000Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Score3000") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : 3000 Score" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentScore.ToString()+"[FFFFFF]/3000" ;
			if(Global.currentScore >= 3000) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Score3000Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+1500) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
		else if(Global.currentChallengeName == "Score5000") {
			currentChallengeEvent.GetComponent<UILabel>().text = "Current Challenge : 5000 Score" ;
			currentChallengeState.GetComponent<UILabel>().text = "[FF0000]"+Global.currentScore.ToString()+"[FFFFFF]/5000" ;
			if(Global.currentScore >= 5000) {
				PlayerPrefs.SetInt(Global.loadingLevelName+"Score5000Complete", 1) ;
				PlayerPrefs.SetInt("CurrentCoinCount", currentCoin+2000) ;
				Application.LoadLevel("CompleteScene") ;
			}
		}
	}
	/// <summary>
	/// Each press and release handler mirrors the button state into a Global flag and sends the
	/// same value to globalGameObject. DontRequireReceiver keeps a missing receiver from raising an
	/// error.
	/// </summary>
	void OnGasUpClick() {
		Global.gasupbuttonPressed = true ;
		globalGameObject.SendMessage("setGasUpFlag", true, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnGasDownClick() {
		Global.gasdownbuttonPressed = true ;
		globalGameObject.SendMessage("setGasDownFlag", true, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnGasUpRelease() {
		Global.gasupbuttonPressed = false ;
		globalGameObject.SendMessage("setGasUpFlag", false, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnGasDownRelease() {
		Global.gasdownbuttonPressed = false ;
		globalGameObject.SendMessage("setGasDownFlag", false, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnBoostClick() {

	}
	void OnBoostRelease() {
		
	}
	void OnSteerRightClick() {
		Global.steerRightPressed = true ;
		globalGameObject.SendMessage("setSteerRightFlag", true, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnSteerRightRelease() {
		Global.steerRightPressed = false ;
		globalGameObject.SendMessage("setSteerRightFlag", false, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnSteerLeftClick() {
		Global.steerLeftPressed = true ;
		globalGameObject.SendMessage("setSteerLeftFlag", true, SendMessageOptions.DontRequireReceiver) ;
	}
	void OnSteerLeftRelease() {
		Global.steerLeftPressed = false ;
		globalGameObject.SendMessage("setSteerLeftFlag", false, SendMessageOptions.DontRequireReceiver) ;
	}

	/// <summary>
	/// Splits whole seconds into minutes and seconds and zero-pads each one below 10, e.g. 125
	/// gives 02:05. Minutes of 10 or more are shown unpadded.
	/// </summary>
	private string ConvertIntToTime(int timeleft) {
		int minute = timeleft/60 ;
		int second = timeleft - minute*60 ;
		string minuteString = minute.ToString() ;
		string secondString = second.ToString() ;
		if(minute < 10)
			minuteString = "0"+minute.ToString() ;
		if(second < 10)
			secondString = "0"+second.ToString() ;
		return minuteString+":"+secondString ;
	}

	void OnMenuButtonClick() {
		// A timeScale of 0 freezes physics and scaled time, including the Time.time the level
		// timer compares against, while the pause panel is open. The resume, option, main-menu and
		// restart paths set it back to 1.
		Time.timeScale = 0 ;
		PausePanel.SetActive(true) ;
	}

	void OnPauseCancelClick() {
		PausePanel.SetActive(false) ;
		Time.timeScale = 1 ;
	}

	/// <summary>
	/// Clears the per-run scores and jump data before leaving, because these Global statics outlive
	/// the scene. timeScale is also engine-wide, so it is restored here or it would stay at 0.
	/// </summary>
	void OnPauseMainMenuClick() {
		Global.prevJumpingPosition.x = 0 ;
		Global.prevJumpingPosition.y = 0 ;
		Global.prevJumpingPosition.z = 0 ;
		Global.currentCollectedStar = 0 ;
		Global.currentScore = 0 ;
		Global.currentPassedRing = 0 ;
		Global.currentBestJumpingMetre = 0 ;
		Global.currentBestJumpingTime = 0 ;
		Time.timeScale = 1 ;
		Application.LoadLevel(0) ;
	}

	/// <summary>
	/// The game stays paused here; OnOptionOkClick and OnOptionCancelClick restore timeScale.
	/// </summary>
	void OnPauseOptionClick() {
		PausePanel.SetActive(false) ;
		OptionPanel.SetActive(true) ;
	}

	void OnPauseRestartClick() {
		Global.prevJumpingPosition.x = 0 ;
		Global.prevJumpingPosition.y = 0 ;
		Global.prevJumpingPosition.z = 0 ;
		Global.currentCollectedStar = 0 ;
		Global.currentScore = 0 ;
		Global.currentPassedRing = 0 ;
		Global.currentBestJumpingMetre = 0 ;
		Global.currentBestJumpingTime = 0 ;
		Time.timeScale = 1 ;
		// LoadingScene loads whatever Global.loadingLevelName names, so storing the current scene
		// name makes it reload this level.
		Global.loadingLevelName = Application.loadedLevelName  ;
		Application.LoadLevel("LoadingScene") ;
	}

	void OnOptionOkClick() {
		Time.timeScale = 1 ;
		OptionPanel.SetActive(false) ; 
		// Applies the pending choices and re-sends the tilt mode, then shows or hides the steering
		// buttons to match.
		Global.soundOnFlag = soundOnFlag ;
		Global.tiltOnFlag = carTiltOnFlag ;
		Global.soundVolume = soundVolume ;
		globalGameObject.SendMessage("setTiltFlag", carTiltOnFlag, SendMessageOptions.DontRequireReceiver) ;
		if(carTiltOnFlag) {
			steerLeftButton.SetActive(false) ;
			steerRightButton.SetActive(false) ;
		}	
		else {
			steerLeftButton.SetActive(true) ;
			steerRightButton.SetActive(true) ;
		}
	}

	/// <summary>
	/// Closes the panel without writing anything to Global.
	/// </summary>
	void OnOptionCancelClick() {
		Time.timeScale = 1 ;
		OptionPanel.SetActive(false) ;
	}

	void OnOptionSoundSliderChange(float val) {
		soundVolume = val ;
	}

	/// <summary>
	/// Only the checked event is acted on, so the paired box unchecking does not flip the flag
	/// back.
	/// </summary>
	void OnOptionSoundOnActivate(bool isChecked) {
		if(isChecked)
			soundOnFlag = true ;
	}

	void OnOptionSoundOffActivate(bool isChecked) {
		if(isChecked)
			soundOnFlag = false ;
	}

	void OnOptionCarTiltActivate(bool isChecked) {
		if(isChecked)
			carTiltOnFlag = true ;
	}

	void OnOptionCarButtonActivate(bool isChecked) {
		if(isChecked)
			carTiltOnFlag = false ;
	}

	//reset button click
	void OnResetButtonClick(){
		// Lifts the car tagged MyCar by 5 units and zeroes its linear and angular velocity so it
		// drops back from rest.
		GameObject mycar = GameObject.FindWithTag ("MyCar");
		mycar.transform.position = new Vector3 (mycar.transform.position.x,mycar.transform.position.y+5,mycar.transform.position.z);
		mycar.rigidbody.velocity = Vector3.zero;
		mycar.rigidbody.angularVelocity = Vector3.zero;

	}
}
