/*
 * Toggles pause with the P key and applies the state each frame through the time scale and the dim
 * screen and pause menu.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	public static bool PauseEnabled = true;
	private bool GamePause;
	
	public GameObject DimmingScreen;
	public GameObject PausedMenu;

	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown("p")){
			if (PauseEnabled){
				if (GamePause){
			GamePause = false;
		}
			else{
			GamePause = true;
		}
	}
		}
		if (GamePause){
			Time.timeScale = 0;
			DimmingScreen.SetActive(true);
			PausedMenu.SetActive(true);
			}
		else{
			Time.timeScale = 1;
			DimmingScreen.SetActive(false);
			PausedMenu.SetActive(false);
		}
		
	}
	
	/// <summary>
	/// This only clears the flag; the next Update restores time and hides the menu.
	/// </summary>
	public void Unpause(){
		GamePause = false;
	}
	
}
