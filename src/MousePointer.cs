/*
 * Hides the system cursor every frame and draws a 32 by 32 texture at the mouse instead.
 */
using UnityEngine;

public class MousePointer : MonoBehaviour
{
	public UnityEngine.Texture2D  cursorImage;
	private int  cursorWidth  = 32;
	private int  cursorHeight  = 32;
	
	void Update()
	{
		Screen.showCursor = false;
	}
	
	void OnGUI()
	{
		// GUI y runs down from the top while Input.mousePosition y runs up from the bottom, hence
		// Screen.height minus y; the offsets shift the image left and up.
		GUI.DrawTexture(new Rect(Input.mousePosition.x-10,Screen.height-Input.mousePosition.y-7,cursorWidth,cursorHeight),cursorImage);
	}
}
