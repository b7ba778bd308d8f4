using UnityEngine;

/// <summary>
/// The on-screen steering wheel. While stopsteer is true and the pointer holds the wheel, the
/// pointer's offset from its centre over pixels (-1..1) turns it about z and steers the front wheels.
/// </summary>
public class Rotation : MonoBehaviour {

	public static bool stopsteer;
	public WheelCollider[] frontWheels;
	public float maxSteerAngle = 30f;
	public float pixels = 100f;

	void Update () {

		float steer = 0f;
		if(stopsteer && Input.GetMouseButton(0) && Mybutton.HitChecker(gameObject))
		{
			float centre = Camera.main.WorldToScreenPoint(transform.position).x;
			steer = Mathf.Clamp((Input.mousePosition.x - centre) / pixels, -1f, 1f);
		}
		// 90 degrees at full lock; clockwise for a right turn.
		transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, -90f * steer));
		foreach(WheelCollider wheel in frontWheels)
		{
			wheel.steerAngle = steer * maxSteerAngle;
		}
	}
}
