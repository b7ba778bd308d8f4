/*
 * Runs the main menu. Awake prepares the bottom banner and two interstitials. Start shows the
 * banner, plus the game-end interstitial after a return from play. Update handles Escape and tests
 * taps through Mybutton.HitChecker.
 */
using UnityEngine;
 
public class MainMenu : MonoBehaviour
{
	public GameObject btnPlay;
	public GameObject btnFeedback;
	public GameObject btnMore;
	public GameObject btnExit;
	public GameObject btnYes;
	public GameObject btnNo;
	public GameObject exitDialog;

	/// <summary>
	/// Static, so it keeps its value across scene loads. Play sets it, so coming back to this menu
	/// shows the interstitial.
	/// </summary>
	public static bool isBack = false;	
				
	void Awake()
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId,MoPubAdPosition.Bottom);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnExit);
	}
	
	void Start ()
	{
	 MoPubAds.showBanner();
		 if(isBack)
		 {
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		 }
	}
	
		
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			// Reloads the exit interstitial only when the dialog is closed, so further Escape
			// presses leave it alone.
			if(!exitDialog.activeSelf){
				MoPubAds.loadAd(MoPubAds._interstitialOnExit);
			}
			exitDialog.SetActive(true);
		}
		// HitChecker needs a Mybutton whose Start has already run in this scene.
		if(Input.GetMouseButtonDown(0))
		{
			if(Mybutton.HitChecker(btnPlay))
			{
				Debug.Log("Play");
				isBack = true;
                Application.LoadLevel(Application.loadedLevel+1);
	        }
			
			if(Mybutton.HitChecker(btnFeedback))
			{
				Debug.Log("Feedback");
				AGameUtils.SendFeedbackMail();
			}
			
			if(Mybutton.HitChecker(btnMore))
			{
				AGameUtils.moreAppsLink();
				Debug.Log("More");
			}
			
			if(Mybutton.HitChecker(btnExit))
			{
				MoPubAds.showAd(MoPubAds._interstitialOnExit);
				exitDialog.SetActive(true);
				
			}
			if(Mybutton.HitChecker(btnYes))
			{
				Application.Quit();
				Debug.Log("Exiit*******Exit");
			}
			if(Mybutton.HitChecker(btnNo))
			{
				exitDialog.SetActive(false);
			}

		}
	}
}
