/*
 * Drives the player HUD every frame. It copies the static hull, shield and mega-weapon values kept
 * by other classes into NGUI sliders, and runs one of four abilities picked from a saved
 * preference. It also changes the shared MoveSpeed with the r and f keys. The ability type is read
 * once in Start. Update then shows the icon controller for types 1 to 4, charges AbilityBar over
 * time, and on c spends a full bar to start the effect. Timed effects count frames in
 * AbilityTimer, and AbilityOn marks an effect as running. Last, the fade sliders follow the health
 * and shield bars downward.
 */
using UnityEngine;

/// <summary>
/// Project : Prototype
/// FileName : EclipseHUD.cs
/// Date : 7/7/2014
/// Notes : Control for all HUD features
/// *AI is poorly written, players only deal with HUD not the scripting of the challenges
/// </summary>

public class EclipseHUD : MonoBehaviour {

	#region Variables

		public GameObject healParticle;
		public GameObject overShield;
		public GameObject speedBoost;
		public GameObject EMP;

		//Sliders on HUD
		public UISlider health;
		public UISlider healthfade;
		public UISlider shield;
		public UISlider shieldfade;
		public UISlider speed;
		public UISlider MegaTimer;
		public UISlider AbilityBar;

		//Shield Overcharge
		public GameObject SHIELDOVERCHARGE;
		public UISlider Shieldoverchargebar;

		//Ability Control
		public GameObject AbilityIconController;
		public AbilityIconController AICScript;
		int AbilityType = 0;

		//Global speed control (MoveSpeed = Speed while you ability up)
		public static float MoveSpeed = 0;

		public battleship_AI BattleshipEMP;
		public fighter_AI FighterEMP;
		public corvette_AI CorvetteEMP;
		public dreadnaught_AI DreadnaughtEMP;

		/// <summary>
		/// Counts frames, not seconds. Each timed effect compares it with its own frame limit.
		/// </summary>
		int AbilityTimer = 0;
		bool AbilityOn = false;

		public GameObject MegaTimerButtonRed;
		public GameObject AbilityTimerButtonRed;

		public bool MegaweaponDing = true;
		public bool AbilityDing = true;
		
			GameObject player;
			int Cheat;
	#endregion
	#region Unity3D Main Functions
	
		//On start
		void Start ()
		{
			
				MegaweaponDing = true;
				AbilityDing = true;
				player = GameObject.FindGameObjectWithTag("Player");
				Shieldoverchargebar.value = 0;
				// MoveSpeed is static, so it keeps its value across scene loads unless it is reset
				// here.
				MoveSpeed = 0;

				// PlayerPrefs.GetInt returns 0 for a missing key. With 0 the icon stays hidden and
				// the c key does nothing.
				AbilityType = PlayerPrefs.GetInt("Lock_Bdg_01");
				
		}
	
