/*
 * Each frame, positions the wheel mesh by casting a 0.4-unit ray down from the wheel collider,
 * keeping the mesh 0.4 units above the ground it hits.
 */
using UnityEngine;

public class Susupension : MonoBehaviour {

	RaycastHit hit;
	WheelCollider Wheel;
	public Transform WheelMesh;
	WheelHit wh;
	Vector3 postion;

	// Use this for initialization
	void Start () {
		Wheel=gameObject.GetComponent<WheelCollider> ();
	}
	
	// Update is called once per frame
	void Update () {

		// With no ground in range, the mesh hangs 0.01 units below the collider.
		if(Physics.Raycast(Wheel.transform.position,-Wheel.transform.up,out hit, 0.40f))
		
			postion=hit.point+Wheel.transform.up*0.4f;
		else 
			postion=Wheel.transform.position-Wheel.transform.up*0.01f;		
		
		WheelMesh.position=postion;
	
	}
}
