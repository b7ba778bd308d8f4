using UnityEngine;

public class LevelSelection : MonoBehaviour {

	public bool check;
	public GameObject backBtn;
	public GameObject loading;
	RaycastHit hit;
	public GameObject[] levels;
	[Range(0, 20)]
	public int levelOpen;
	public AudioClip bsound;
	

	/// <summary>
	/// Normalises "LevelOpen": unset or 0 becomes 1 and anything above 20 becomes 20, so at least
	/// one level is open and no more than there are buttons.
	/// </summary>
	void Awake () {
		
		Debug.Log(PlayerPrefs.GetInt("LevelOpen"));
		if(PlayerPrefs.GetInt("LevelOpen")==0){
			PlayerPrefs.SetInt("LevelOpen",1);
		}
		if(PlayerPrefs.GetInt("LevelOpen")>20){
		PlayerPrefs.SetInt("LevelOpen",20);
		}
		levelOpen = PlayerPrefs.GetInt("LevelOpen");
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Unlocked buttons get a working collider and their sprite hidden. levels needs at least
		// levelOpen entries.
		for(int i=0; i<levelOpen; i++)
		{
			levels[i].GetComponent<BoxCollider>().enabled = true;
			levels[i].GetComponent<SpriteRenderer>().enabled = false;
		}

		check = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition),out hit);

		if(check && Input.GetMouseButtonDown(0))
		{
			audio.PlayOneShot(bsound);
			if(hit.collider != null)
			{
				if(hit.collider.gameObject != backBtn)
				{
					loading.SetActive(true);
				// The clicked collider's name has to be a scene name in the build.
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
