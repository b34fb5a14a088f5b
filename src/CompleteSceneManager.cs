using UnityEngine;

public class CompleteSceneManager : MonoBehaviour {

	public GameObject textScore ;
	public GameObject textAirTime ;
	public GameObject textJumpingMetre ;

	// Use this for initialization
	void Start () {
		// Shows the final results first, then clears every per-run counter so the next run starts
		// from zero.
		textScore.guiText.text = "Score: " + Global.currentScore.ToString() ;
		// Truncates to two decimals, so 3.4567 seconds shows as 3.45.
		textAirTime.guiText.text = "Best AirTime: " + ((int)(Global.currentBestJumpingTime*100)/100f).ToString() + "sec";
		textJumpingMetre.guiText.text = "Best Jumping Metre:" + Global.currentBestJumpingMetre.ToString() + "m" ;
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
		// A new touch or left click returns to scene 0.
		if(Input.GetMouseButtonDown(0)) {
			Application.LoadLevel(0) ;
		}
	}


	

}
