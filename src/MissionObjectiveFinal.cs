using UnityEngine;

/// <summary>
/// Final marker that becomes current only when every listed earlier objective reports complete, and
/// completes when its target is destroyed.
/// </summary>
public class MissionObjectiveFinal : MonoBehaviour {
	
	private GameObject lookAt;
	
	public bool currentObjective;			// if its the current objective
	
	public bool destroyObjective;			// sets i follow the thing i want to destroy
	
	public bool objectiveCompleat;			// for info to update.
	
	public int ObjectivesComplete;
	
	public GameObject[] PreviousObjectives;
	
	private GameObject VictoryController;
	
	public GameObject objectToDestroy;		// thing to desteroy in mission objective setting
	
	// Use this for initialization
	void Start () {
	
		lookAt = GameObject.FindGameObjectWithTag ("MissionCam");
		
		VictoryController = GameObject.Find("Victtory Controller");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// The count is rebuilt each frame, so an objective going back to incomplete is counted out
		// again.
		ObjectivesComplete = 0;
		
		foreach (GameObject O in PreviousObjectives)
		{
			// Each entry must have a MissionObjective on itself or a child.
			if(O.GetComponentInChildren<MissionObjective>().objectiveCompleat)
			{
				ObjectivesComplete++;
			}
		}
		
		// With an empty PreviousObjectives, 0 equals the length, so this marker is current from
		// its first frame.
		if(ObjectivesComplete == PreviousObjectives.Length)
		{
			// objectiveCompleat stops the marker turning back on after its target is destroyed.
			if(!objectiveCompleat)
			{
				currentObjective = true;
			}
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
			
		}
		transform.LookAt(lookAt.transform.position);		// looks at the camera
		
		if(destroyObjective)		// sets the position of the mission point to the position of the thing im destroying
		{
			if(objectToDestroy)
			{
				transform.position = objectToDestroy.transform.position;
			}
			if(!objectToDestroy)
			{
				currentObjective = false;
				objectiveCompleat = true;
			}
		}
		

	}
}
