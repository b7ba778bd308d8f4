/*
 * Runs one bus level. Start shows the driving controls and a short level banner. Update aims the
 * guide arrow, walks passengers and reads taps on the pause, resume, main, next and restart
 * buttons. OnTriggerEnter handles the two stops: at the stop named BusStop the bus parks and
 * turns, the arrow switches to the second target, the boarding passengers walk in and BusStopEnd
 * appears. At BusStopEnd the bus parks again, gains 3 passengers and 30 cash, and the alighting
 * passengers walk out. Each stop raises the private busStop counter, and when it equals the length
 * of BusStop, Update hides the controls, forces the brakes and queues the task-complete dialog.
 */
using UnityEngine;
 
public class GamePlayScript : MonoBehaviour
{
	public GameObject[] BusStop;
	public GameObject BusStopEnd;
	public GameObject[] LevelLife;
	public GameObject BusTarget;
	public GameObject BusStopTarget;
	/// <summary>
	/// Raised only at BusStopEnd, 3 at a time; OnGUI shows it on two labels.
	/// </summary>
	public int countPassenger = 0;
	public int cash = 0;
	public Transform arrowss;
	public Transform parkingTarget;
	public Transform parkingTarget2;

	public GameObject levelSprite;
	public GameObject PauseDialog;
	public GameObject GameOverDialog;
	public GameObject TimesUpDialog;
	public GameObject TaskCompleteDialog;
	public GameObject LevelFailedDialog;
	public GameObject[] Passenger;
	public GameObject[] EndPassenger;
	
	public GameObject ScoreLabel;
	public GameObject GoalsLabel;
	
	public TextMesh showGoals;
	public TextMesh showScore;
	public TextMesh TCDialogCash;
	public TextMesh TCDialogPassengers;
	
	public GameObject brake;
	public GameObject gare;
	public GameObject gas;
	public GameObject pauseButton;
	public int life = 0;
	public int TotalBusStops = 0;
	public int totalLevelLife = 0;
	/// <summary>
	/// Stops reached so far, raised by both triggers; the level ends when it equals TotalBusStops.
	/// </summary>
	private int busStop = 0;
	public Camera Camera;
	public bool CharBoostActive = false;
	public bool isAnimation = false;
    public bool isAnimationPEnd = false;
	
	private Ray ray;
	private RaycastHit hit;
	public int i = 0;
	private int levels;
	void Awake () {
		
		// Loads the interstitial that the task-complete dialog and Restart show later.
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
		MoPubAds.hideBanner();
	}

	// Use this for initialization
	void Start ()
	{
		levels = Application.loadedLevel;
		pauseButton.SetActive(true);
        CharBoostActive = true;
		ControlsShow();
		totalLevelLife = LevelLife.Length;
        Rotation.stopsteer = true;
		// Pause, time-up and task-complete set the time scale to 0, and that setting carries over
		// scene loads, so each level starts by restoring it.
		Time.timeScale = 1;
		// Every trigger that raises busStop counts here, so BusStop needs one entry per stop the
		// bus must reach.
		TotalBusStops = BusStop.Length;
		levelSprite.SetActive(true);
		Invoke("hideLevelSprite",1.5f);
		// Needs at least three end passengers; they stay hidden until the bus reaches BusStopEnd.
		EndPassenger[0].SetActive(false);
		EndPassenger[1].SetActive(false);
		EndPassenger[2].SetActive(false);
	}
	
	void hideLevelSprite(){
				levelSprite.SetActive(false);
				}
	
	
	void ControlsHide(){
		brake.SetActive(false);
		gare.SetActive(false);
		gas.SetActive(false);
		ScoreLabel.SetActive(false);
		GoalsLabel.SetActive(false);		
		pauseButton.SetActive(false);
		// If this object has no TimeController, GetComponent returns null and the exception is
		// swallowed, so levels without a timer still work.
		try{
        GetComponent<TimeController>().ControlsHide();
		}catch{}
	}
	
	void ControlsShow(){
		ScoreLabel.SetActive(true);
		GoalsLabel.SetActive(true);		
		brake.SetActive(true);
		gas.SetActive(true);
		gare.SetActive(true);		
		pauseButton.SetActive(true);
		try{
		GetComponent<TimeController>().ControlsShow();
		}catch{}
	}

	void showtaskCompleteDialog()
	{
		Rotation.stopsteer = false;
		TaskCompleteDialog.SetActive(true);
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		pauseButton.SetActive(false);
		// Freezing time also stops the pending Invoke calls and the passenger walks, which use
		// scaled time.
		Time.timeScale = 0;
	}

