/*
 * SaveWeapons has every assigned weapon slot, then every utility slot, write its current choice to
 * PlayerPrefs, and empty arrays save nothing.
 */
using UnityEngine;

public class MissionWeaponHandler : MonoBehaviour 
{
	public MissionWeaponSetup[] weapons = new MissionWeaponSetup[0];
    public MissionUtilitySetup[] utilities = new MissionUtilitySetup[0];

    public void SaveWeapons()
	{
        foreach (MissionWeaponSetup weapon in weapons)
		{
			weapon.SaveWeapon();
			print("SaveWeapon: RUNNING THROUGH LOOP");
		}
		
        foreach (MissionUtilitySetup utility in utilities)
        {
            utility.SaveUtility();
			print("SaveUtility: RUNNING THROUGH LOOP");
        }
	}
}
