using UnityEngine;

/// <summary>
/// The bus's pedals and gear. While the level is played (Rotation.stopsteer), gas and brake follow
/// the buttons under a held pointer and a click on gare switches between forward and reverse.
/// </summary>
public class CarController : MonoBehaviour {

	public static bool apply_gas;
	public static bool apply_brakes;
	public GameObject gas;
	public GameObject brake;
	public GameObject gare;
	public WheelCollider[] wheels;
	public float motorTorque = 400f;
	public float brakeTorque = 1000f;
	public bool reverse;

	void Update () {

		// Not read while stopsteer is false, so a brake set by GamePlayScript stands.
		if(Rotation.stopsteer)
		{
			apply_gas = Input.GetMouseButton(0) && Mybutton.HitChecker(gas);
			apply_brakes = Input.GetMouseButton(0) && Mybutton.HitChecker(brake);
			if(Input.GetMouseButtonDown(0) && Mybutton.HitChecker(gare))
			{
				reverse = !reverse;
			}
		}
		foreach(WheelCollider wheel in wheels)
		{
			wheel.motorTorque = apply_gas ? (reverse ? -motorTorque : motorTorque) : 0f;
			wheel.brakeTorque = apply_brakes ? brakeTorque : 0f;
		}
	}
}
