/*
 * Shows average frames per second in the attached GUIText, refreshed every updateInterval seconds.
 * The "f" key toggles the display.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(GUIText))]
[Serializable]
public class fps : MonoBehaviour
{
	private float accum = 0;
	
	private int frames = 0;
	
	private float timeleft;
	
	public float updateInterval = 0.5f;

	public void  Start()
	{
		timeleft = updateInterval;
	}

	public void  Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate scaled by timeScale. Thirty frames of 1/60 s over
		// 0.5 s each add 60, so the text shows 60.
		accum += (Time.timeScale / Time.deltaTime);
		++frames;
		if (timeleft <= 0)
		{
			guiText.text = "" + (accum / frames).ToString("f0");
			// Resets the window so each reading averages only the last interval.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
		if (Input.GetKeyDown("f"))
		{
			guiText.enabled = !guiText.enabled;
		}
	}

	public void  Main()
	{
	}
}
