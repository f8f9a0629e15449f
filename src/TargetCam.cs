/*
 * Keeps a second camera on the player's position and turns it toward the weapon's look target,
 * zooming by the range finder. It hides the camera and its two sprites once 4 seconds pass with no
 * target.
 */
using UnityEngine;

public class TargetCam : MonoBehaviour {
	private GameObject player;
	public float zoom;
	public GameObject TargetCamSprite;
	public GameObject TargetCamSprite2;
	private float killCam = 4;

	// Use this for initialization
	void Start () 
	{
		TargetCamSprite = GameObject.Find("TargetCamSprite");
		TargetCamSprite2 = GameObject.Find("TargetCamSprite2");
		player = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		zoom = NewWeaponRange.rangeFinder;

		transform.position = player.transform.position;
		if(NewWeaponFire.LookTarget && NewWeaponFire.LookTarget.name != "Player Visible Parts")
		{
			// Any frame with a target restarts the 4-second grace period.
			killCam = 4;
			camera.enabled = true;
			TargetCamSprite.SetActive(true);
			TargetCamSprite2.SetActive(true);
			// Moves 9 × deltaTime of the way toward the target rotation each frame, so the turn
			// eases in rather than snapping.
			transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(NewWeaponFire.LookTarget.transform.position - transform.position), Time.deltaTime *9);
			if(zoom >=60)
			{
				camera.fieldOfView = 6;
			}
			else if(zoom <= 10)
			{
				camera.fieldOfView = 26;
			}
			else
			{
				// Between the clamps, the field of view falls linearly from 26 at zoom 10 to 6 at
				// zoom 60; zoom 35 gives 30 − 14 = 16.
				camera.fieldOfView = 30- zoom*.4f;
			}
		}
		else
		{
			if(killCam <= 0)
			{
				camera.enabled = false;
				TargetCamSprite.SetActive(false);
				TargetCamSprite2.SetActive(false);
			}
			else
			{
				killCam -=1*Time.deltaTime;
			}
		
		}
	}
}
