/*
 * Toggles opt_saving between 0 and 1. Start shows the matching texture, and each arrow click flips
 * the value, swaps the picture and stores it in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class opt_save : MonoBehaviour {
	public Texture2D item1;
	public Texture2D item2;
	
	public GUITexture item_gui;
	
	
	public void  Start ()
	{
		int choice;
		choice = GameManager.opt_saving;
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
			GameManager.opt_saving--;
		}
		if (guiTexture.name == "car_right")
		{
			GameManager.opt_saving++;
		}
		// Stepping down to -1 wraps to 1, and stepping up to 2 wraps to 0, so either arrow flips
		// the setting.
		if (GameManager.opt_saving < 0)
		{
			GameManager.opt_saving = 1;
		}
		if (GameManager.opt_saving > 1)
		{
			GameManager.opt_saving = 0;
		}
		int choice;
		choice = GameManager.opt_saving;
		if (choice == 0)
		{
			item_gui.texture = item1;
		}
		else if (choice == 1)
		{
			item_gui.texture = item2;
		}
		// Saved under "opt_saving", which GameManager.Awake reads back at the next start.
		PlayerPrefs.SetInt("opt_saving", GameManager.opt_saving);
	}
}
