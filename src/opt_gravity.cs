/*
 * An options selector for the gravity setting, from 1 to 4. Start shows the current texture and
 * reapplies steering through GameManager.instance. Each arrow click steps the value with
 * wraparound, swaps the texture, recomputes turnRestore through adj_Steering and saves the value.
 * It needs GameManager.instance to exist.
 */
using System;
using UnityEngine;

[Serializable]
public class opt_gravity : MonoBehaviour {
	public Texture2D item1;
	public Texture2D item2;
	public Texture2D item3;
	public Texture2D item4;
	
	public GUITexture item_gui;
	
	
	public void  Start ()
	{
		int choice;
		choice = GameManager.opt_gravity;
		if (choice == 1)
		{
			item_gui.texture = item1;
		}
		else if (choice == 2)
		{
			item_gui.texture = item2;
		}
		else if (choice == 3)
		{
			item_gui.texture = item3;
		}
		else if (choice == 4)
		{
			item_gui.texture = item4;
		}
		GameManager.instance.adj_Steering();
	}
	
	public void OnMouseUp ()
	{
		if (guiTexture.name == "car_left")
		{
			GameManager.opt_gravity--;
		}
		if (guiTexture.name == "car_right")
		{
			GameManager.opt_gravity++;
		}
		// Wraps both ways: stepping right from 4 gives 1, and stepping left from 1 gives 4.
		if (GameManager.opt_gravity < 1)
		{
			GameManager.opt_gravity = 4;
		}
		if (GameManager.opt_gravity > 4)
		{
			GameManager.opt_gravity = 1;
		}
		int choice;
		choice = GameManager.opt_gravity;
		if (choice == 1)
		{
			item_gui.texture = item1;
		}
		else if (choice == 2)
		{
			item_gui.texture = item2;
		}
		else if (choice == 3)
		{
			item_gui.texture = item3;
		}
		else if (choice == 4)
		{
			item_gui.texture = item4;
		}
		// Recomputed before saving, so turnRestore takes the new value at once.
		GameManager.instance.adj_Steering();
		PlayerPrefs.SetInt("opt_gravity", GameManager.opt_gravity);
	}
}
