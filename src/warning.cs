using UnityEngine;

public class warning : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Hides the whole object, so its children and scripts stop with it.
	/// </summary>
	public void deactivate()
	{

		transform.gameObject.SetActive(false);
	}
}
