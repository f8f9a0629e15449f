/*
 * Shows one of three child borders on a weapon's HUD panel to reflect that weapon's targeting
 * state: blue for a locked primary target, green for only a secondary target, red otherwise. Start
 * finds the matching weapon base from the parent's name, and Update reads its range and fire
 * components every frame.
 */
using UnityEngine;

public class WeaponHUDBorderControl : MonoBehaviour
{
	
	GameObject GreenBorder;
	GameObject RedBorder;
	GameObject BlueBorder;
	
	public string WeaponLocation;
	public NewWeaponRange WeaponRangeScript;
	public NewWeaponFire WeaponFireScript;
	
	// Use this for initialization
	void Start ()
	{
		WeaponLocation = transform.parent.name;
		GreenBorder = transform.FindChild("Green").gameObject;
		RedBorder = transform.FindChild("Red").gameObject;
		BlueBorder = transform.FindChild("Blue").gameObject;
		
		string Direction = string.Empty;
		
		// If the name holds neither marker, Direction stays empty.
		if (WeaponLocation.Contains("P_")) {Direction = "L";} //Get the side of the weapon base for the appropriate weapon range scripts
		if (WeaponLocation.Contains("Stb_")) {Direction = "R";}
		
		string StorageNumber = string.Empty;
		
		// Later checks win, so a name containing both "1" and "5" gives "5".
		if (WeaponLocation.Contains("1")) {StorageNumber = "1";}
		if (WeaponLocation.Contains("2")) {StorageNumber = "2";}
		if (WeaponLocation.Contains("3")) {StorageNumber = "3";}
		if (WeaponLocation.Contains("4")) {StorageNumber = "4";}
		if (WeaponLocation.Contains("5")) {StorageNumber = "5";}
		
		// For example, a parent name containing "Stb_" and "2" looks up "Weapon Base R2".
		WeaponRangeScript = GameObject.Find("Weapon Base " + Direction + StorageNumber).GetComponent<NewWeaponRange>();
		WeaponFireScript = WeaponRangeScript.gameObject.GetComponentInChildren<NewWeaponFire>();
		
		
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Exactly one border is active each frame. The blue case also needs a current lock.
		if (WeaponRangeScript.PrimaryTarget && WeaponFireScript.LockOn != null)
		{
			RedBorder.SetActive(false);
			GreenBorder.SetActive(false);
			BlueBorder.SetActive(true);
		}
		else if (WeaponRangeScript.SecondaryTarget && WeaponRangeScript.PrimaryTarget == false)
		{
			RedBorder.SetActive(false);
			GreenBorder.SetActive(true);
			BlueBorder.SetActive(false);
		}
		else
		{
			RedBorder.SetActive(true);
			GreenBorder.SetActive(false);
			BlueBorder.SetActive(false);
		}
		
	}
}
