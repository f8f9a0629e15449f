using UnityEngine;

public class DestroyIfNoPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Searches the scene by name every frame and removes this object once Player is gone.
		if(!GameObject.Find("Player"))
		{
			Destroy(gameObject);
		}
	}
}
