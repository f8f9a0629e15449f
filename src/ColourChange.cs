/*
 * Public methods set this object's UIWidget colour to red, green or blue, fetching the widget each
 * call.
 */
using UnityEngine;
public class ColourChange : MonoBehaviour 
{
	
	public void MakeItRed()
	{
		GetComponent<UIWidget>().color = Color.red;
	}

	public void MakeItGreen()
	{
		GetComponent<UIWidget>().color = Color.green;
	}

	public void MakeItBlue()
	{
		GetComponent<UIWidget>().color = Color.blue;
	}
	
}
