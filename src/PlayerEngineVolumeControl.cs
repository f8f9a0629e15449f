/*
 * Sets engine and brake volumes after each frame's Update. Holding F sets both brake sources to
 * the saved SFX volume, and releasing it lets them fade. The engine volume follows
 * EclipseHUD.MoveSpeed.
 */
using UnityEngine;

public class PlayerEngineVolumeControl : MonoBehaviour 
{
	public GameObject Engine;
	public GameObject Engine2;
	public GameObject EngineBreak;
	public GameObject EngineBreak2;
	public GameObject EngineBreakOff;
	public GameObject EngineBreakOff2;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void LateUpdate() 
	{
		AudioSource BreakSound = EngineBreak.GetComponent<AudioSource>();
		AudioSource BreakSound2 = EngineBreak2.GetComponent<AudioSource>();
		
		if(Input.GetKey("f"))
		{
			BreakSound.volume = 1f * PlayerPrefs.GetFloat("SFXVolume");
			BreakSound2.volume = 1f * PlayerPrefs.GetFloat("SFXVolume");
		}
		else
		{
			// At 0.05 per frame, full volume fades out in 20 frames; AudioSource.volume is clamped
			// to 0 to 1, so stepping below 0 leaves it at 0.
			if(BreakSound.volume > 0)
			{
				BreakSound.volume -= 0.05f;
			}
			
			if(BreakSound2.volume > 0)
			{
				BreakSound2.volume -= 0.05f;
			}
		}
		if(Input.GetKeyUp("f"))
		{
		}
		
		AudioSource SoundScript = Engine.GetComponent<AudioSource>();
		AudioSource SoundScript2 = Engine2.GetComponent<AudioSource>();
		
		// Above 0.5, volume is SFX times MoveSpeed/4, so MoveSpeed 2 with SFX 1 gives 0.5; Engine2
		// is multiplied by 0 and stays silent.
		if(EclipseHUD.MoveSpeed > 0.5f)
		{
			SoundScript.volume = 1f * PlayerPrefs.GetFloat("SFXVolume") * (EclipseHUD.MoveSpeed/4);
			SoundScript2.volume = 0f * PlayerPrefs.GetFloat("SFXVolume") * (EclipseHUD.MoveSpeed/4);
		}
		else
		{
			SoundScript.volume = 0f;
			SoundScript2.volume = 0f;
		}
	}
}
