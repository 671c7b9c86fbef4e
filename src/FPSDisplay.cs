/*
 * Shows a smoothed frame time and FPS in the top-left corner of the screen.
 */
using UnityEngine;

public class FPSDisplay : MonoBehaviour
{
	float deltaTime = 0.0f;
	
	void Update()
	{
		// Moves the average a tenth of the way toward each new frame time.
		deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
	}
	
	void OnGUI()
	{ int w = Screen.width, h = Screen.height;
		GUIStyle style = new GUIStyle();		
		Rect rect = new Rect(0, 0, w, h * 2 / 100);		
		style.alignment = TextAnchor.UpperLeft;		
		// The font is 4% of screen height, so 40 at 1000 pixels.
		style.fontSize = h * 2 / 50;		
		style.normal.textColor = new UnityEngine.Color (0.0f, 0.0f, 0.5f, 1.0f);		
		float msec = deltaTime * 1000.0f;		
		float fps = 1.0f / deltaTime;		
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);		
		GUI.Label(rect, text, style);
	}
}
