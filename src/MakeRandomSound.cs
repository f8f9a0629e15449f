/*
 * Spawns one randomly picked audio prefab at this object's position, on Start when PlayOnCreate is
 * true and on each PlayRandomSound call.
 */
using UnityEngine;

public class MakeRandomSound : MonoBehaviour
{
	public GameObject[] RandomAudio;
	
	public bool PlayOnCreate = true;
	
	public void Start()
	{
		if(PlayOnCreate)
		{
			// Integer Random.Range excludes its maximum, so any index from 0 to Length-1 can be
			// picked.
			Instantiate(RandomAudio[Random.Range(0,RandomAudio.Length)],  new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
		}
	}
	
	public void PlayRandomSound()
	{
		Instantiate(RandomAudio[Random.Range(0,RandomAudio.Length)],  new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
	}
}
