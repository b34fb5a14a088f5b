/*
 * Tracks jump state from collisions. Leaving a collision marks the car airborne and records a
 * takeoff position; the next collision ends the jump, scores its distance and spawns dust.
 */
using UnityEngine;

public class MyJumpingController : MonoBehaviour {

	public GameObject jumpingMetreText ;
	public GameObject GroudDust ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnCollisionEnter(Collision collision) {
		
			Global.isJumping = false ;
			Global.currentState = "OnGround" ;
			Vector3 prevPos = Global.prevJumpingPosition ;
			Vector3 curPos = collision.gameObject.transform.position ;
			
			if(prevPos.x != 0 && prevPos.y != 0 && prevPos.z != 0) {
				// Distance is the largest single-axis gap between the object hit and the takeoff
				// point. For example, from (10,2,50) to (15,3,80) it is 30, which is over 20 and
				// beats a best of 0, so 30 is recorded and the score gains 150.
				float max = Mathf.Max(Mathf.Abs(curPos.x-prevPos.x), Mathf.Abs(curPos.y-prevPos.y), Mathf.Abs(curPos.z-prevPos.z)) ;
				if(max > 20 && max > Global.currentBestJumpingMetre) {
					Global.currentBestJumpingMetre = (int)max ;
					jumpingMetreText.SetActive(true) ;
					jumpingMetreText.guiText.text = "Best Jumping Metre " + (int)max  ;
					Global.currentScore += (int)(max*5);
				}
			}
			if(GroudDust)
			{
				Instantiate(GroudDust, collision.gameObject.transform.position, collision.gameObject.transform.rotation);
			}
	}

	void OnCollisionExit(Collision collision) {
		Global.isJumping = true ;
		Global.prevJumpingPosition = collision.gameObject.transform.position ;
	}
	/// <summary>
	/// Only contact with an object tagged MyCar keeps refreshing the grounded state and the takeoff
	/// position.
	/// </summary>
	void OnCollisionStay(Collision collision) {
		if (collision.gameObject.tag == "MyCar") {
			Global.isJumping = false ;
			Global.currentState = "OnGround" ;
			Global.prevJumpingPosition = collision.gameObject.transform.position ;
		}
	}
}
