/*
 * Drives the main menu from the camera this script sits on: each frame Area picks which menu panel
 * is visible by alpha, and the camera eases toward a position and look-at point found by name for
 * that area. Start parents pre-equipped item objects under equip slots whose names hold matching
 * tags, sets Area to 1 and finds the screen objects by name. Update then fetches their UIPanel
 * components lazily. This class sets Area only in Start. ButtonLow and ButtonHigh spawn sound
 * prefabs.
 */
using UnityEngine;

public class MainMenuCameraControl : MonoBehaviour 
{
	/// <summary>
	/// 1 main menu, 2 options, 3 credits, 4 mission select, 5 mission briefing, 6 controls; any
	/// other value leaves the alphas and camera targets as they were.
	/// </summary>
	public int Area;
	
	public Vector3 CamTargetPos;
	public Vector3 CamTargetLook;
	
	public GameObject CreditsScreen;
	
	public GameObject MainMenuScreen;
	
	public GameObject MissionBriefingScreen;
	
	public GameObject MissionSelectScreen;
	
	public GameObject OptionsScreen;
	
	public GameObject ControlsScreen;
	
	public UIPanel CreditsAlpha;
	public UIPanel MainMenuAlpha;
	public UIPanel MissionBriefingAlpha;
	public UIPanel MissionSelectAlpha;
	public UIPanel OptionsAlpha;
	public UIPanel ControlsAlpha;
	
	public int Level;
	
	public GameObject ButtonHighSound;
	
	public GameObject ButtonLowSound;
	
	public GameObject[] EquipSlots;
	
	public GameObject PreEquipP1;
	public GameObject PreEquipP2;
	public GameObject PreEquipP3;
	public GameObject PreEquipP4;
	public GameObject PreEquipP5;
	public GameObject PreEquipStb1;
	public GameObject PreEquipStb2;
	public GameObject PreEquipStb3;
	public GameObject PreEquipStb4;
	public GameObject PreEquipStb5;
	public GameObject PreEquipUtil;
	
