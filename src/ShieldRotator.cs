using UnityEngine;

public class ShieldRotator : MonoBehaviour {
	// Finds the respective shield generator using a GameObject
	public GameObject Dreadnaught;
	public float speed = -5f;

	// Each bubble shield maintains its position by finding the generator 
	void LateUpdate () {
		// Unity's null check turns false once the assigned object is destroyed, so the shield
		// stops following and spinning.
		if (Dreadnaught) {
			transform.position = Dreadnaught.transform.position;
		
			// Rotates the bubble shield
			transform.Rotate (Vector3.up, speed * Time.deltaTime);
		} 
	}
}
