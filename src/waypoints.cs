/*
 * Drives a traffic car along a looping list of targets. Each Update pushes the body down hard,
 * then casts a 25-unit ray ahead. If the first thing hit is tagged Collider, the car brakes;
 * otherwise it turns toward the current target, steps forward and spins its tyres. Entering any
 * trigger hides the current target, advances waypoint with wrap-around and shows the next one.
 */
using UnityEngine;

public class waypoints : MonoBehaviour {

	public int waypoint;
	public float speed=2;
	public Transform[] target;
	public Transform[] wheelCollders;
	public Transform[] tyres;
	public float brake;
	private RaycastHit hit;
	public Quaternion rotation;
	public Vector3 fwd;
	public Transform temp;
	public Vector3 centreOfmass;

	private Vector3 forRay;
	Vector3 f;

	// Use this for initialization
	void Start () {
		transform.tag="traffic";
		rigidbody.centerOfMass=centreOfmass;



	}
	
	// Update is called once per frame
	void Update () {


		rigidbody.AddForce(30000*-Vector3.up);
		fwd = transform.TransformDirection(Vector3.forward);
		temp = target[waypoint];
		if (Physics.Raycast(transform.position,fwd,out hit, 25))
		{
			Debug.DrawRay(transform.position,hit.point,Color.red );
			if (hit.collider.tag=="Collider")
			{

				move(false);
			}
			else
			{
				move(true);
			}
		}
		else
		{
			move(true);
		}

	}

	void OnTriggerEnter(Collider other)
	{
		target[waypoint].gameObject.SetActive(false);
		// With three targets, waypoint goes 0, 1, 2 and then back to 0.
		waypoint++;

		if (waypoint == target.Length) {
			waypoint = 0;
			}



		target [waypoint].gameObject.SetActive (true);
		
	}



	void move(bool move)
	{

		if (move) {

			f=transform.TransformDirection(Vector3.forward);

			rotation = Quaternion.LookRotation(temp.position-transform.position);

			transform.rotation = Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2);

			// Steps a fixed 0.2 units per frame regardless of frame time, which is 12 units per
			// second at 60 fps.
			transform.position+=f*0.2f;

			foreach (Transform tyre in tyres) 
			{

				tyre.Rotate(3.05f,0,0);
				
			}
			// Moving again lets go of a brake set while something blocked the way.
			foreach (Transform wheel in wheelCollders)
			{
				wheel.GetComponent<WheelCollider>().brakeTorque=0;
			}

		}
		else
		{
			// Brake torque scales with mass, so a 1500 kg body gets 45. At least four wheel
			// colliders are needed.
			brake=rigidbody.mass*0.03f;
			wheelCollders[0].GetComponent<WheelCollider>().brakeTorque=brake;
			wheelCollders[1].GetComponent<WheelCollider>().brakeTorque=brake;
			wheelCollders[2].GetComponent<WheelCollider>().brakeTorque=brake;
			wheelCollders[3].GetComponent<WheelCollider>().brakeTorque=brake;
		}


	}

}
