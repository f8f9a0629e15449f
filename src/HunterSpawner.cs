using UnityEngine;

public class HunterSpawner : MonoBehaviour {

	//Timer that controls the rate the HUNTERS spawn at
	private float time;
	public float timer = 20;

	//obtain the HUNTER GameObject
	public GameObject hunter;
	public bool isSetNumber;
	public float setNumber;

	public GameObject warpTrail; 

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		//If the spawner has a set number, spawn enemies on the timer until the number runs out,
		//otherwise spawn the enemies constantly after a certain amount of time
			if(isSetNumber == true){
           if(setNumber > 0 ){
		   // time accumulates seconds. With timer 20, one hunter spawns about every 20 seconds.
		   time += 1 * Time.deltaTime;
		   if(time >= timer){	
				if(warpTrail)
				Instantiate(warpTrail, transform.position, transform.rotation);
				Instantiate(hunter, transform.position, transform.rotation);
				// Reset to zero rather than reduced by timer, so each frame's overshoot is
				// dropped.
				time = 0; 
				// setNumber is a float, so 2.5 still spawns three hunters before reaching -0.5.
				setNumber--;
				}
			}
		}
		else if (isSetNumber != true){
		   time += 1 * Time.deltaTime;
		   if(time >= timer){	
				if(warpTrail)
				Instantiate(warpTrail, transform.position, transform.rotation);				
				Instantiate(hunter, transform.position, transform.rotation);
				time = 0; 
				}

			}

	}
}
