using UnityEngine;

/// <summary>
/// Project : Prototype
/// FileName : HUDReloadControl.cs
/// Date : 7/7/2014
/// Notes : Controls HUD bar based on firing shots.
/// </summary>

public class HUDReloadControl : MonoBehaviour 
{
	#region VARIABLES
	//FireScript
	NewWeaponFire WeaponFireScript;

	UISlider ReloadBar;

	int Weapontype;
	float ReloadTime;


	bool FiringReset = false;
	#endregion
	#region Unity3D Main Functions




	void Start () 
	{
		ReloadBar = GetComponent<UISlider>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Connects scripts
			if(WeaponFireScript == null)
			{
				// Found lazily in Update, so it still works if the border control assigns the
				// script after this Start.
				WeaponFireScript = transform.parent.GetComponentInChildren<WeaponHUDBorderControl>().WeaponFireScript;
			}

		Weapontype = WeaponFireScript.WeaponType;
		ReloadTime = WeaponFireScript.rateOfFire;
		//Fires and resets
		if(WeaponFireScript.firing == true && FiringReset == true)
		{
			ReloadBar.value = 0;
			FiringReset = false;
		}
		//Cools off
		if(FiringReset == false)
		{
			// Fills in ReloadTime seconds: with rateOfFire 2 the bar gains 0.5 per second.
			ReloadBar.value += 1/ReloadTime*Time.deltaTime;
				if(ReloadBar.value >= 1)
				{
					ReloadBar.value = 1;
					FiringReset=true;
				}
		}
	}
	#endregion
}
