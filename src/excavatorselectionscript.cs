/*
 * Runs a two-vehicle selection screen. exnumber, 1 or 2, picks which model shows and is saved
 * every frame as "choice" minus one, so 0 or 1. The static x records the last arrow tapped, 1 for
 * left and 2 for right, and selectbus reads it in a later scene. Taps on objects named left,
 * right, back and select change the choice or load the next or previous build index.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
    public static int x=2;
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	
	public GameObject yelowbusbar;
	public GameObject whitebusbar;
	public GameObject back;

	void Awake () {

		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
	}
	
	void Start () {
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		exnumber = 1;
        // Reset on every visit, so with no tap selectbus shows the green bus.
        x = 2;
	}
	
	void Update ()
	{
		PlayerPrefs.SetInt("choice",exnumber-1);
        Debug.Log("update");
		if(exnumber==1)
		{
			buy.SetActive(false);
			yellow.SetActive(true);
			red.SetActive(false);
		}
		else if (exnumber==2)
		{
			yellow.SetActive(false);
			red.SetActive(true);
			
			// The buy button appears only while redtruckstatus reads 0, which is also what an
			// unset key returns.
			if(PlayerPrefs.GetInt("redtruckstatus")==0)
			{ buy.SetActive(true);}

		}

		ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast(ray, out hit ))
		{
			if (Input.GetMouseButtonDown(0))
			{
				Debug.Log(hit.collider.name);


				if(hit.collider.name == "left")
				{
					Debug.Log("left click");
					if(exnumber<2)
					{
						exnumber++;
					}
					x = 1;
					Debug.Log("x= 1" + x);
				}


				if(hit.collider.name == "right")
				{
					if(exnumber>1)
					{
					Debug.Log("left click");
					exnumber--;
					}
					x = 2;
					Debug.Log("x= 2" + x);
				}
				
				if(hit.collider.name == "back")
				{
					Application.LoadLevel(Application.loadedLevel-1);
				}

				if(hit.collider.name == "select")
				{
					Application.LoadLevel(Application.loadedLevel+1);
				}

                if (hit.collider.name == "buy")
                {
                }


			}
		}
	}



}
