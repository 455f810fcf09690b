/*
 * Runs the car picker. Start hides all five car objects and shows the one matching
 * GameManager.car_choice, along with its preview texture. Clicking an arrow texture steps the
 * choice, wrapping within 1 to 5, and shows that car. It sends "swap" to the car and saves the
 * choice to PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class change_car : MonoBehaviour
{
	public Texture2D car1;
	public Texture2D car2;
	public Texture2D car3;
	public Texture2D car4;
	public Texture2D car5;
	public GameObject carGO1;
	public GameObject carGO2;
	public GameObject carGO3;
	public GameObject carGO4;
	public GameObject carGO5;
	public GUITexture car_gui;

	public void  Start()
	{
		carGO1.SetActiveRecursively(false);
		carGO2.SetActiveRecursively(false);
		carGO3.SetActiveRecursively(false);
		carGO4.SetActiveRecursively(false);
		carGO5.SetActiveRecursively(false);
		// A choice outside 1 to 5 matches no case, so every car stays hidden.
		switch (GameManager.car_choice)
		{
			case 1:
			{
				car_gui.texture = car1;
				carGO1.SetActiveRecursively(true);
				break;
			}
			case 2:
			{
				car_gui.texture = car2;
				carGO2.SetActiveRecursively(true);
				break;
			}
			case 3:
			{
				car_gui.texture = car3;
				carGO3.SetActiveRecursively(true);
				break;
			}
			case 4:
			{
				car_gui.texture = car4;
				carGO4.SetActiveRecursively(true);
				break;
			}
			case 5:
			{
				car_gui.texture = car5;
				carGO5.SetActiveRecursively(true);
				break;
			}
		}
	}

	public void  OnMouseUp()
	{
		// The object's own name decides the direction. Any other name leaves the choice unchanged,
		// apart from the wrap.
		if ((guiTexture.name == "car_left"))
		{
			GameManager.car_choice--;
		}
		if ((guiTexture.name == "car_right"))
		{
			GameManager.car_choice++;
		}
		// The bounds wrap around, so 5 plus "car_right" becomes 6 and then 1, and 1 plus
		// "car_left" becomes 0 and then 5.
		if (GameManager.car_choice < 1)
		{
			GameManager.car_choice = 5;
		}
		if (GameManager.car_choice > 5)
		{
			GameManager.car_choice = 1;
		}
		// All cars are hidden before one is shown, so only one stays active.
		carGO1.SetActiveRecursively(false);
		carGO2.SetActiveRecursively(false);
		carGO3.SetActiveRecursively(false);
		carGO4.SetActiveRecursively(false);
		carGO5.SetActiveRecursively(false);
		switch (GameManager.car_choice)
		{
			case 1:
			{
				car_gui.texture = car1;
				carGO1.SetActiveRecursively(true);
				carGO1.BroadcastMessage("swap");
				break;
			}
			case 2:
			{
				car_gui.texture = car2;
				carGO2.SetActiveRecursively(true);
				carGO2.BroadcastMessage("swap");
				break;
			}
			case 3:
			{
				car_gui.texture = car3;
				carGO3.SetActiveRecursively(true);
				carGO3.BroadcastMessage("swap");
				break;
			}
			case 4:
			{
				car_gui.texture = car4;
				carGO4.SetActiveRecursively(true);
				carGO4.BroadcastMessage("swap");
				break;
			}
			case 5:
			{
				car_gui.texture = car5;
				carGO5.SetActiveRecursively(true);
				carGO5.BroadcastMessage("swap");
				break;
			}
		}
		// The choice is stored under "car_choice" so it can be restored later.
		PlayerPrefs.SetInt("car_choice", GameManager.car_choice);
	}

	public void  Main()
	{
	}
}
