/*
 * Decides the mission outcome each frame. Defeat comes when hull health reaches zero in a scene
 * with a Player object, and victory when every object tagged Objective reports completion. Either
 * outcome shows its screen, turns off the listed objects and plays its sound once through
 * VolumeControl.
 */
using UnityEngine;

public class VictoryController : MonoBehaviour 
{
	public bool RealScene;
	public bool Victory;
	public bool Defeat;
	
	private GameObject Player;
	public GameObject VictoryScreen;
	public GameObject DefeatScreen;
	public GameObject[] DisableOnCondition;
	
	private bool SoundPlayed = false;
	
	// Use this for initialization
	void Start () 
	{
		SoundPlayed = false;
		Player = GameObject.Find("Player");
		// Player is searched only here; without it RealScene keeps its value, so in a scene
		// without a Player the hull check runs only if RealScene was already set.
		if(Player)
		{
			RealScene = true;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(RealScene && playerHullShieldEnergy.HullHealth <= 0f)
		{
			Defeat = true;	
		}
		
		int ObjectivesMet = 0;
		GameObject[] Objs;
		
		Objs = GameObject.FindGameObjectsWithTag("Objective");
		
		foreach (GameObject ObjVar in Objs)
		{
			
			// A tagged object with any other name never adds to the count, so victory cannot
			// happen while one exists; with no tagged objects, 0 equals 0 and victory is set at
			// once.
			if(ObjVar.name == "MissionObjective" || ObjVar.name == "MissionObjectiveT")
			{
				MissionObjective MisObj = ObjVar.GetComponent<MissionObjective>();
				
				if(MisObj.objectiveCompleat == true)
				{
					ObjectivesMet++;
				}
			}
			else if(ObjVar.name == "MissionObjectiveDREAD")
			{
				MissionObjectiveFinal MisObj = ObjVar.GetComponent<MissionObjectiveFinal>();
				
				if(MisObj.objectiveCompleat == true)
				{
					ObjectivesMet++;
				}
			}
		}
		
		if(ObjectivesMet == Objs.Length)
		{
			Victory = true;
		}
		
		// Neither flag is cleared here, so the outcome sticks; if both are set, neither screen is
		// shown.
		if(Victory == true && Defeat == false)
		{
			VictoryScreen.SetActive(true);
			
			foreach (GameObject DisableVar in DisableOnCondition)
			{
				DisableVar.SetActive(false);
			}
			
			// Both branches share SoundPlayed, so at most one outcome sound plays.
			if(SoundPlayed == false)
			{
				SoundPlayed = true;
				GameObject.Find("VolumeControl").GetComponent<VolumeControl>().VictorySound();
			}
		}
		
		if(Defeat == true && Victory == false)
		{
			DefeatScreen.SetActive(true);
			
			foreach (GameObject DisableVar in DisableOnCondition)
			{
				DisableVar.SetActive(false);
			}
			
			if(SoundPlayed == false)
			{
				SoundPlayed = true;
				GameObject.Find("VolumeControl").GetComponent<VolumeControl>().DefeatSound();
			}
		}
	}
}