	// Use this for initialization
	void Start()
	{
		// Making the weapons the player has preequiped attach to the slots
		foreach(GameObject EquipSlot in EquipSlots)
		{
			// transform here is this object's own, so no item is reparented while it has children;
			// when several slots hold the same tag, the item ends under the last such slot in
			// EquipSlots.
			if(transform.childCount == 0 && EquipSlot.name.Contains("P_01"))
			{
				PreEquipP1.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("P_02"))
			{
				PreEquipP2.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("P_03"))
			{
				PreEquipP3.transform.parent = EquipSlot.transform;
			}
	
			if(transform.childCount == 0 && EquipSlot.name.Contains("P_04"))
			{
				PreEquipP4.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("P_05"))
			{
				PreEquipP5.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("Stb_01"))
			{
				PreEquipStb1.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("Stb_02"))
			{
				PreEquipStb2.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("Stb_03"))
			{
				PreEquipStb3.transform.parent = EquipSlot.transform;
			}
	
			if(transform.childCount == 0 && EquipSlot.name.Contains("Stb_04"))
			{
				PreEquipStb4.transform.parent = EquipSlot.transform;
			}
		
			if(transform.childCount == 0 && EquipSlot.name.Contains("Stb_05"))
			{
				PreEquipStb5.transform.parent = EquipSlot.transform;
			}
			
			if(transform.childCount == 0 && EquipSlot.name.Contains("Bdg_01"))
			{
				PreEquipUtil.transform.parent = EquipSlot.transform;
			}
		}
		
		Area = 1;
		
		// GameObject.Find only matches active objects, so each screen must be active when Start
		// runs for Update to fetch its panel.
		CreditsScreen = GameObject.Find("Credits");
		MainMenuScreen = GameObject.Find("Main Menu");
		MissionBriefingScreen = GameObject.Find("Mission Briefing");
		MissionSelectScreen = GameObject.Find("Mission Select");
		OptionsScreen = GameObject.Find("Options");
		ControlsScreen = GameObject.Find("Controls");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The game isn't paused if the player is in the menu
		if(Time.timeScale != 1f)
		{
			// Time.timeScale is global and outlives scene loads, and the camera easing below
			// scales with Time.deltaTime, so a leftover value of 0 would freeze it.
			Time.timeScale = 1f;
		}
		
		// A panel is fetched on the first Update, and again whenever the reference reads as null;
		// if its screen was not found in Start, this GetComponent call throws.
		if(CreditsAlpha == null)
		{
			CreditsAlpha = CreditsScreen.GetComponent<UIPanel>();
		}
		
		if(MainMenuAlpha == null)
		{
			MainMenuAlpha = MainMenuScreen.GetComponent<UIPanel>();
		}
		
		if(MissionBriefingAlpha == null)
		{
			MissionBriefingAlpha = MissionBriefingScreen.GetComponent<UIPanel>();
		}
		
		if(MissionSelectAlpha == null)
		{
			MissionSelectAlpha = MissionSelectScreen.GetComponent<UIPanel>();
		}
		
		if(OptionsAlpha == null)
		{
			OptionsAlpha = OptionsScreen.GetComponent<UIPanel>();
		}
		
		if(ControlsAlpha == null)
		{
			ControlsAlpha = ControlsScreen.GetComponent<UIPanel>();
		}
		
		// Only the briefing branch writes MissionBriefingAlpha; the other branches leave it as it
		// was.
		if(Area == 1)
		{
			CreditsAlpha.alpha = 0f;
			MainMenuAlpha.alpha = 1f;
			MissionSelectAlpha.alpha = 0f;
			OptionsAlpha.alpha = 0f;
			ControlsAlpha.alpha = 0f;
			
			// Marker objects are looked up by name each frame, so they must exist and be active or
			// reading transform throws.
			CamTargetPos = GameObject.Find("Main Menu Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Main Menu Camera Look").transform.position;
		}
		if(Area == 2)
		{
			CreditsAlpha.alpha = 0f;
			MainMenuAlpha.alpha = 0f;
			MissionSelectAlpha.alpha = 0f;
			OptionsAlpha.alpha = 1f;
			ControlsAlpha.alpha = 0f;
			
			CamTargetPos = GameObject.Find("Options Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Options Camera Look").transform.position;
		}
		if(Area == 3)
		{
			CreditsAlpha.alpha = 1f;
			MainMenuAlpha.alpha = 0f;
			MissionSelectAlpha.alpha = 0f;
			OptionsAlpha.alpha = 0f;
			ControlsAlpha.alpha = 0f;
			
			CamTargetPos = GameObject.Find("Credits Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Credits Camera Look").transform.position;
		}
		if(Area == 4)
		{
			CreditsAlpha.alpha = 0f;
			MainMenuAlpha.alpha = 0f;
			MissionSelectAlpha.alpha = 1f;
			OptionsAlpha.alpha = 0f;
			ControlsAlpha.alpha = 0f;
			
			CamTargetPos = GameObject.Find("Mission Select Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Mission Select Camera Look").transform.position;
		}	
		if(Area == 5)
		{
			CreditsAlpha.alpha = 0f;
			MainMenuAlpha.alpha = 0f;
			MissionSelectAlpha.alpha = 0f;
			OptionsAlpha.alpha = 0f;
			ControlsAlpha.alpha = 0f;
			MissionBriefingAlpha.alpha = 1f;
			
			CamTargetPos = GameObject.Find("Mission Briefing Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Mission Briefing Camera Look").transform.position;
		}
		if(Area == 6)
		{
			CreditsAlpha.alpha = 0f;
			MainMenuAlpha.alpha = 0f;
			MissionSelectAlpha.alpha = 0f;
			OptionsAlpha.alpha = 0f;
			ControlsAlpha.alpha = 1f;
			
			CamTargetPos = GameObject.Find("Controls Camera Position").transform.position;
			CamTargetLook = GameObject.Find("Controls Camera Look").transform.position;
		}
		
		// Using Time.deltaTime as the Lerp factor moves a share of the remaining gap each frame,
		// about 1/60 at 60 fps, so the camera slows as it nears the target.
		transform.position = Vector3.Lerp(transform.position, CamTargetPos, Time.deltaTime);
			
		// The look direction uses the position just moved to, and rotation eases five times faster
		// than position.
		Quaternion lookRotation = Quaternion.LookRotation(CamTargetLook - transform.position, Vector3.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 5);
	}
	
	public void ButtonLow()
	{
		// Each call creates a new copy of the prefab, and nothing here destroys it.
		Instantiate(ButtonLowSound);
	}
	
	public void ButtonHigh()
	{
		Instantiate(ButtonHighSound);
	}
}
