/*
 * Turns a head transform with the mouse while a key is held, and zooms a camera object in
 * whole-unit steps with the scroll wheel.
 */
using UnityEngine;

public class camera_move_new : MonoBehaviour {
	
	public KeyCode moveCam = KeyCode.Mouse1;
	
	float headRotationX = 0;
	float headRotationY = 0;
	
	public Transform head;
	public float turnSpeedY = 200.0f;
	public float turnSpeed = 180.0f;
	public float maxHeadRotationX = 60.0f;
	public float maxHeadRotationY = 60.0f;
	
	
	public GameObject cameraPosition;
	
	public float maxZoom = 15;
	public float zoom = -10;
	public float minZoom;
	
	void Start (){
		cameraPosition.transform.Translate(Vector3.back * 10);
	}
	
	void Update () {
			
			
			
				if(Input.GetAxis("Mouse ScrollWheel") < 0 && zoom > minZoom) // back
				{
					cameraPosition.transform.Translate(Vector3.back);
					zoom--;
				}
				if(Input.GetAxis("Mouse ScrollWheel") > 0 && zoom < maxZoom) // forward
				{
					cameraPosition.transform.Translate(Vector3.forward);
					zoom++;
				}
		
		
				if (Input.GetKey(moveCam))
				{
					Screen.lockCursor = true;
					// Subtracting a negated value adds the mouse delta.
					headRotationY -= -Input.GetAxis("Mouse X") * turnSpeedY * Time.deltaTime;
					headRotationX -= -Input.GetAxis("Mouse Y") * turnSpeed * Time.deltaTime;
					headRotationX = Mathf.Clamp(headRotationX, -maxHeadRotationX, maxHeadRotationX);	
					
					
					
					// Rebuilding from this transform's rotation each frame keeps the head's yaw
					// and pitch relative to the body, with the running totals held in the two
					// fields; pitch is clamped, for example to 60 degrees up or down.
					head.transform.rotation = transform.rotation;
					head.Rotate(-headRotationX, -headRotationY, 0);
					}
					else{
						Screen.lockCursor = false;
					}
	}
}