		//Update
		void Update ()
		{

			// Holding 8 counts frames in a row. Only the 30th frame refills hull and shield, so
			// holding longer does not repeat it until the key is released and Cheat drops back to
			// 0.
			if(Input.GetKey ("8"))
			{

					Cheat=Cheat+1;
					if(Cheat == 30)
					{
						playerHullShieldEnergy.HullHealth = 100;
						playerHullShieldEnergy.ShieldHealth = 100;
						
						
					}
						   
				 
				
			}
                else
                {
                    Cheat = 0;
                }
				
		

			if(AbilityType == 1)
			{
				
				AbilityIconController.SetActive(true);
				AICScript.AbilityType =1;
			}
			else
			if(AbilityType == 2)
			{
				AbilityIconController.SetActive(true);
				AICScript.AbilityType =2;
			}
			else
			if(AbilityType == 3)
			{
				AbilityIconController.SetActive(true);
				AICScript.AbilityType =3;
			}
			else
			if(AbilityType == 4)
			{
				AbilityIconController.SetActive(true);
				AICScript.AbilityType =4;
			}
			else
			AbilityIconController.SetActive(false);


			if(AbilityBar.value < 1)
			{
				AbilityTimerButtonRed.SetActive(true);
				// At 0.009 per second an empty bar takes about 111 seconds to fill. The clamp
				// holds it at exactly 1 so the equality test on the c key can pass.
				AbilityBar.value+=0.009f * Time.deltaTime;
					if(AbilityBar.value > 1)
					{
						AbilityBar.value = 1;
					}
					AbilityDing=false;
			}
				else
				{
					 AbilityTimerButtonRed.SetActive(false);
					// AbilityDing is cleared while the bar charges, so the ready sound plays once
					// per recharge and not every frame.
					if(AbilityDing == false)
					{
						AbilityDing = true;
						
						GameObject.Find("VolumeControl").GetComponent<VolumeControl>().AbilityReady();
						
					}
				}



			//Ability Key
			if(Input.GetKey ("c") && AbilityBar.value == 1)
			{
				if(AbilityType == 1 || AbilityType == 2 || AbilityType == 3 || AbilityType == 4)
				{

					// The c key is read with GetKey, but emptying the bar first means it fires
					// only once per full charge.
					AbilityBar.value = 0;
					if(AbilityType == 1)
					{
						Instantiate(speedBoost, player.transform.position, player.transform.rotation);
						MoveSpeed = 20f;
					}
					if(AbilityType == 2)
					{
						Instantiate(EMP, player.transform.position, player.transform.rotation);
						// Only enemies whose name is exactly one of these four get their EMP flag
						// set. The block below clears the same flags after 300 frames.
						foreach (GameObject i in GameObject.FindGameObjectsWithTag("Enemy"))
						{
							if(i.gameObject.name == "Battleship")
							{
								BattleshipEMP = i.GetComponent<battleship_AI>();
								BattleshipEMP.EMP = true;
							}
							if(i.gameObject.name == "Corvette")
							{
								CorvetteEMP = i.GetComponent<corvette_AI>();
								CorvetteEMP.EMP = true;
							}
							if(i.gameObject.name == "Fighter")
							{
								FighterEMP = i.GetComponent<fighter_AI>();
								FighterEMP.EMP = true;
							}
							if(i.gameObject.name == "Dreadnaught")
							{
								DreadnaughtEMP = i.GetComponent<dreadnaught_AI>();
								DreadnaughtEMP.EMP = true;
							}
						}
						AbilityTimer = 0;
						AbilityOn  = true;

					}
					if(AbilityType == 3)
					{
						Instantiate(healParticle, player.transform.position, player.transform.rotation);
						AbilityTimer = 0;
						AbilityOn  = true;
					}
					if(AbilityType == 4)
					{
						Instantiate(overShield, player.transform.position, player.transform.rotation);
						SHIELDOVERCHARGE.SetActive(true);
						AbilityTimer = 0;
						Shieldoverchargebar.value = 0;
						AbilityOn  = true;
					}
				}
			}
			// Goes up every frame whether or not an effect is running. Types 2, 3 and 4 reset it
			// to 0 on use; the speed boost does not use it.
			AbilityTimer++;
			if(AbilityOn == true && AbilityType == 2 && AbilityTimer >= 300)
				{
					foreach (GameObject i in GameObject.FindGameObjectsWithTag("Enemy"))
					{
						if(i.gameObject.name == "Battleship")
						{
							BattleshipEMP = i.GetComponent<battleship_AI>();
							BattleshipEMP.EMP = false;
						}
						if(i.gameObject.name == "Corvette")
						{
							CorvetteEMP = i.GetComponent<corvette_AI>();
							CorvetteEMP.EMP = false;
						}
						if(i.gameObject.name == "Fighter")
						{
							FighterEMP = i.GetComponent<fighter_AI>();
							FighterEMP.EMP = false;
						}
						if(i.gameObject.name == "Dreadnaught")
						{
							DreadnaughtEMP = i.GetComponent<dreadnaught_AI>();
							DreadnaughtEMP.EMP = false;
						}
					}
					AbilityOn = false;
				}
			if(AbilityOn == true && AbilityType == 3)
			{
				// Heal adds 0.15 hull per frame until frame 500, at most 75 hull in all, capped at
				// 100.
				playerHullShieldEnergy.HullHealth+= 0.15f;
				if(playerHullShieldEnergy.HullHealth >100)
				{
					playerHullShieldEnergy.HullHealth = 100;
					
				}
				if(AbilityTimer > 500)
				{
					
					AbilityOn = false;
				}
			}
			if(AbilityOn == true && AbilityType == 4)
			{
				// Shield is raised to the purple bar's value, which climbs 0.01 per frame;
				// ShieldHealth runs 0 to 100 against the bar's 0 to 1.
				if(playerHullShieldEnergy.ShieldHealth < Shieldoverchargebar.value * 100)
				{
					print ("Bring Shields to Purple bar");
					shield.value =  Shieldoverchargebar.value;
					playerHullShieldEnergy.ShieldHealth = Shieldoverchargebar.value * 100;
				}
				if(Shieldoverchargebar.value != 1)
				{
					Shieldoverchargebar.value = Shieldoverchargebar.value + 0.01f;
				}
				if(Shieldoverchargebar.value >= 1)
				{
					Shieldoverchargebar.value = 1;
					playerHullShieldEnergy.ShieldHealth = 100;
				}
				
				// The overshield lasts 150 frames. The bar reaches 1 after about 100 of them, and
				// the end sets shield to 100.
				if(AbilityTimer > 150)
				{
					
					AbilityOn = false;
					playerHullShieldEnergy.ShieldHealth = 100;
				}
			}
			if(AbilityOn == false && AbilityType == 4)
			{
				// After the overshield ends, the bar drains 0.01 per frame and its panel hides at
				// 0. From full this takes about 100 frames.
				Shieldoverchargebar.value = Shieldoverchargebar.value-0.01f;
				if(Shieldoverchargebar.value < 0)
				{
					Shieldoverchargebar.value = 0;
				}
				if(Shieldoverchargebar.value == 0)
				{
					SHIELDOVERCHARGE.SetActive(false);
				}
			}


			if(AbilityType == 1 && MoveSpeed > 4f)
			{
				// The boost sets MoveSpeed to 20, and this takes off 0.05 per frame, bringing it
				// down to 4 after 320 frames.
				MoveSpeed-= 0.05f;
				
			}

			// A MegaWeaponFire.MegaTimer of 25 gives a full bar. The ding flag plays the ready
			// sound once per refill, as AbilityDing does.
			MegaTimer.value = MegaWeaponFire.MegaTimer/25f;
			if(MegaTimer.value >= 1)
				{
					MegaTimerButtonRed.SetActive(false);
					if(MegaweaponDing == false)
					{
						MegaweaponDing = true;
						GameObject.Find("VolumeControl").GetComponent<VolumeControl>().AbilityReady();
					}
						
				}
				else
				{
				 MegaTimerButtonRed.SetActive(true);
					MegaweaponDing=false;
				}


			// r raises speed in 0.05 steps while it is at most 3.95, so manual speed tops out near
			// 4. f lowers it while it is at least 0.05.
			if(Input.GetKey("r") && MoveSpeed < 5f && MoveSpeed <= 3.95f)
			{
				MoveSpeed+=0.05f;
			}
			if(Input.GetKey("f") && MoveSpeed < 5f && MoveSpeed >= 0.05f)
			{
				MoveSpeed-=0.05f;
			}

			health.value = playerHullShieldEnergy.HullHealth/100;
			shield.value = playerHullShieldEnergy.ShieldHealth/100;
			// Equals MoveSpeed divided by 4, so a speed of 4 fills the bar.
			speed.value = MoveSpeed*25/100;

			// The fade bar follows a drop at 0.1 per second: shield falling from 0.8 to 0.3 takes
			// 5 seconds to catch up. On a rise it jumps up at once.
			if(shieldfade.value > shield.value)
			{
				shieldfade.value-=(0.1f* Time.deltaTime);
			}
			else
			{
				shieldfade.value = shield.value;
			}

			if(healthfade.value > health.value)
			{
				healthfade.value-=(0.1f* Time.deltaTime);
			}
			else
			{
				healthfade.value = health.value;
			}
		}
	#endregion
}
