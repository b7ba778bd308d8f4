using UnityEngine;

public class rotationexcavator : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Spins 18 degrees per second, so one full turn takes 20 seconds.
		transform.Rotate(0f,18f*Time.deltaTime,0f);

	}
}
