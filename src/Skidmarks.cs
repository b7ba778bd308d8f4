/*
 * Each frame, reads the wheel collider's ground-contact slip to switch skid marks, smoke and a
 * looping brake sound on during a sideways slide and off again.
 */
using UnityEngine;

public class Skidmarks : MonoBehaviour {
	public WheelCollider wheelcollider;
	public GameObject skidobjects;
	public GameObject SkidSmokes;
	RaycastHit hit;
	Vector3 colliderCenter;
	WheelHit whit;
	AudioSource source;
	public AudioClip brake;
	/// <summary>
	/// Set when the effects turn off, so the sound starts once per skid rather than every frame.
	/// </summary>
	bool tostop;
	
	void Start () {
		source=gameObject.AddComponent<AudioSource>();
		source.clip=brake;
		source.loop=true;
		source.rolloffMode=AudioRolloffMode.Logarithmic;
	}
	
	
	void Update () {
		wheelcollider.GetGroundHit(out whit);
		
		if(Mathf.Abs(whit.sidewaysSlip)>0.8){
			skidobjects.SetActive(true);
			SkidSmokes.SetActive(true);
			if(tostop){
				audio.Play();
				tostop=false;
			}
			
		}
		else{
			// The effects stay on while forward slip exceeds 0.85, even after sideways slip has
			// dropped.
			if(Mathf.Abs(whit.forwardSlip)<=0.85)
			{
				skidobjects.SetActive(false);
				SkidSmokes.SetActive(false);
				tostop=true;
				source.audio.Stop();
			}
		}
	}
}
