/*
 * Tracks the lock-on target of the weapon that shares this object's parent. Each Update reads the
 * target's Health from the AI or shield script that its object name selects. It also measures the
 * target's distance from the Player-tagged object, keeping both in private fields.
 */
using UnityEngine;

public class TargetGUI : MonoBehaviour {

	private NewWeaponFire weaponFireComponent;
	private NewWeaponRange weaponRangeComponent;
	private string Name;
	private double Health;
	private double Distance;
	private battleship_AI ScriptBattleship;
	private corvette_AI ScriptCorvette;
	private fighter_AI ScriptFighter;
	private asteroid_AI ScriptAsteroid;
	private superAsteroid_AI ScriptSuperAsteroid;
	private ShieldGenerator ScriptShieldGenerator;
	private dreadnaught_AI ScriptDreadnaught;
	private string CheckHealthName;
	// Use this for initialization
	void Start () 
	{
		// Searches the parent and its descendants, so the weapon scripts can sit on a sibling
		// object.
		weaponFireComponent = transform.parent.GetComponentInChildren<NewWeaponFire>();
		weaponRangeComponent = transform.parent.GetComponentInChildren<NewWeaponRange>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(weaponFireComponent.LockOn != null)
		{
			// Names must match exactly; a target with any other name leaves Health at the previous
			// target's value.
			Name = weaponFireComponent.LockOn.name;
			GameObject TargetObject = weaponFireComponent.LockOn.gameObject;
			if(Name == "Battleship")
			{
				// The component is looked up again every frame, so switching to another Battleship
				// is picked up at once.
				ScriptBattleship = TargetObject.GetComponent<battleship_AI>();
				Health = ScriptBattleship.Health;
			}
			if(Name == "Corvette")
			{
				ScriptCorvette = TargetObject.GetComponent<corvette_AI>();
				Health = ScriptCorvette.Health;
			}
			if(Name == "Fighter")
			{
				ScriptFighter = TargetObject.GetComponent<fighter_AI>();
				Health = ScriptFighter.Health;
			}
			if(Name == "Asteroid")
			{
				ScriptAsteroid = TargetObject.GetComponent<asteroid_AI>();
				Health = ScriptAsteroid.Health;
			}			
			if(Name == "SuperAsteroid")
			{
				ScriptSuperAsteroid = TargetObject.GetComponent<superAsteroid_AI>();
				Health = ScriptSuperAsteroid.Health;
			}
			if(Name == "Dreadnaught")
			{
				ScriptDreadnaught = TargetObject.GetComponent<dreadnaught_AI>();
				Health = ScriptDreadnaught.Health;
			}
			if(Name == "ShieldGenerator")
			{
				ScriptShieldGenerator = TargetObject.GetComponent<ShieldGenerator>();
				Health = ScriptShieldGenerator.Health;
			}
			// Measured from the Player-tagged object, not from this one.
			Distance = Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position ,  weaponFireComponent.LockOn.transform.position);
		}
	}
	void OnGUI()
	{

		
		if(weaponFireComponent.LockOn != null && weaponFireComponent.LockOn.name != "Player Visible Parts")
		{
		}
	}
}
