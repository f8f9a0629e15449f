using UnityEngine;

/// <summary>
/// Applies the saved SFX and BGM volumes to tagged sources and switches music and ambience objects
/// by loaded level name.
/// </summary>
public class VolumeControl : MonoBehaviour {

	GameObject Ambience;
	GameObject BGM;
	GameObject BGMMenu;
	GameObject MenuAmbience;

	public GameObject Click;
	public GameObject AbiltyReady;
	public GameObject Victory;
	public GameObject Defeat;
	
	private void Awake()
	{
		//all the audio set up here
		
		//sound effects
		
		GameObject[] SFXs = GameObject.FindGameObjectsWithTag("SFX");
		
		// A volume that was never saved plays full, as the options screen starts it.
		foreach (GameObject SFX in SFXs) {
			AudioSource SFXSource= SFX.GetComponent<AudioSource>();
			SFXSource.volume = PlayerPrefs.GetFloat("SFXVolume", 1);
		}
		
		//bgm
		
		GameObject[] BGMs = GameObject.FindGameObjectsWithTag("BGM");
		
		foreach (GameObject BGM in BGMs) {
			AudioSource BGMSource= BGM.GetComponent<AudioSource>();
			BGMSource.volume = PlayerPrefs.GetFloat("BGMVolume", 1);
		}
		
	}
	
	
	void Start () 
	{
		// GameObject.Find only sees active objects, so all four must be active in the scene when
		// Start runs or SetActive below throws.
		Ambience = GameObject.Find("Ambience");
		BGM = GameObject.Find("BGM");
		BGMMenu = GameObject.Find("BGMMenu");
		MenuAmbience = GameObject.Find("MenuAmbience");

		if (Application.loadedLevelName == "Level1") 
		{
			BGM.SetActive (true);
			Ambience.SetActive (true);
			BGMMenu.SetActive (false);
			MenuAmbience.SetActive(false);
		}
		
		else if (Application.loadedLevelName == "Level2") 
		{
			BGM.SetActive (true);
			Ambience.SetActive (true);
			BGMMenu.SetActive (false);
			MenuAmbience.SetActive(false);
		}
		
		else if (Application.loadedLevelName == "Level3") 
		{
			BGM.SetActive (true);
			Ambience.SetActive (true);
			BGMMenu.SetActive (false);
			MenuAmbience.SetActive(false);
		}

		else if (Application.loadedLevelName == "Level4") 
		{
			BGM.SetActive (true);
			Ambience.SetActive (true);
			BGMMenu.SetActive (false);
			MenuAmbience.SetActive(false);
		}

		else if (Application.loadedLevelName == "Copyright") 
		{
			BGM.SetActive (false);
			Ambience.SetActive (false);
			BGMMenu.SetActive (false);
			MenuAmbience.SetActive(true);
		}
		
		else
		{
			BGM.SetActive (false);
			Ambience.SetActive (false);
			BGMMenu.SetActive (true);
			MenuAmbience.SetActive(false);
		}

	}


	//plays the click sound and keeps sfx and bgm volumes up to date
	void Update(){ 

		//to trigger the button for sfx

	if (Input.GetMouseButtonDown(0) && Click) 
		{
			// Each click spawns a new copy of the prefab; it never removes it, so the prefab is
			// expected to clean itself up.
			Instantiate(Click); //instantiates sound effects when clicked
		}
		
		//sound effects
		
		GameObject[] SFXs = GameObject.FindGameObjectsWithTag("SFX");
		
		// Repeated every frame so volume changes and objects spawned after Awake pick up the saved
		// levels.
		foreach (GameObject SFX in SFXs) {
			AudioSource SFXSource= SFX.GetComponent<AudioSource>();
			SFXSource.volume = PlayerPrefs.GetFloat("SFXVolume", 1);
		}
		
		//bgm
		
		GameObject[] BGMs = GameObject.FindGameObjectsWithTag("BGM");
		
		foreach (GameObject BGM in BGMs) {
			AudioSource BGMSource= BGM.GetComponent<AudioSource>();
			BGMSource.volume = PlayerPrefs.GetFloat("BGMVolume", 1);
		}
	}

	/// <summary>
	/// The field spelling AbiltyReady differs from this method name; both must stay as they are for
	/// inspector bindings.
	/// </summary>
	public void AbilityReady()
	{
		if (AbiltyReady) 
		{
			Instantiate(AbiltyReady); //instantiates sound effect
		}
	}
	public void VictorySound()
	{
		if (Victory) 
		{
			Instantiate(Victory); //instantiates sound effect
		}
	}
	public void DefeatSound()
	{
		if (Defeat) 
		{
			Instantiate(Defeat); //instantiates sound effect
		}
	}

}
