using UnityEngine;

public class MessengerToHud : MonoBehaviour {
	
	public GameObject gUIRoot;
	
	// Use this for initialization
	void Start () {
		try{
			gUIRoot = GameObject.Find("UI Root");
		}
		catch
		{
			print("there is no UI Root on the scene");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gUIRoot != null && Input.GetKeyDown(KeyCode.A))
		{
			// Each child with a ChangeScale method shrinks its width by 50 per A press.
			gUIRoot.BroadcastMessage ("ChangeScale", -50);
		}
			
	}
}
