/*
 * Scales three bar objects along x from the shared hull, shield and energy values, treating 100 as
 * full: a hull of 50 gives a scale of 0.5.
 */
using UnityEngine;

public class playerHud : MonoBehaviour {
	
	public GameObject PlayerHealth;
	public GameObject PlayerShield;
	public GameObject PlayerEnergy;
	public GameObject PlayerEnergyControl;
	private float Shield;
	private float Health;
	
	/// <summary>
	/// Static, so other code can change it without a reference to this component.
	/// </summary>
	public static float EnergyControl = 100;
	
	public KeyCode moveCam = KeyCode.Mouse1;
	
	// Update is called once per frame
	void Update () {
		
		Shield = playerHullShieldEnergy.ShieldHealth;
		Health = playerHullShieldEnergy.HullHealth;
		
		PlayerHealth.transform.localScale = new Vector3(Health/100, 1, 1);
		PlayerShield.transform.localScale = new Vector3(Shield/100, 1, 1);
	
		PlayerEnergyControl.transform.localScale = new Vector3(EnergyControl/100, 1, 1);
	
	}
}
