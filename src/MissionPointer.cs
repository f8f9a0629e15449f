using UnityEngine;

/// <summary>
/// Keeps this object at the player's position each frame.
/// </summary>
public class MissionPointer : MonoBehaviour {
	
	public bool ternOn;
	
	private GameObject stayAtCamOBJ; // stay at the camera
	
	public GameObject missionOBJ;
	
	
	// Use this for initialization
	void Start () {
		
		stayAtCamOBJ = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
	
		if(stayAtCamOBJ)
		{
			transform.position = stayAtCamOBJ.transform.position;
			// rotat is computed but never applied, so the pointer's rotation is never changed
			// here.
			Quaternion rotat = Quaternion.LookRotation(missionOBJ.transform.position - transform.position);
		}
		
	}
}
