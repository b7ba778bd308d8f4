/*
 * Counts down a time limit for each level and ends the level when it runs out. Start picks the
 * limit by build index and resets the static flags. Update freezes time when the pause button is
 * clicked, subtracts frame time while not paused, and on the first frame below zero shows the
 * time-up dialog, hides the controls and stops time. GamePlayScript's Resume clears isGamePaused.
 */
using UnityEngine;
using System.Collections;

public class TimeController : MonoBehaviour {
	
	public TextMesh timeTM;

	public float timeToCompleteLevel;

	public static bool isTimeOver;
	public GameObject TimesUpDialog;
	public static bool isGamePaused;
	
	public GameObject buttonPaused;
	
	public GameObject brake;
	public GameObject gare;
	public GameObject gas;
	public GameObject pauseButton;
	public GameObject ScoreLabel;
	public GameObject GoalsLabel;
	public TextMesh showGoals;
	public TextMesh showScore;
	
	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
	private bool checkIt;
	
	/// <summary>
	/// Limits in seconds, indexed by build index, so every scene that carries this component needs
	/// an entry.
	/// </summary>
	private int[] timeToCompleteLevels = {50,0,0,100,80,100,110,130,150,180,200,220,240,260,280,300,320,340,360,380,400,420,450};
	
	void Awake () {
		
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		
	}
	
	// Use this for initialization
	void Start () {

		timeToCompleteLevel = timeToCompleteLevels[Application.loadedLevel];
		
		checkIt = false;
		isTimeOver = false;
		isGamePaused = false;
	}
	public void ControlsHide(){
		brake.SetActive(false);
		gare.SetActive(false);
		gas.SetActive(false);
		timeTM.gameObject.transform.parent.gameObject.SetActive(false);		
		pauseButton.SetActive(false);
		
	}
	
	public void ControlsShow(){
		brake.SetActive(true);
		gas.SetActive(true);
		gare.SetActive(true);		
		pauseButton.SetActive(true);
		timeTM.gameObject.transform.parent.gameObject.SetActive(true);		
	}
	
	// Update is called once per frame
	void Update () 
	{
		ray = cam.ScreenPointToRay(Input.mousePosition);
		
		if(Input.GetMouseButtonDown(0))
		{
		if(Physics.Raycast(ray,out hit))
		{
		if(hit.collider.gameObject == buttonPaused)
		{
					MoPubAds.showBanner();
					isGamePaused = true;
					Time.timeScale = 0;
		}
		}
		}
        // Stops subtracting once the value goes negative, so the count stays just below zero.
        if(timeToCompleteLevel >=0 && !isGamePaused)
          {
		     timeToCompleteLevel -= Time.deltaTime;
		   }
		// isTimeOver makes this block run only once per level.
		if(timeToCompleteLevel < 0 && !isTimeOver){
            Debug.Log("cc");
            Rotation.stopsteer = false;
			TimesUpDialog.SetActive(true);
			if(Application.platform == RuntimePlatform.Android){
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}
			ControlsHide();
            isTimeOver = true;
			Time.timeScale = 0;
		}
		// Shows whole seconds left over the full limit. The cast truncates toward zero, so 99.7
		// shows 99 and -0.3 shows 0.
		timeTM.text = ((int)timeToCompleteLevel).ToString() + "/" + timeToCompleteLevels[Application.loadedLevel].ToString();
	}
	
	private IEnumerator Delay(float t)
	{
		yield return new WaitForSeconds(t);
	}
}
