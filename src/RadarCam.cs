/*
 * After each frame's updates, snaps this object onto the assigned player's position.
 */
using UnityEngine;

public class RadarCam : MonoBehaviour {

	public GameObject player;

	void LateUpdate () {

		if(player)
		{
			transform.position = player.transform.position;
		}
	}
	
}
