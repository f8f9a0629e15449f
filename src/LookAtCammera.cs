using UnityEngine;

public class LookAtCammera : MonoBehaviour {

	public GameObject lookAt;
	// Use this for initialization
	void Start () {
		// Needs an object tagged MissionCam to exist at start.
		lookAt = GameObject.FindGameObjectWithTag("MissionCam");
	}
	
	// Update is called once per frame
	void Update () {
	

		transform.LookAt(lookAt.transform.position);

	}
}
