/*
 * Each frame this records the name of this slot's first child. SaveWeapon turns that name into a
 * weapon code stored in PlayerPrefs under the slot's name.
 */
using UnityEngine;

public class MissionWeaponSetup : MonoBehaviour 
{
	public static Transform Name;
	private string childWeaponName = string.Empty;

	private void Start()
	{
		
	}	
	
	private void Update()
	{
		childWeaponName = string.Empty;
		if (transform.childCount > 0) 
		{
			childWeaponName = transform.GetChild(0).name;
		}
	}

    public void SaveWeapon()
	{
		print("Function Start");
		int GunSwitch = -1;
		
		// The first keyword found wins, otherwise -1 is saved.
		if(childWeaponName.Contains("Rail"))
		{
			GunSwitch = 1;
		}
		else if(childWeaponName.Contains("Rocket"))
		{
			GunSwitch = 2;
		}
		else if(childWeaponName.Contains("Lazer"))
		{
			GunSwitch = 3;
		}
		
		PlayerPrefs.SetInt(transform.name, GunSwitch);
		print("Weapon Saved");
	}
}
