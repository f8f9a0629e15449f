using UnityEngine;

/// <summary>
/// Project : Prototype
/// FileName : ExitGame.cs
/// Date : 7/7/2014
/// Notes : Exits game, Just a close button yo.
/// </summary>

public class ExitGame : MonoBehaviour {

	#region Unity3D Main Functions
	
		//On start
		void Start ()
		{

		}
	
		//Update
		void Update ()
		{
		}
	#endregion
	#region Custom Functions

		//Trigger to hit the button
		void OnClick()
		{
			// Application.Quit does nothing in the editor.
			Application.Quit();
		}

	#endregion
}
