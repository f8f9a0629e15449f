/*
 * Counts down four minutes of game time, turns on every spawn point when 20 seconds remain, and
 * shows the time on a label only from 2:00 down.
 */
using UnityEngine;

public class Mission4Timer : MonoBehaviour
{
	public UILabel  TimerText;
	
	public int seconds;
	public int minutes;
	
	private float   timer;
	
	public GameObject[]  SpawnPoints;
	
	// Use this for initialization
	void Start ()
	{
		TimerText = transform.FindChild("Mission 4 Timer").GetComponent<UILabel >();
		// The loop in Update turns 240 seconds into 4:00 on the first frame.
		seconds = 240;
		minutes = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		if (timer >= 1f)
		{
			timer -= 1f;
			seconds--;
		}
		
		while (seconds > 59)
		{
			minutes++;
			seconds -= 60;
		}
		// Borrows a minute when seconds drops below zero; once minutes is 0, seconds can go
		// negative and the label shows 0:00.
		if (seconds < 0 && minutes > 0)
		{
			seconds += 60;
			minutes -= 1;
		}
		
		// Holds for every frame of that second, so SetActive(true) is repeated on each of them.
		if(seconds == 20 && minutes == 0)
		{
			foreach(GameObject SpawnPoint in SpawnPoints)
			{
				SpawnPoint.SetActive(true);
			}
		}
		
		if(minutes < 2 || (minutes == 2 && seconds == 0))
		{
			TimerText.gameObject.SetActive(true);
			
			if (seconds > 9)
			{
				TimerText.text = minutes + ":" + seconds;
			}
			else if (seconds > -1)
			{
				TimerText.text = minutes + ":0" + seconds;
			}
			else
			{
				TimerText.text = "0:00";
			}
		}
		else
		{
			TimerText.gameObject.SetActive(false);
		}
	}
}
