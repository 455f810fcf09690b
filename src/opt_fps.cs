/*
 * An options selector for the FPS display. Start shows the texture for the current opt_fps. Each
 * click on car_left or car_right steps the value, wrapping between 0 and 1, then updates the
 * picture and saves it under opt_fps, which GameManager.Awake reads back and Scoring uses to show
 * or hide the FPS display.
 */
using System;
using UnityEngine;

[Serializable]
public class opt_fps : MonoBehaviour {
	public Texture2D item1;
	public Texture2D item2;
	
	public GUITexture item_gui;
	
	
	public void  Start ()
	{
		int choice;
		choice = GameManager.opt_fps;
		if (choice == 0)
		{
			item_gui.texture = item1;
		}
		else if (choice == 1)
		{
			item_gui.texture = item2;
		}
	}
	
	public void OnMouseUp ()
	{
		if (guiTexture.name == "car_left")
		{
			GameManager.opt_fps--;
		}
		if (guiTexture.name == "car_right")
		{
			GameManager.opt_fps++;
		}
		// With only two values, both arrows just toggle: 0 stepped down gives -1, which wraps to
		// 1.
		if (GameManager.opt_fps < 0)
		{
			GameManager.opt_fps = 1;
		}
		if (GameManager.opt_fps > 1)
		{
			GameManager.opt_fps = 0;
		}
		int choice;
		choice = GameManager.opt_fps;
		if (choice == 0)
		{
			item_gui.texture = item1;
		}
		else if (choice == 1)
		{
			item_gui.texture = item2;
		}
		PlayerPrefs.SetInt("opt_fps", GameManager.opt_fps);
	}
}
