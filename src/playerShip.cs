/*
 * Flies the player ship. Each frame it takes its speed from EclipseHUD.MoveSpeed and moves
 * forward, then applies roll, pitch and yaw from keys and the Horizontal axis. It also switches
 * particle emitter groups to show braking, turning and one of three thrust levels. Start resets
 * the shared hull and shield values and turns every emitter off, and fast collisions with
 * asteroids damage the ship.
 */
using UnityEngine;

public class playerShip : MonoBehaviour
{

	/// <summary>
	/// Degrees per second of roll while Q or E is held.
	/// </summary>
	public float rotateSpeed = 80.0f;
	/// <summary>
	/// Degrees per second for the pitch keys and, scaled by the Horizontal axis, for yaw.
	/// </summary>
	public float turnSpeed = 60.0f;
	public float acceleration = 3.0f;
	public float maxSpeed = 4.0f;
	public float moveSpeed;
	public float minSpeed;
	/// <summary>
	/// Applied once per frame, not per second, so its effect depends on frame rate.
	/// </summary>
	public float spaceFriction = 0.995f;
	public ParticleSystem astiroiedExplosion;

	public GameObject RotaryParts;
	public Transform Engen;
	public ParticleSystem EngenEmmiterMax;
	public ParticleSystem EngenEmmiterMid;
	public ParticleSystem EngenEmmiterMin;
	public ParticleSystem EngenRotateR;
	public ParticleSystem EngenRotateL;
	public ParticleSystem StoppingEngen;
	public KeyCode moveForward = KeyCode.W;
	public KeyCode moveBack = KeyCode.S;
		


