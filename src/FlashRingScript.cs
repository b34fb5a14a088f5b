/*
 * Scores a flash ring when the car's front enters it. It adds 150 if Global.currentState already
 * holds Ring, RotateRing or FlashRing, and 50 otherwise, then stores FlashRing and shows the event
 * text.
 */
using UnityEngine;

public class FlashRingScript : MonoBehaviour {

	public GameObject eventText ;
	private bool colliderFlag = false ;
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "MyCarFront") {
			Global.currentPassedRing++ ;
			// The trigger sits on a child, so destroying the parent removes the whole ring and
			// keeps it from scoring again.
			Destroy(gameObject.transform.parent.gameObject) ;
			string text ;
			if(Global.currentState == "Ring") {
				text = "Ring + FlashRing" ;
				Global.currentScore += 150 ;
			}
			else if(Global.currentState == "RotateRing") {
				text = "RotateRing + FlashRing" ;
				Global.currentScore += 150 ;
			}
			else if(Global.currentState == "FlashRing") {
				text = "Double FlashRing" ;
				Global.currentScore += 150 ;
			}
			else {
				text = "FlashRing Enter" ;
				Global.currentScore += 50 ;
			}
			Global.currentState = "FlashRing" ;
			eventText.SetActive(true) ;
			eventText.guiText.text = text ;
		}
	}
	void OnTriggerExit(Collider other) {
	}
}
