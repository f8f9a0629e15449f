/*
 * Shows the name, distance and health of whatever the NewWeaponFire on "Spawn_L5" has locked on,
 * and hides the three widgets when nothing is locked. Each frame it maps plain, hunter and clone
 * object names to one display name and turns distance into km. It reads Health and MaxHealth from
 * the AI component chosen by object name to fill the health slider.
 */
using UnityEngine;

public class TargetInfoControl : MonoBehaviour 
{
	public GameObject Distance;
	public GameObject Health;
	public GameObject Name;
	
	private UISlider HealthSlider;
	private UILabel DistanceLabel;
	private UILabel NameLabel;
	
	private NewWeaponFire TargetChecker;
	
	private string TargetName;
	private long TargetDistance;
	
	// Use this for initialization
	void Start () 
	{
		HealthSlider = Health.GetComponent<UISlider>();
		DistanceLabel = Distance.GetComponent<UILabel>();
		NameLabel = Name.GetComponent<UILabel>();
		
		// Looked up once by exact name; Update reads it every frame and throws if Spawn_L5 or its
		// NewWeaponFire is missing.
		TargetChecker = GameObject.Find("Spawn_L5").GetComponent<NewWeaponFire>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TargetChecker.LockOn == null)
		{
			Distance.SetActive(false);
			Health.SetActive(false);
			Name.SetActive(false);
		}
		else
		{
			Distance.SetActive(true);
			Health.SetActive(true);
			Name.SetActive(true);
			
			// Unity appends "(Clone)" to instantiated objects, hence the clone forms; any name not
			// listed is shown as it is, such as "Asteroid".
			TargetName = TargetChecker.LockOn.name;
			if(TargetName == "BattleshipHunter")
			{
				TargetName = "Battleship";
			}
			if(TargetName == "BattleshipHunter(Clone)")
			{
				TargetName = "Battleship";
			}
			if(TargetName == "Battleship(Clone)")
			{
				TargetName = "Battleship";
			}
			
			if(TargetName == "CorvetteHunter")
			{
				TargetName = "Corvette";
			}
			if(TargetName == "CorvetteHunter(Clone)")
			{
				TargetName = "Corvette";
			}
			if(TargetName == "Corvette(Clone)")
			{
				TargetName = "Corvette";
			}
			
			if(TargetName == "FighterHunter")
			{
				TargetName = "Fighter";
			}
			if(TargetName == "FighterHunter(Clone)")
			{
				TargetName = "Fighter";
			}
			if(TargetName == "Fighter(Clone)")
			{
				TargetName = "Fighter";
			}
			
			NameLabel.text = TargetName;
			
			// The cast drops the fraction before scaling, so 123.9 units becomes 123 and shows as
			// about 12.3 km.
			TargetDistance = (long) (Vector3.Distance(TargetChecker.LockOn.transform.position, GameObject.Find("Player").transform.position));
			
			float TargetKM = (TargetDistance * 0.1f);
			
			DistanceLabel.text = TargetKM + " km";
			
			// The 1/1 default leaves the slider full for a target whose name matches none of the
			// checks below.
			float Current = 1;
			float Max = 1;
			
			// These checks use the raw object name, so an asteroid named "Asteroid(Clone)" gets no
			// health read and shows full.
			if(TargetChecker.LockOn.name == "Asteroid")
			{
				asteroid_AI Ast_AI = TargetChecker.LockOn.gameObject.GetComponent<asteroid_AI>();
				Current = Ast_AI.Health;
				Max = Ast_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "Super Asteroid")
			{
				superAsteroid_AI SpAst_AI = TargetChecker.LockOn.gameObject.GetComponent<superAsteroid_AI>();
				Current = SpAst_AI.Health;
				Max = SpAst_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "Fighter" || TargetChecker.LockOn.name == "FighterHunter" || TargetChecker.LockOn.name == "Fighter(Clone)" || TargetChecker.LockOn.name == "FighterHunter(Clone)")
			{
				fighter_AI Fighter_AI = TargetChecker.LockOn.gameObject.GetComponent<fighter_AI>();
				Current = Fighter_AI.Health;
				Max = Fighter_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "Battleship" || TargetChecker.LockOn.name == "BattleshipHunter" || TargetChecker.LockOn.name == "Battleship(Clone)" || TargetChecker.LockOn.name == "BattleshipHunter(Clone)")
			{
				battleship_AI Battleship_AI = TargetChecker.LockOn.gameObject.GetComponent<battleship_AI>();
				Current = Battleship_AI.Health;
				Max = Battleship_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "Corvette" || TargetChecker.LockOn.name == "CorvetteHunter" || TargetChecker.LockOn.name == "Corvette(Clone)" || TargetChecker.LockOn.name == "CorvetteHunter(Clone)")
			{
				corvette_AI Corvette_AI = TargetChecker.LockOn.gameObject.GetComponent<corvette_AI>();
				Current = Corvette_AI.Health;
				Max = Corvette_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "Dreadnaught")
			{
				dreadnaught_AI Dreadnaught_AI = TargetChecker.LockOn.gameObject.GetComponent<dreadnaught_AI>();
				Current = Dreadnaught_AI.Health;
				Max = Dreadnaught_AI.MaxHealth;
			}
			
			if(TargetChecker.LockOn.name == "ShieldGenerator")
			{
				ShieldGenerator Generator = TargetChecker.LockOn.gameObject.GetComponent<ShieldGenerator>();
				Current = Generator.Health;
				Max = Generator.MaxHealth;
			}
			
			// For example, Health 30 of MaxHealth 120 gives 0.25.
			HealthSlider.value = (Current/Max);
		}
	}
}