	void Start () {
		// Hull and shield are static fields on playerHullShieldEnergy, so starting a ship resets
		// these shared values to 100.
		playerHullShieldEnergy.HullHealth = 100;
		playerHullShieldEnergy.ShieldHealth = 100;
		// All six emitter groups start off; Update turns them on as speed, turning and braking
		// require.
		ParticleSystem[] EmissionOffMax = EngenEmmiterMax.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleMax in EmissionOffMax)
		{
			CapsuleMax.enableEmission = false;
		}
		ParticleSystem[] EmissionOffMid = EngenEmmiterMid.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleMid in EmissionOffMid)
		{
			CapsuleMid.enableEmission = false;
		}
		ParticleSystem[] EmissionOffMin = EngenEmmiterMin.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleMin in EmissionOffMin)
		{
			CapsuleMin.enableEmission = false;
		}
		ParticleSystem[] EmissionOffRotateR = EngenRotateR.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleRotateR in EmissionOffRotateR)
		{
			CapsuleRotateR.enableEmission = false;
		}
		ParticleSystem[] EmissionOffRotateL = EngenRotateL.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleRotateL in EmissionOffRotateL)
		{
			CapsuleRotateL.enableEmission = false;
		}
		ParticleSystem[] EmissionOffStop = StoppingEngen.GetComponentsInChildren<ParticleSystem>();
		foreach (ParticleSystem CapsuleStop in EmissionOffStop)
		{
			CapsuleStop.enableEmission = false;
		}
	}

	void Update ()
	{
		// Speed is reloaded from the HUD each frame, so the friction and clamping further down
		// affect only this frame's emitter choice and the collision test.
		moveSpeed = EclipseHUD.MoveSpeed;
		// Translate works in local space, so the ship travels along its own nose.
		transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

		if(Input.GetKey("q"))
		{
			transform.Rotate(Vector3.forward * Time.deltaTime*rotateSpeed);		
		}
		if(Input.GetKey("e"))
		{
			transform.Rotate(Vector3.back * Time.deltaTime*rotateSpeed);		
		}
		if(Input.GetKey("w"))
		{
			// An InvertYAxis preference of 0 makes W pitch about +X; any other value reverses it,
			// and S mirrors this.
			if(PlayerPrefs.GetFloat("InvertYAxis")==0)
			{
				transform.Rotate(Vector3.right * Time.deltaTime*turnSpeed);
			}
			else
			{
				transform.Rotate(Vector3.left* Time.deltaTime * turnSpeed);
			}
		}
		// The braking emitters show only while F is held; speed is not changed here.
		if(Input.GetKey("f"))
		{
			ParticleSystem[] EmissionOn = StoppingEngen.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOn)
			{
				Capsule.enableEmission = true;
			}
		}
		else
		{
			ParticleSystem[] EmissionOff = StoppingEngen.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOff)
			{
				Capsule.enableEmission = false;
			}
		}
		if(Input.GetKey("s"))
		{
			if(PlayerPrefs.GetFloat("InvertYAxis")==0)
			{
				transform.Rotate(Vector3.left* Time.deltaTime * turnSpeed);
			}
			else
			{
				transform.Rotate(Vector3.right * Time.deltaTime*turnSpeed);
			}
		}


		float turn = Input.GetAxis ("Horizontal");
		// Banks the visible parts by −2 degrees per unit of speed per unit of turn: turn 1 at
		// speed 4 gives −8 degrees about Z, and speed 0 gives no bank.
		RotaryParts.transform.localRotation = Quaternion.Euler(0f, 0f, ( turn * (-2.0f * moveSpeed)));
		
		// Yaw uses the same turnSpeed as pitch, scaled by the axis value in −1..1.
		transform.Rotate (Vector3.up * Time.deltaTime * turnSpeed * turn);
		// Left input fires the right-side thrusters and right input the left ones; no input turns
		// both off.
		if (turn < 0) {
			ParticleSystem[] EmissionOn = EngenRotateR.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOn) {
					Capsule.enableEmission = true;
			}
			ParticleSystem[] EmissionOff = EngenRotateL.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOff) {
					Capsule.enableEmission = false;
			}
		}
		else if(turn>0)
		{
			ParticleSystem[] EmissionOff = EngenRotateR.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOff)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] EmissionOn = EngenRotateL.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOn)
			{
				Capsule.enableEmission = true;
			}
		}
		else
		{
			ParticleSystem[] EmissionOff = EngenRotateR.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOff)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] EmissionOff2 = EngenRotateL.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in EmissionOff2)
			{
				Capsule.enableEmission = false;
			}
		}


		// Space friction
		moveSpeed *= spaceFriction;
		// With the defaults, a speed of 5 becomes 4.975 after friction and is then capped to 4.
		if(moveSpeed > maxSpeed )
			moveSpeed = maxSpeed;
		if(moveSpeed < minSpeed )
			moveSpeed = minSpeed;
		// Make it cap at the max and min speeds
		
		if(moveSpeed > maxSpeed )
			moveSpeed = maxSpeed;
		if(moveSpeed < minSpeed )
			moveSpeed = minSpeed;

		// Exactly one thrust band is lit: at 2 and above the max group, from 1 up to 2 the mid
		// group, above 0.2 up to 1 the min group; a speed of 1.5 lights only the mid group.
		if (moveSpeed >= 2.0f) // ignite the particle emitter by the engine, like a jet engine, so you get an effect that your ship is fast
		{
			ParticleSystem[] MaxSpeed = EngenEmmiterMax.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MaxSpeed)
			{
				Capsule.enableEmission = true;
			}
			ParticleSystem[] MidSpeed = EngenEmmiterMid.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MidSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MinSpeed = EngenEmmiterMin.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MinSpeed)
			{
				Capsule.enableEmission = false;
			}
		}
		else if (moveSpeed >= 1.0f && moveSpeed < 2.0f)
		{
			ParticleSystem[] MaxSpeed = EngenEmmiterMax.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MaxSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MidSpeed = EngenEmmiterMid.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MidSpeed)
			{
				Capsule.enableEmission = true;
			}
			ParticleSystem[] MinSpeed = EngenEmmiterMin.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MinSpeed)
			{
				Capsule.enableEmission = false;
			}
		}
		else if (moveSpeed < 1.0f && moveSpeed > 0.20)
		{
			ParticleSystem[] MaxSpeed = EngenEmmiterMax.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MaxSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MidSpeed = EngenEmmiterMid.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MidSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MinSpeed = EngenEmmiterMin.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MinSpeed)
			{
				Capsule.enableEmission = true;
			}
		}
		else
		{
			// At 0.2 or below, including zero and negative speeds, every thrust emitter is off.
			ParticleSystem[] MaxSpeed = EngenEmmiterMax.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MaxSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MidSpeed = EngenEmmiterMid.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MidSpeed)
			{
				Capsule.enableEmission = false;
			}
			ParticleSystem[] MinSpeed = EngenEmmiterMin.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Capsule in MinSpeed)
			{
				Capsule.enableEmission = false;
			}
		}
	}
	void OnCollisionEnter(Collision col)
	{
		// Only impacts above speed 1.5 count: the asteroid is destroyed with an explosion at its
		// position and the ship takes 5 damage.
		if(col.gameObject.name == "Asteroid" && moveSpeed > 1.5f)
		{
			Instantiate(astiroiedExplosion, col.transform.position, Quaternion.identity );
			Destroy (col.gameObject);
			playerHullShieldEnergy.Damage(5);
		}
		// A Super Asteroid explodes visually and deals 20 damage but is not destroyed here.
		if(col.gameObject.name == "Super Asteroid" && moveSpeed > 1.5f)
		{
			Instantiate(astiroiedExplosion, col.transform.position, Quaternion.identity );
			playerHullShieldEnergy.Damage(20);
		}
	}
}
