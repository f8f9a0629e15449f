/*
 * Keeps at most one of three weapon groups active, chosen by the value of a popup list. Start
 * shows the railgun group and registers ShowSelectedWeapons on the list's change event, and each
 * change re-evaluates the selection.
 */
using UnityEngine;

public class WeaponSwitch : MonoBehaviour {

	public GameObject RailgunWeapons;
	public GameObject LaserWeapons;
	public GameObject MissileWeapons;

	public UIPopupList popupList;

	private string Option = "Railgun";

	// Use this for initialization
	void Start () {
		EventDelegate.Add(popupList.onChange, new EventDelegate.Callback(ShowSelectedWeapons));

		RailgunWeapons.SetActive (true);
		LaserWeapons.SetActive (false);
		MissileWeapons.SetActive (false);
	}
	
	void Update () {
	
	}

	void ShowSelectedWeapons()
	{
		Option = UIPopupList.current.value;

		// The match is exact and case-sensitive, and any value other than the three labels hides
		// every group.
		if (Option == "Rail Gun") 
		{
			RailgunWeapons.SetActive (true);
			LaserWeapons.SetActive (false);
			MissileWeapons.SetActive (false);

		}
		else if (Option == "Laser Cannon")
		{
			RailgunWeapons.SetActive (false);
			LaserWeapons.SetActive (true);
			MissileWeapons.SetActive (false);
		}
		else if (Option == "Missile Launcher")
		{
			RailgunWeapons.SetActive (false);
			LaserWeapons.SetActive (false);
			MissileWeapons.SetActive (true);
		}
		else
		{
			RailgunWeapons.SetActive (false);
			LaserWeapons.SetActive (false);
			MissileWeapons.SetActive (false);
        }

	}

}
