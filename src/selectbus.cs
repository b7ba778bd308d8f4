/*
 * At Start, shows the green bus when excavatorselectionscript.x is 2 or the blue one when it is 1,
 * and sends cat1 or cat2 upward from the GamePlay-tagged object. Any other value changes nothing.
 */
using UnityEngine;

public class selectbus : MonoBehaviour {
    public GameObject busGreen;
    public GameObject busBlue;
	
	void Start () 
	{
	        if (excavatorselectionscript.x == 2)
	        {
	            busGreen.SetActive(true);
	            busBlue.SetActive(false);
	            GameObject.FindWithTag("GamePlay").SendMessageUpwards("cat1");
	        }
	        else if (excavatorselectionscript.x == 1)
	        {
	            busGreen.SetActive(false);
	            busBlue.SetActive(true);
                GameObject.FindWithTag("GamePlay").SendMessageUpwards("cat2");
	        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
