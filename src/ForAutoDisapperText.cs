using UnityEngine;

public class ForAutoDisapperText : MonoBehaviour {

	private float timeCounter = 0 ;
	private int timePeriod = 3 ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timeCounter += Time.deltaTime ;
		if(timeCounter > timePeriod) {
			gameObject.SetActive(false) ;
		}
	}

	/// <summary>
	/// The three second countdown restarts every time the text is shown again.
	/// </summary>
	void OnEnable() {
		timePeriod = 3 ;
		timeCounter = 0 ;
	}
}