	// Update is called once per frame
	void Update ()
	{
		arrowss.LookAt(parkingTarget);
		// Once every stop is reached, this runs every frame: controls stay hidden, the car is held
		// on the brakes and the dialog follows 4.5 s of game time later.
		if(busStop==TotalBusStops){
            ControlsHide();
            CarController.apply_brakes = true;
	        CarController.apply_gas = false;
			
			if(!CarController.apply_gas && CarController.apply_brakes)
			{
				Invoke("showtaskCompleteDialog",4.5f);
			
			}
			if(CharBoostActive){
		    if(Application.platform == RuntimePlatform.Android){
		     }
			CharBoostActive = false;
			}
		}
			

		// Passengers walk 0.1 units per second toward the bus.
		if(isAnimation)
		{
			for(int i=0; i<Passenger.Length; i++)
			{
				Passenger[i].transform.position = Vector3.MoveTowards(Passenger[i].transform.position, BusTarget.transform.position, 0.1f*Time.deltaTime);
			}
		}
		
		if(isAnimationPEnd)
		{
			for(int i=0; i<EndPassenger.Length; i++)
			{
				EndPassenger[i].transform.position = Vector3.MoveTowards(EndPassenger[i].transform.position, BusStopTarget.transform.position, 0.1f*Time.deltaTime);
			}	
		}
		
		
		// GetMouseButton is true on every frame the button is held, and the name of the collider
		// hit selects the action.
		if(Input.GetMouseButton(0))
		{
			ray = Camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.collider.name == "PauseButton")
				{
					PauseDialog.SetActive(true);
                    MoPubAds.showBanner();
					// Stops scaled time, so the walks, the timer and the pending Invokes all halt.
					Time.timeScale = 0;
					ControlsHide();
                       
					Rotation.stopsteer = false;

					Debug.Log("Pause Button");
				}
				
				if(hit.collider.name == "Resume")
				{
					PauseDialog.SetActive(false);
					pauseButton.SetActive(true);
					MoPubAds.hideBanner();
					Time.timeScale = 1;
					// Clears the flag that TimeController's own pause button sets, so its
					// countdown runs again.
					TimeController.isGamePaused = false;
					ControlsShow();
                   
					Rotation.stopsteer = true;
					Debug.Log("Resume Button");
				}
				
				if(hit.collider.name == "Main")
				{
					Application.LoadLevel(0);
					Debug.Log("Main Button");
				}

				// Opens the next level (Level N sits at build index N + 2), unless a replay finds it
				// open already. After Level20 this is 21, which LevelSelection caps back to 20.
				if(hit.collider.name == "Next")
            	{
					Application.LoadLevel(Application.loadedLevel + 1);
					if(PlayerPrefs.GetInt("LevelOpen") < Application.loadedLevel - 1)
						PlayerPrefs.SetInt("LevelOpen",Application.loadedLevel - 1);
            		Debug.Log("Next Button");
            	}
				
				// Reloads the current build index, so counters and passengers start over.
				if(hit.collider.name == "Restart")
				{
					Debug.Log("Restart Button");
					MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
					Application.LoadLevel(Application.loadedLevel);
				}								
            }			
		}
	}
	
	void DisableReset(){
		
	}
	
	void OnGUI()
	{
		showScore.text = cash.ToString();
		showGoals.text = countPassenger.ToString();
		TCDialogCash.text = cash.ToString();
		TCDialogPassengers.text = countPassenger.ToString();
	}
	
	/// <summary>
	/// Runs 5 s after either stop. It gives the bus back to physics and hides the first three
	/// boarding passengers and the first stop.
	/// </summary>
	void hidePassenger()
	{
		rigidbody.isKinematic = false;
		Passenger[0].SetActive(false);
		Passenger[1].SetActive(false);
		Passenger[2].SetActive(false);
		BusStop[0].SetActive(false);
	}
	
	void OnTriggerEnter(Collider collision)
	{
		
			if(collision.gameObject.name == "BusStop")
			{
				// The arrow now points at the second stop.
				parkingTarget = parkingTarget2;
				Invoke("hidePassenger",5f);
				// Snaps the bus onto the stop's X and Z while keeping its height.
				transform.position = new Vector3(collision.transform.position.x,
			                                 transform.position.y,
			                                 collision.transform.position.z);

				// Turns the bus 90 degrees from its heading.
				transform.rotation = Quaternion.Euler(new Vector3(0f,transform.eulerAngles.y+90,0f));
				// Kinematic holds the bus in place until hidePassenger releases it.
				rigidbody.isKinematic = true;
				busStop++;
				for(int i=0; i<Passenger.Length; i++)
				{
				Passenger[i].animation.Play("Take 001");
				}
				
				isAnimation = true;
				BusStopEnd.SetActive(true);
				Debug.Log("collision**");
				
			}
		if(collision.gameObject.name == "BusStopEnd")
			{
				
				Invoke("hidePassenger",5f);
				transform.position = new Vector3(collision.transform.position.x,
			                                 transform.position.y,
			                                 collision.transform.position.z);
				rigidbody.isKinematic = true;
				busStop++;
				countPassenger = countPassenger+3;
				cash = cash+30;
				// Stores this level's running cash and replaces any earlier TotalCash, so one
				// drop-off saves 30.
				PlayerPrefs.SetInt("TotalCash",cash);
				EndPassenger[0].SetActive(true);
				EndPassenger[1].SetActive(true);
				EndPassenger[2].SetActive(true);
				for(int i=0; i<EndPassenger.Length; i++)
				{
				EndPassenger[i].animation.Play("Take 001");
				}
				isAnimationPEnd = true;
				Debug.Log("collision**");
				
			}
	}
}
