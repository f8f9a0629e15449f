/*
 * While the LockCamera preference is 1, turns this object toward NewWeaponFire.LookTarget when
 * locked, ignoring the player's own parts; the mouse keys set or clear the lock.
 */
using UnityEngine;

public class CamLookAtEnemy : MonoBehaviour {

	public Collider target;
	public bool locked;
	public KeyCode breakLock = KeyCode.Mouse1;
	public KeyCode Lock = KeyCode.Mouse0;

	void Update () {
	
		if(PlayerPrefs.GetFloat("LockCamera")==1)
		{
			target = NewWeaponFire.LookTarget;
			if(target && locked && target.name != "Player Visible Parts")
			{
				transform.LookAt(target.transform.position);
			}
			if(Input.GetKey(breakLock))
			{
				locked = false;
			}
			// Checked after the break key, so holding both keys leaves the camera locked.
			if(Input.GetKey(Lock))
			{
				locked = true;
			}
		}
	}
}
