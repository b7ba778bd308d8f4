/*
 * Unlocks level buttons up to the OpenLevels preference. A click loads the scene named after the
 * object hit, or the previous build index for the back button.
 */
using UnityEngine;

public class LevelSelectionScript : MonoBehaviour {

    [Range(0,10)]
	private int openLevels =0;
	public GameObject backButton;
	public GameObject loading;
	public GameObject[] Levels;
	private RaycastHit hit;
	private Ray ray;
	// Use this for initialization
	void Start () 
	{
		openLevels = PlayerPrefs.GetInt("OpenLevels");
		for(int i=0; i<Levels.Length; i++)
		{
			// Uses <=, so a stored 0 opens one button and a stored 3 opens four.
			if(i<=openLevels)
			{
				Levels[i].GetComponent<BoxCollider>().enabled = true;
				Levels[i].GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.gameObject != backButton)
				{
					loading.SetActive(true);
					Application.LoadLevel(hit.collider.name);
				}
				else
				{
					Application.LoadLevel(Application.loadedLevel-1);
				}
			}
		}
	}
}
