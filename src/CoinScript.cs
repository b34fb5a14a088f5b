using UnityEngine;

public class CoinScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Each star destroys itself on the first touch by the car, so it is counted once.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "MyCar") {
			Destroy(gameObject) ;
			Debug.Log("StarCollision") ;
			Global.currentCollectedStar++ ;
		}
	}
}
