/*
 * Stretches this object horizontally for the screen's aspect ratio at Start. It multiplies x scale
 * and x local position by 0.6 × width / height, for example 1.0 at 800x480 and about 1.07 at
 * 1280x720.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {

	public bool MultiresPosition = true;
	public bool MultiresScale = true;
	// Use this for initialization
	void Start () 
	{

		float screenWidth = Screen.width;
		float screenHeight = Screen.height;

		float scalex = transform.localScale.x;

		float newscalex = scalex * 480f / 800f * screenWidth / screenHeight;


		if(MultiresScale)
		{
			
			transform.localScale = new Vector3(newscalex,transform.localScale.y,transform.localScale.z);
		}

		if(MultiresPosition)
		{
			
			float newx = transform.localPosition.x *480f / 800f*screenWidth / screenHeight;
			
			transform.localPosition = new Vector3(newx,transform.localPosition.y,transform.localPosition.z);
		}


	}
		
}
