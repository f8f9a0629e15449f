/*
 * Reads the chosen mission number from PlayerPrefs at start, turns on that mission's enemy group
 * and fills three briefing labels with its tips and objectives. Each frame a counter fills a
 * progress slider over 600 frames. Once a mission number is set and the counter reaches 600, the
 * start button appears, and clicking it loads the scene named "Level" plus that number.
 */
using UnityEngine;

public class LoadLevelControl : MonoBehaviour 
{
	public int LoadLevel;
	
	public int Timer;
	
	public GameObject L1Enemies;
	public GameObject L2Enemies;
	public GameObject L3Enemies;
	public GameObject L4Enemies;
	
	public UISlider LevelLoad;
	
	public UILabel O1;
	public UILabel O2;
	public UILabel O3;
	
	public GameObject StartButton;
	
	// Use this for initialization
	void Start () 
	{
		// PlayerPrefs.GetInt returns 0 when the "Level" key is missing, and Update treats 0 as no
		// mission chosen; a value outside 1 to 4 leaves every enemy group inactive and the labels
		// unchanged.
		LoadLevel = PlayerPrefs.GetInt("Level");
		
		if(LoadLevel == 1)
		{
			L1Enemies.SetActive(true);
			
			O1.text = "TIP - Abilities and your Mega Weapon are the key to a successful mission.";
			O2.text = "*Clear asteroids in the area and scout for the enemy Battleship.";
			O3.text = "*Destroy the enemy Battleship in the area.";
		}
		
		if(LoadLevel == 2)
		{
			L2Enemies.SetActive(true);
			
			O1.text = "TIP - Corvettes can only fire for so long before they must recharge.";
			O2.text = "*Destroy the enemy Battleships guarding the Corvette.";
			O3.text = "*Destroy the enemy Corvette in the area.";
		}
		
		if(LoadLevel == 3)
		{
			L3Enemies.SetActive(true);
			
			O1.text = "TIP - Stay close to your Freighters, if you move too far, they'll stop moving.";
			O2.text = "TIP - Try to clear out paths for your Freighters before they reach them.";
			O3.text = "*Escort your Freighters across the hostile sector of space.";
		}
		
		if(LoadLevel == 4)
		{
			L4Enemies.SetActive(true);
			
			O1.text = "TIP - Enemies will continue to spawn as long as you are in the area.";
			O2.text = "*Explore and scout the area for enemies.";
			O3.text = "*Clear the surronding area of the enemy.";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Counts frames, not seconds, so the wait depends on frame rate; at 60 frames per second,
		// 600 frames take 10 seconds.
		Timer++;
		
		// The 600f divisor forces float division, so Timer 300 gives 0.5; Timer keeps growing, so
		// the value passed keeps rising past 1 after 600.
		LevelLoad.value = (Timer / 600f);
		
		if(LoadLevel == 0)
		{
			print ("No level to load, try going through menu");
		}
		else
		{
			if(Timer >= 600)
			{
				StartButton.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Builds the scene name from LoadLevel, so LoadLevel 3 loads "Level3".
	/// </summary>
	private void OnStartClick()
	{
		Application.LoadLevel("Level"+LoadLevel);
	}
}
