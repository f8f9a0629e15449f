using UnityEngine;

public class Skybox_AI : MonoBehaviour {

	//Locates the GameObject that the skybox is following, like the player
	public GameObject Player;

	//Assigns the direction the skybox will rotate 
	public float XRot;
	public float YRot;
	public float ZRot;
	public bool FindPlayer = true;

	// Use this for initialization
	void Start () {
		//finds the player's GameObject through the GameObject's tag
		if(FindPlayer == true){ Player = GameObject.FindGameObjectWithTag ("Player");}
	}
	
	// Update is called once per frame
	void Update () {
		//constantly rotate the skybox
		transform.Rotate (XRot, YRot, ZRot);

		//if the skybox has a gameobject assigned, make the 
		//skybox follow the GameObject's position
		if (Player)	{transform.position = Player.transform.position;}
	}
}
