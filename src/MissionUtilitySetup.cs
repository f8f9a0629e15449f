/*
 * Each frame this records the name of this slot's first child. SaveUtility turns that name into a
 * utility code stored in PlayerPrefs under the slot's name.
 */
using UnityEngine;

public class MissionUtilitySetup : MonoBehaviour 
{
	public static Transform Name;
	private string childUtilityName = string.Empty;

	private void Start()
	{
		
	}	
	
	private void Update()
	{
		childUtilityName = string.Empty;
		if (transform.childCount > 0) 
		{
			childUtilityName = transform.GetChild(0).name;
		}
	}

    public void SaveUtility()
	{
		print("Function Start");
		int UtilitySwitch = -1;
		
		// The first matching keyword wins, and no child or no match saves -1.
		if(childUtilityName.Contains("Boost"))
		{
			UtilitySwitch = 1;
		}
		else if(childUtilityName.Contains("EMP"))
		{
			UtilitySwitch = 2;
		}
		else if(childUtilityName.Contains("Repair"))
		{
			UtilitySwitch = 3;
		}
		else if(childUtilityName.Contains("Shield"))
		{
			UtilitySwitch = 4;
		}
		
		PlayerPrefs.SetInt(transform.name, UtilitySwitch);
		print("Utility Saved");
	}
}
