/*
 * Drives a menu item that shows either the selected mission's briefing or, on hover, the
 * description of one weapon or utility. Start clears the mission labels, finds the color tweens
 * and the camera control, shows the briefing for the current level and works out the item's kind
 * from its object name. OnHover then alternates between showing the item's text with one tween and
 * restoring the briefing with another, and HoveredOn records which of the two the next call does.
 */
using UnityEngine;

public class WeaponDescription : MonoBehaviour {
	
	public UILabel DescriptionBox;
	
	private bool HoveredOn = true;
	
	private int Weapontype;
	private int UtilityType;
	
	public MainMenuCameraControl LevelControl;
	
	public GameObject MissionNameText;
	
	public GameObject MissionNumberLabel1;
	public GameObject MissionNumberLabel2;
	public GameObject MissionNumberLabel3;
	public GameObject MissionNumberLabel4;
	
	/// <summary>
	/// Found by name in Start. Entries 0 and 1 play when a weapon or utility text is shown, and 2
	/// and 3 play when the briefing is restored, so the object must carry four TweenColor
	/// components in that order.
	/// </summary>
	private TweenColor[] TweenArray;
	
	// Use this for initialization
	void Start () {
	
		TweenArray = GameObject.Find("Mission Selection BG 02").GetComponents<TweenColor>();
		
		// Labels start cleared and hidden so that SetName below decides which mission number is
		// visible.
		MissionNameText.GetComponent<UILabel>().text = string.Empty;
		
		MissionNumberLabel1.SetActive(false);
		MissionNumberLabel2.SetActive(false);
		MissionNumberLabel3.SetActive(false);
		MissionNumberLabel4.SetActive(false);
		
		// This replaces any LevelControl set in the inspector, and SetName reads it, so it must
		// run before the call below.
		LevelControl = GameObject.Find("Camera").GetComponent<MainMenuCameraControl>();
		
		SetName();
		
		// Each later match overwrites an earlier one, so a name holding both Rail and Lazer gets
		// type 3, and a name with no match keeps 0 and shows no item text on hover. Weapon and
		// utility kinds are tracked apart, so one name can set both.
		if(name.Contains("Rail")){
			Weapontype = 1;
		}
		if(name.Contains("Rocket")){
			Weapontype = 2;
		}
		if(name.Contains("Lazer")){
			Weapontype = 3;
		}
		if(name.Contains("Boost")){
			UtilityType = 1;
		}
		if(name.Contains("EMP")){
			UtilityType = 2;
		}
		if(name.Contains("Repair")){
			UtilityType = 3;
		}
		if(name.Contains("Shield")){
			UtilityType = 4;
		}
	}
	
	/// <summary>
	/// Shows the briefing, title and number label for levels 1 to 4; for any other level the box
	/// and labels keep whatever they showed before.
	/// </summary>
	public void SetName(){
		if(LevelControl.Level == 1){
					DescriptionBox.text = "Your first mission should be a cake walk. We need to test the Eclipse’s capabilities. Just go out into the Regayen asteroid field blow up some asteroids and move around.";
					
					MissionNameText.GetComponent<UILabel>().text = "Maiden Voyage";
					
					MissionNumberLabel1.SetActive(true);
					MissionNumberLabel2.SetActive(false);
					MissionNumberLabel3.SetActive(false);
					MissionNumberLabel4.SetActive(false);
					
				}
				if(LevelControl.Level == 2){
					DescriptionBox.text = "That Tcharen Battleship sure was surprised when your crew blew their ambush to bits. Well done. We have Intel that the Tcharen are working on a ship with high yield energy weapons. We need you to find it, and gather data on it. Destroy it if you can. Good hunting.";
					
					MissionNameText.GetComponent<UILabel>().text = "Unknown Ship";
					
					MissionNumberLabel1.SetActive(false);
					MissionNumberLabel2.SetActive(true);
					MissionNumberLabel3.SetActive(false);
					MissionNumberLabel4.SetActive(false);
				}
				if(LevelControl.Level == 3){
					DescriptionBox.text = "Well done on destroying that Corvette captain, but it turns out that they built more than one. The Tcharen are gathering a fleet on the edge of the Omicron system. We think that they are going to attack Afrilly. Our scientists have developed a ground to space weapon that can bring them down. We need to get these G.T.S. weapons to Afrilly stat. Your mission is to escort the freighters that carry the weapons to the safe zone.";
					
					MissionNameText.GetComponent<UILabel>().text = "Crucial Supplies";
					
					MissionNumberLabel1.SetActive(false);
					MissionNumberLabel2.SetActive(false);
					MissionNumberLabel3.SetActive(true);
					MissionNumberLabel4.SetActive(false);
				}
				if(LevelControl.Level == 4){
					DescriptionBox.text = "Well done captain. Afrilly is safe because of your actions. Your next mission is to check out the Freya system. We have intel that says that the Tcharen are gathering resources there, but we can’t find out why. We assume that they are building a new fleet. You are to go there and see if you can wreck any plans that they may have. God's speed.";
					
					MissionNameText.GetComponent<UILabel>().text = "The Unknown"; //FREYA
					
					MissionNumberLabel1.SetActive(false);
					MissionNumberLabel2.SetActive(false);
					MissionNumberLabel3.SetActive(false);
					MissionNumberLabel4.SetActive(true);
				}
	}
	
