/*
 * Holds the player's hull, shield and camera shake as static values that the HUD and camera read
 * and that the static Damage method changes from anywhere. Each frame Update handles death once
 * the hull reaches 0, switches the shield effect and the three fire effects by hull band, spawns a
 * burst effect when the hull enters a worse band, and regenerates the shield. Start must run first
 * to set both values to 100 and turn the fires off.
 */
using UnityEngine;

public class playerHullShieldEnergy : MonoBehaviour {
	
	public KeyCode moveCam = KeyCode.Mouse1;
	
	public static float HullHealth = 0;
	public static float ShieldHealth;
	
	public static float CameraShake;
	
	public bool dead;
	
	bool exploded;
	
	public static float timer;
	
	public ParticleSystem fire1;
	public ParticleSystem fire2;
	public ParticleSystem fire3;
	
	public GameObject burst1Prefab;
	public GameObject burst2Prefab;
	public GameObject burst3Prefab;
	
	
	bool birst1, birst2, birst3;
	
	public GameObject shipSplosion;
	
	public GameObject player;
	
	public ParticleSystem EnergyShield;
	
	// Use this for initialization
	void Start () {
	
		// Static values keep their last value across scene loads, so they are reset here for each
		// new ship.
		HullHealth = 100;
		ShieldHealth = 100;
		
		exploded = false;
		
		dead = false;
		
		ParticleSystem[] flame1 = fire1.GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem ps in flame1)
		{
			ps.enableEmission = false;
		}
		
		ParticleSystem[] flame2 = fire2.GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem ps in flame2)
		{
			ps.enableEmission = false;
		}
		
		ParticleSystem[] flame3 = fire3.GetComponentsInChildren<ParticleSystem>();
		
		foreach (ParticleSystem ps in flame3)
		{
			ps.enableEmission = false;
		}
		
		player = GameObject.Find("Player");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(HullHealth <= 0)
		{
			Screen.lockCursor = false;
			EclipseHUD.MoveSpeed = 0;
			dead = true;
			
			// After Destroy the player reference tests as null from the next frame, so this block
			// runs only once per death.
			if(player){
					GameObject listenerOBJ = new GameObject("ALGO");
					// This creates a second, empty copy; only listenerOBJ gets the AudioListener,
					// which keeps audio playing after the player's listener is destroyed.
					Instantiate(listenerOBJ);
					listenerOBJ.AddComponent<AudioListener>();
					listenerOBJ.transform.position = GameObject.Find("Player").transform.position;
					Destroy(player);
				}
			
		}
		
		
		if(dead && !exploded)
		{
			exploded = true;
			// Destroy is deferred to the end of the frame, so the player's transform is still
			// readable here in the same frame it was destroyed.
			Instantiate(shipSplosion, player.transform.position, player.transform.rotation);
		}
		
		
		// The shield effect shows only while the shield is at least 5 and the ship is alive.
		if(ShieldHealth<5 || dead)
		{
			ParticleSystem[] Shield = EnergyShield.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in Shield)
			{
				ps.enableEmission = false;
			}
		}
		else
		{
			ParticleSystem[] Shield = EnergyShield.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in Shield)
			{
				ps.enableEmission = true;
			}
		}
		
		if(HullHealth <= 25)
		{
			ParticleSystem[] flame1 = fire1.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame1)
			{
				ps.enableEmission = true;
			}
			
			ParticleSystem[] flame2 = fire2.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame2)
			{
				ps.enableEmission = true;
			}
			
			ParticleSystem[] flame3 = fire3.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame3)
			{
				ps.enableEmission = true;
			}
			
			// Each band spawns its burst once on entry and marks itself and milder bands as done;
			// only healing above 75 clears all flags. For example, a hull dropping from 80
			// straight to 20 spawns only the third burst.
			if(!birst3)
			{
				Instantiate(burst3Prefab, transform.position, transform.rotation);
				
				birst1 = true;
				birst2 = true;
				birst3 = true;
			}
			
		}
		else if(HullHealth <= 50)
		{
			ParticleSystem[] flame1 = fire1.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame1)
			{
				ps.enableEmission = true;
			}
			
			ParticleSystem[] flame2 = fire2.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame2)
			{
				ps.enableEmission = true;
			}
			
			ParticleSystem[] flame3 = fire3.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame3)
			{
				ps.enableEmission = false;
			}
			
			// Clearing birst3 here lets a later drop to 25 or below spawn the third burst again.
			if(!birst2)
			{
				Instantiate(burst2Prefab, transform.position, transform.rotation);
				
				birst1 = true;
				birst2 = true;
				birst3 = false;
			}
			
		}
		else if(HullHealth <= 75)
		{
			ParticleSystem[] flame1 = fire1.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame1)
			{
				ps.enableEmission = true;
			}
			
			ParticleSystem[] flame2 = fire2.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame2)
			{
				ps.enableEmission = false;
			}
			
			ParticleSystem[] flame3 = fire3.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame3)
			{
				ps.enableEmission = false;
			}
			// The resets sit inside the check, so healing from 40 back to 60 leaves birst2 set and
			// a second drop below 50 spawns nothing.
			if(!birst1)
			{
				Instantiate(burst1Prefab, transform.position, transform.rotation);
				
				birst1 = true;
				birst2 = false;
				birst3 = false;
			}
		}
		else
		{
			ParticleSystem[] flame1 = fire1.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame1)
			{
				ps.enableEmission = false;
			}
			
			ParticleSystem[] flame2 = fire2.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame2)
			{
				ps.enableEmission = false;
			}
			
			ParticleSystem[] flame3 = fire3.GetComponentsInChildren<ParticleSystem>();
		
			foreach (ParticleSystem ps in flame3)
			{
				ps.enableEmission = false;
			}
			
			birst1 = false;
			birst2 = false;
			birst3 = false;
			
		}
		
		
		
		if(ShieldHealth<100)
		{
			// Regenerates 1 point per second, so an empty shield refills in 100 seconds; the check
			// below trims any overshoot.
			ShieldHealth = ShieldHealth + 1*Time.deltaTime;
		}
		
		if(ShieldHealth>100)
		{
			ShieldHealth = 100;
		}
		
		
		
	}
	
	/// <summary>
	/// Drains the shield first and passes only the excess to the hull, with a stronger shake when
	/// the hull is hit. For example, shield 30 and damage 50 leave the shield at 0, take 20 off the
	/// hull and set the shake to 5, while damage 20 leaves the shield at 10 and the shake at 1.
	/// Damage equal to the shield empties it without touching the hull. The damage is returned
	/// unchanged.
	/// </summary>
	public static int Damage(int damage) {
		
		if(damage > ShieldHealth)
		{
			float rest = damage - ShieldHealth;
		ShieldHealth = 0;
	
		HullHealth = HullHealth - rest;
		CameraShake = damage *.1f;
		}
		else
		{
			ShieldHealth = ShieldHealth - damage;
			CameraShake = damage *.05f;
		}
		
		if(ShieldHealth <= 0)
		{
			ShieldHealth = 0;
		}
		
		if(HullHealth <= 0)
		{
			HullHealth = 0;
		}
		
		
		return damage;
    }
}
