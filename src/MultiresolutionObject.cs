/*
 * Forces landscape-left orientation, then applies the 0.6 × width / height stretch to this
 * object's x scale and x position at Start. MultiScaleX applies only the position part to any
 * object passed in.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	public float x;
	public float y;
	private SpriteRenderer render;
	
	private void Start()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Needs a SpriteRenderer on this object, otherwise Start throws on the next line.
		render = GetComponent<SpriteRenderer>();
		Vector3 vec = Camera.main.WorldToScreenPoint(render.transform.localScale);
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float scalex = transform.localScale.x;
		float newscalex = scalex * 480f / 800f * screenWidth / screenHeight;
		transform.localScale = new Vector3(newscalex, transform.localScale.y, transform.localScale.z);
		// At 1280x720 the factor is 0.6 × 1.78 ≈ 1.07, so an x position of 3 becomes about 3.2.
		float newx = transform.localPosition.x * 480f / 800f * screenWidth / screenHeight;
		transform.localPosition = new Vector3(newx, transform.localPosition.y, transform.localPosition.z);
	}
	
	/// <summary>
	/// Each call multiplies x again, so calling it twice on one object stretches it twice.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
		float newx = obj.transform.localPosition.x * 480f / 800f * Screen.width / Screen.height;
		obj.transform.localPosition = new Vector3(newx, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
