/*
 * Loads the build index stored under levelno when levelload is called.
 */
using UnityEngine;

public class loadingevent : MonoBehaviour {



	public void levelload()
	{

		Application.LoadLevel(PlayerPrefs.GetInt ("levelno"));
	}
	
}
