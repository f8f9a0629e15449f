/*
 * Follows a target with smoothed movement in Update, then in LateUpdate adds a random jitter taken
 * from the shared shake value and decays that value.
 */
using UnityEngine;

public class camera : MonoBehaviour {
	
		public GameObject followObject;
		public float Shake ;
		
		public float smoothing = 10f;
	
		void Update () {
	
			if(followObject)
			{
				transform.position = Vector3.Lerp(transform.position, followObject.transform.position, smoothing * Time.deltaTime);
				transform.rotation = Quaternion.Lerp(transform.rotation, followObject.transform.rotation, smoothing * Time.deltaTime);
			}
		}
	
	
	void LateUpdate(){
		Shake = playerHullShieldEnergy.CameraShake;
		
		transform.position += new Vector3(Random.Range(-Shake, Shake),Random.Range(-Shake, Shake),Random.Range(-Shake, Shake));
		// Decays by 0.01 per frame, so a shake of 1 from a 20-point shield hit settles in about
		// 100 frames.
		playerHullShieldEnergy.CameraShake -= 0.01f;
		if(playerHullShieldEnergy.CameraShake < 0){
			playerHullShieldEnergy.CameraShake = 0;
		}
	
	}
}
