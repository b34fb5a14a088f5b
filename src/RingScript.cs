/*
 * Scores a ring when the car's front enters it. A ring with a fireworksManager counts as a
 * RotateRing and sets off fireworks; one without counts as a plain Ring. Entering either right
 * after any ring type held in Global.currentState earns 150; otherwise a RotateRing earns 70 and a
 * Ring earns 50. The new type is then stored for the next ring.
 */
using UnityEngine;

public class RingScript : MonoBehaviour {

	public GameObject fireworksManager ;
	private bool colliderFlag = false ;
	public GameObject eventText ;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "MyCarFront") {
			// Removing the parent takes the whole ring away, so its trigger cannot score twice.
			Destroy(gameObject.transform.parent.gameObject) ;
			Global.currentPassedRing++ ;
			string text ;
			if(fireworksManager != null) {
				fireworksManager.SendMessage("StartFireworks", SendMessageOptions.DontRequireReceiver) ;
				
				if(Global.currentState == "Ring") {
					text = "Ring + RotateRing" ;
					Global.currentScore += 150 ;
				}
				else if(Global.currentState == "RotateRing") {
					text = "Double RotateRing" ;
					Global.currentScore += 150 ;
				}
				else if(Global.currentState == "FlashRing") {
					text = "FlahRing + RotateRing" ;
					Global.currentScore += 150 ;
				}
				else {
					text = "RotateRing Enter" ;
					Global.currentScore += 70 ;
				}
				Global.currentState = "RotateRing" ;
			}
			else {
				if(Global.currentState == "Ring") {
					text = "Double Ring" ;
					Global.currentScore += 150 ;
				}
				else if(Global.currentState == "RotateRing") {
					text = "RotateRing + Ring" ;
					Global.currentScore += 150 ;
				}
				else if(Global.currentState == "FlashRing") {
					text = "FlashRing + Ring" ;
					Global.currentScore += 150 ;
				}
				else {
					text = "Ring Enter" ;
					Global.currentScore += 50 ;
				}
				Global.currentState = "Ring" ;

			}
			eventText.SetActive(true) ;
			eventText.guiText.text = text ;
		}
	}
	void OnTriggerExit(Collider other) {
	}
}
