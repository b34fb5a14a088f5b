using UnityEngine;

public class LoadingScreenScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Global.loadingLevelName must be set before entering this scene.
		Application.LoadLevelAsync(Global.loadingLevelName) ;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
