using UnityEngine;

public class MultiresolutionObject : MonoBehaviour
{
	public float x;
	public float y;
	private SpriteRenderer render;
	
	public MultiresolutionObject()
	{
	}
	
	/// <summary>
	/// Forces landscape, then rescales x scale and x position by 480/800 × width/height. At
	/// 1920x1080 that is 0.6 × 1.78 ≈ 1.07.
	/// </summary>
	private void Start()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// Needs a SpriteRenderer on this object, otherwise Start throws here.
		this.render = (SpriteRenderer)base.gameObject.GetComponent<SpriteRenderer>().renderer;
		Vector3 vec = Camera.main.WorldToScreenPoint(this.render.transform.localScale);
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		float scalex = base.transform.localScale.x;
		float scaley = base.transform.localScale.y;
		float newscalex = scalex * 480f / 800f * screenHeight / screenWidth;
		float scaley2 = scalex * 480f / 800f * screenWidth / screenHeight;
		float scaley3 = scalex * 800f / 480f * screenWidth / screenHeight;
		float newscalex2 = scalex * 800f / 480f * screenHeight / screenWidth;
		float newscalex3 = scaley * 480f / 800f * screenHeight / screenWidth;
		float scaley4 = scaley * 480f / 800f * screenWidth / screenHeight;
		float scaley5 = scaley * 800f / 480f * screenWidth / screenHeight;
		float scaley6 = scaley * 800f / 480f * screenHeight / screenWidth;
		// Only x changes; y and z scale stay as authored.
		base.transform.localScale = new Vector3(scaley2, base.transform.localScale.y, base.transform.localScale.z);
		float newx = base.transform.localPosition.x * 480f / 800f * screenWidth / screenHeight;
		base.transform.localPosition = new Vector3(newx, base.transform.localPosition.y, base.transform.localPosition.z);
	}
	
	/// <summary>
	/// Same x-position scaling as Start, for objects that do not carry this component.
	/// </summary>
	public static void MultiScaleX(GameObject obj)
	{
		float newx = obj.transform.localPosition.x * 480f / 800f * (float)Screen.width / (float)Screen.height;
		obj.transform.localPosition = new Vector3(newx, obj.transform.localPosition.y, obj.transform.localPosition.z);
	}
}
