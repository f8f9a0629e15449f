using UnityEngine;

/// <summary>
/// Project : Prototype
/// FileName : HUDWeaponPic.cs
/// Date : 7/7/2014
/// Notes : sets the weapon type based on player prefs
/// </summary>



public class HUDWeaponPic : MonoBehaviour 
{
	#region VARIABLES
	//set to my type
	int WeaponType = 0;

	//named gameobjects that i use to prefab
	public GameObject Rail;
	public GameObject Missile;
	public GameObject Laser;
	#endregion
	#region Unity3D Main Functions


	// Use this for initialization
	void Start () 
	{
		//set based on playerprefs
		if(gameObject.name == "P_01")
		{
			// A missing key reads 0, which hides all three pictures.
			WeaponType = PlayerPrefs.GetInt("Lock_P_01");
		}
		if(gameObject.name == "P_02")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_02");
		}
		if(gameObject.name == "P_03")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_03");
		}
		if(gameObject.name == "P_04")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_04");
		}
		if(gameObject.name == "P_05")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_P_05");
		}
		if(gameObject.name == "Stb_01")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_01");
		}
		if(gameObject.name == "Stb_02")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_02");
		}
		if(gameObject.name == "Stb_03")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_03");
		}
		if(gameObject.name == "Stb_04")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_04");
		}
		if(gameObject.name == "Stb_05")
		{
			WeaponType = PlayerPrefs.GetInt("Lock_Stb_05");
		}
	}
	
	// Update is called once per frame
	void Update () {
		//sets picture based on number set
		if(WeaponType == 1)
		{
			// 1 is Rail, 2 is Missile, 3 is Laser; exactly one is shown, or none for any other
			// value.
			Rail.SetActive(true);
			Missile.SetActive(false);
			Laser.SetActive(false);
		}
		else
		if(WeaponType == 2)
		{
			Rail.SetActive(false);
			Missile.SetActive(true);
			Laser.SetActive(false);
		}
		else
		if(WeaponType == 3)
		{
			Rail.SetActive(false);
			Missile.SetActive(false);
			Laser.SetActive(true);
		}
		else
		{
			Rail.SetActive(false);
			Missile.SetActive(false);
			Laser.SetActive(false);
		}
	}
	#endregion



}