	/// <summary>
	/// Clicking or pressing resets HoveredOn so the next OnHover call shows the item text again
	/// rather than restoring the briefing.
	/// </summary>
	void OnClick(){
		HoveredOn = true;
	}
	
	void OnPress(){
		HoveredOn = true;
	}
	
	
	/// <summary>
	/// Works as a two-step toggle rather than reading the hover direction: with HoveredOn true it
	/// shows the item text and clears the flag, and the next call restores the briefing and sets
	/// the flag again, so two calls in a row give one of each.
	/// </summary>
	void OnHover() {
		if(HoveredOn){
		
		if(Weapontype == 1){
			TweenArray[0].PlayForward();
			DescriptionBox.text = "HDF Thumper Rail Gun:  Nicknamed for the sound it produces when firing, the Thumper Railgun is a high damage, hyper heated slug blasted directly at your target. _______________________ Good against: Battleships      Weak against: Fighters       Weapon Range: 0-7km";
		}
		
		if(Weapontype == 2){
			TweenArray[0].PlayForward();
			DescriptionBox.text = "HDF Crazy Drills SSM Rig:     This Ship to Ship Missile Rig fires a salvo of homing missiles at a far away target for a moderate amount of damage. _______________________ Good against: Corvettes       Weak against: Battleships       Weapon Range: 5-10km";
		}
		
		if(Weapontype == 3){
			TweenArray[0].PlayForward();
			DescriptionBox.text = "HDF Spitter Laser Battery:       The top of the line battery for the HDF shoots super intense light at a short range to deal very high damage. _______________________ Good against: Fighters        Weak against: Corvettes       Weapon Range: 0-3km";
		}
		
		if(UtilityType == 1){
			TweenArray[1].PlayForward();
			DescriptionBox.text = "Speed Boost Overcharge:       Channels a small portion of energy into the ship's engines allowing for a sudden speed boost. _______________________ Heavily boost's the Eclipse's speed at the cost of being unable to slow down.";
		}
		
		if(UtilityType == 2){
			TweenArray[1].PlayForward();
			DescriptionBox.text = "Electro Magnetic Pulse:       The Eclipse detonates a large EMP disabling all enemy ships in the area. _______________________ Disables all enemy ships for two seconds.";
		}
		
		if(UtilityType == 3){
			TweenArray[1].PlayForward();
			DescriptionBox.text = "Eclipse Auto Repair:          Enables the nanobot technology inside the Eclipse's hull to repair and recover all damage done to it. _______________________ Slowly regenerates the Eclipse's hull over ten seconds.";
		}
		
		if(UtilityType == 4){
			TweenArray[1].PlayForward();
			DescriptionBox.text = "Shield Reservoir:                 Pulls stored energy from the ship to strengthen the ships shields. _______________________  Brings the Eclipse's shields to full strength.";
		}
		
		HoveredOn = false;
		}
		else{
			// Restores the level briefing; the reverse tween plays only for items whose kind was
			// recognised in Start.
			SetName();
			HoveredOn = true;
			
			if(Weapontype == 1 || Weapontype == 2 || Weapontype == 3){
				TweenArray[2].PlayForward();
			}
			
			if(UtilityType == 1 || UtilityType == 2 || UtilityType == 3 || UtilityType == 4){
				TweenArray[3].PlayForward();
			}
				
		}
	}
}
