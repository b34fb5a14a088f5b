using UnityEngine;

public class FireworksScript : MonoBehaviour {

	public GameObject fireworks ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Three copies spawn at the same position and rotation.
	/// </summary>
	void StartFireworks() {
		Instantiate(fireworks, transform.position, transform.rotation);
		Instantiate(fireworks, transform.position, transform.rotation);
		Instantiate(fireworks, transform.position, transform.rotation);
	}
}
