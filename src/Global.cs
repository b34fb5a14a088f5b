/*
 * Holds cross-scene game state as static fields, which survive scene loads. These cover the chosen
 * level, car and challenge, the run scores, the last ring type, input and jump flags, and option
 * settings.
 */
using UnityEngine;

public class Global : MonoBehaviour {
	public static string loadingLevelName ;
	/// <summary>
	/// Last scoring event: Ring, RotateRing, FlashRing or OnGround. The ring scripts read it to
	/// award combos.
	/// </summary>
	public static string currentState = string.Empty ;
	public static int loadingCarNumber ;
	public static int currentScore ;
	public static int currentCollectedStar ;
	public static int currentPassedRing ;
	public static string currentChallengeName ;

	public static bool gasupbuttonPressed ;
	public static bool gasdownbuttonPressed ;
	public static bool steerLeftPressed ;
	public static bool steerRightPressed ;

	public static bool firstTimeFlag = true ;

	public static bool isJumping ;
	public static float currentBestJumpingTime ;
	public static int currentBestJumpingMetre ;
	/// <summary>
	/// MyJumpingController skips the distance check while any component is zero.
	/// </summary>
	public static Vector3 prevJumpingPosition ;

	/// <summary>
	/// Level length in minutes.
	/// </summary>
	public static int levelTime = 5 ;
	public static bool tiltOnFlag = true ;
	public static bool soundOnFlag = true ;
	public static float soundVolume = 1.0f ;
	public static bool admobFlag = false ;
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}
}
