using UnityEngine;

/*
	this script is an example of how to execute an action from the main menu
*/

public class MainMenu : MonoBehaviour {
	
	/// <summary>
	/// Loads the Combat 01 scene when the gameplay button sends this message.
	/// </summary>
	void OnGameplay_BtnClick () {
		Debug.Log("I was cliked!");
		Application.LoadLevel ("Combat 01");
		
	}
}
