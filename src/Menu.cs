/*
 * Menu button handlers drive the main-menu camera by setting its Area and calling ButtonHigh or
 * ButtonLow, or they load another scene. Start finds the camera controller and weapon description
 * by object name. A PlayerPrefs flag carries a mission-select request across a reload of the
 * MainMenu scene. The mission buttons record a level number, which the start button saves to
 * PlayerPrefs before loading the LoadLevel scene.
 */
using UnityEngine;

public class Menu : MonoBehaviour 
{
	public MainMenuCameraControl CameraControl;
	public WeaponDescription WeaponDescriptionScript;

	private void Start()
	{
		if(GameObject.Find("Boost"))
		{
			WeaponDescriptionScript = GameObject.Find("Boost").GetComponent<WeaponDescription>();
		}
		if(GameObject.Find("Camera"))
		{
			CameraControl = GameObject.Find("Camera").GetComponent<MainMenuCameraControl>();
		}
		
		// OnMissionSelectionClick sets this to 1 from another scene. Clearing it here means only
		// the first load after that click opens area 4.
		if(PlayerPrefs.GetInt("GoToMissionSelect") == 1)
		{
			PlayerPrefs.SetInt("GoToMissionSelect", 0);
			CameraControl.Area = 4;
		}
	}

	private void OnMissionSelectionClick()
	{
		if(Application.loadedLevelName != "MainMenu")
		{
			PlayerPrefs.SetInt("GoToMissionSelect", 1);
			Application.LoadLevel("MainMenu");
		}
		else
		{
			CameraControl.Area = 4;
			CameraControl.ButtonHigh();
		}
	}

	private void OnOptionsClick()
	{
		CameraControl.Area = 2;
		CameraControl.ButtonHigh();
	}

	private void OnCreditsClick()
	{
		CameraControl.Area = 3;
		CameraControl.ButtonHigh();
	}

	private void OnControlsClick()
	{
		CameraControl.Area = 6;
		CameraControl.ButtonHigh();
	}
	
	private void OnExitGameClick()
	{
		CameraControl.ButtonLow();
	}

	private void OnMainMenuClick()
	{
		if(Application.loadedLevelName != "MainMenu")
		{
			Application.LoadLevel("MainMenu");
		}
		else
		{
			
			CameraControl.Area = 1;
			CameraControl.ButtonLow();
		}
	}

	/// <summary>
	/// Mission buttons 1 to 4 differ only in the Level number they store on the camera controller.
	/// </summary>
	private void OnMission01Click()
	{
		CameraControl.Area = 5;
		CameraControl.Level = 1;
		CameraControl.ButtonHigh();
		
		if(WeaponDescriptionScript)
		{
			WeaponDescriptionScript.SetName();
		}
	}

	private void OnMission02Click()
	{
		CameraControl.Area = 5;
		CameraControl.Level = 2;
		CameraControl.ButtonHigh();
		
		if(WeaponDescriptionScript)
		{
			WeaponDescriptionScript.SetName();
		}
	}
	private void OnMission03Click()
	{
		CameraControl.Area = 5;
		CameraControl.Level = 3;
		CameraControl.ButtonHigh();
		
		if(WeaponDescriptionScript)
		{
			WeaponDescriptionScript.SetName();
		}
	}
	private void OnMission04Click()
	{
		CameraControl.Area = 5;
		CameraControl.Level = 4;
		CameraControl.ButtonHigh();
		
		if(WeaponDescriptionScript)
		{
			WeaponDescriptionScript.SetName();
		}
	}

	private void OnStartMission01Click()
	{
		PlayerPrefs.SetInt("Level", CameraControl.Level);
		Application.LoadLevel("LoadLevel");
		CameraControl.ButtonHigh();
	}
}
