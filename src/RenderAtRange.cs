/*
 * Shows or hides this object's renderer each frame by its distance to the player: within
 * renderRange normally, or at or beyond it when min is set.
 */
using UnityEngine;

public class RenderAtRange : MonoBehaviour {
	private float Player_Distance;
	public float renderRange;
	public bool min;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// With no Player present, the renderer keeps its last state.
		if(GameObject.Find("Player"))
		{
			Player_Distance = Vector3.Distance(transform.position , GameObject.FindGameObjectWithTag("Player").transform.position );
			// At exactly renderRange both modes show the renderer.
			if(Player_Distance <= renderRange && !min)
			{
				renderer.enabled = true;
			}
			else if(Player_Distance >= renderRange && min)
			{
				renderer.enabled = true;
			}
			else
			{
				renderer.enabled = false;
			}
		}
	}
}
