using UnityEngine;

/// <summary>
/// Mission marker that hides its meshes until it is the current objective, faces the mission
/// camera, and, while current, completes when the tracked target reaches within 10 units or the
/// target to destroy is gone.
/// </summary>
public class MissionObjective : MonoBehaviour {
	
	private Vector3 shrink;
	private GameObject lookAt;
	
	private float Player_Distance;
	
	public static bool turnOn;
	
	public bool currentObjective;			// if its the current objective
	
	public bool destroyObjective;			// sets to follow the thing you want to destroy
	
	public bool objectiveCompleat;			// for info to update.
	
	public bool escortObjective;			// sets to follow something else beside player
	
	private bool done;		
	
	private GameObject VictoryController;
	
	public GameObject objectToDestroy;		// thing to desteroy in mission objective setting
	
	public GameObject nextObjective;		// when done --> lights next objective point
	
	public GameObject escortedThing;		// thing i follow and what to the mission control
	
	public bool isSpawnedTarget;
	public GameObject warpPrefab;
	public GameObject spawnAtStart;
	public GameObject spawnLocation;
	bool spawned;
	
	public bool camoGon;
	public GameObject camo;
	
	// Use this for initialization
	void Start () {
		
		
		if(camo)
		{
			shrink = camo.transform.localScale;
		}
		
		lookAt = GameObject.FindGameObjectWithTag ("MissionCam");
		VictoryController = GameObject.Find("Victtory Controller");
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Static and shared by every marker, so the value left by whichever marker updates last
		// this frame wins.
		turnOn = currentObjective;
		
		
		if(escortObjective)
		{
			if(escortedThing)
			{
				Player_Distance = Vector3.Distance(transform.position, escortedThing.transform.position); // gets the distance between the mission point
			}
		}
		else if(GameObject.FindGameObjectWithTag ("Player"))
		{
			Player_Distance = Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag ("Player").transform.position); // gets the distance between the mission point
		}
					
		if(!currentObjective) 
		{
			// turns off this missions point light
			
			MeshRenderer[] meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
		
			foreach (MeshRenderer m in meshes)
			{
				m.renderer.enabled = false;
			}
		}
		else if(currentObjective)
		{
					
			MeshRenderer[] meshes = this.gameObject.GetComponentsInChildren<MeshRenderer>();
		
			foreach (MeshRenderer m in meshes)
			{
				m.renderer.enabled = true;
			}
			
			// spawned latches so the target and the warp effect are created once, the first frame
			// this marker becomes current.
			if(spawnLocation && spawnAtStart && isSpawnedTarget && !spawned)
			{
				spawned = true;
				
				objectToDestroy = Instantiate(spawnAtStart, spawnLocation.transform.position, spawnLocation.transform.rotation) as GameObject;
					if(warpPrefab){
					Instantiate(warpPrefab, spawnLocation.transform.position, spawnLocation.transform.rotation);
				}
			}
		}
		transform.LookAt(lookAt.transform.position);		// looks at the camera
		
		if(destroyObjective)		// sets the position of the mission point to the position of the thing im destroying
		{
			if(objectToDestroy)
			{
				transform.position = objectToDestroy.transform.position;
			}
			// A destroyed target tests as null in Unity, so losing the target is what completes a
			// destroy objective, once it is the current one.
			if(!objectToDestroy && currentObjective)
			{
				currentObjective = false;
				objectiveCompleat = true;
			}
		}
		
			// A missing escorted object means it was destroyed, which sets Defeat on the victory
			// controller every frame from then on.
			if(escortObjective)
			if(!escortedThing)
				{
					VictoryController.GetComponent<VictoryController>().Defeat = true;
				}
		
		if(nextObjective)
		{
			if(objectiveCompleat)
			{
				// done keeps the next marker from being switched back on after it has finished and
				// cleared its own currentObjective.
				if(!done)
				{
					nextObjective.GetComponent<MissionObjective>().currentObjective = true; 
					done = true;
				}
			}
		}
		
		// Player_Distance starts at 0, so a non-destroy marker whose escort or player is never
		// found completes on its first frame as the current objective.
		if(Player_Distance <= 10.0f)			
		{
			if(!destroyObjective && currentObjective)			// if we have to destroy thing (beacon) destroy that
			{
				currentObjective = false;
				objectiveCompleat = true;
			}
		}
		
		if(camoGon)
		{
				if(objectiveCompleat)
				{
					if(camo)
					{
						// Each axis loses sin(5 * deltaTime) per frame, so at 60 fps that is about
						// 0.083, and a scale of 1 reaches zero in about 12 frames.
						shrink.y = shrink.y - Mathf.Sin(5 * Time.deltaTime);
						shrink.z = shrink.z - Mathf.Sin(5 * Time.deltaTime);
						shrink.x = shrink.x - Mathf.Sin(5 * Time.deltaTime);
						camo.transform.localScale = shrink;
						
						// The camo object is destroyed once any axis reaches zero, before the
						// scale can go negative.
						if(shrink.y <= 0 && camo || shrink.x <= 0 && camo || shrink.z <= 0 && camo)
						{
							Destroy(camo);
						}
					}
				}
		}
	}
}
