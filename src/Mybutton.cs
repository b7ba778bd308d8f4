/*
 * Provides static click tests. Start stores this instance in the static mybutton. Basichit casts a
 * ray from the pointer through the main camera or a given camera and reports whether the closest
 * collider hit belongs to the button.
 */
using UnityEngine;

public class Mybutton : MonoBehaviour {
	
	
	private RaycastHit hit;
	private Ray ray;
	public static Mybutton mybutton;
	
	// Use this for initialization
	void Start () {
	
		mybutton=this;
	}

	/// <summary>
	/// Until some Mybutton's Start has run, mybutton is null and this call throws.
	/// </summary>
	public static bool HitChecker(GameObject button)
	{
		return mybutton.Basichit(button);
	}
	

	public static bool HitChecker(GameObject button, Camera hcamera)
	{
		return mybutton.Basichit(button,hcamera);

	}

	public bool Basichit(GameObject button)
	{
		
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray,out hit))
		{
			// Only the closest hit counts, so any collider in front of the button hides it.
			if(hit.collider.gameObject==button)
			{return true;}
			else
				return false;			
		}else
			return false;
		
		
	}
	
	public bool Basichit(GameObject button, Camera camera)
	{
		
		ray = camera.ScreenPointToRay(Input.mousePosition);
		
		if (Physics.Raycast(ray,out hit))
		{
			if(hit.collider.gameObject==button)
			{return true;}
			else
				return false;			
		}else
			return false;

    }
}
