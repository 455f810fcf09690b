/*
 * Runs the environment picker, cycling GameManager.env_choice through 1 to 4 and showing the
 * matching preview and background textures. After each click it sends "swap" to whichever car
 * objects are active and saves the choice to PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class change_env : MonoBehaviour
{
	public Texture2D env1;
	public Texture2D env2;
	public Texture2D env3;
	public Texture2D env4;
	public GUITexture env_gui;
	public Texture2D back1;
	public Texture2D back2;
	public Texture2D back3;
	public Texture2D back4;
	public GUITexture back_gui;
	public GameObject carGO1;
	public GameObject carGO2;
	public GameObject carGO3;
	public GameObject carGO4;
	public GameObject carGO5;

	public void  Start()
	{
		// A value outside 1 to 4 matches no case and leaves both textures as they were.
		switch (GameManager.env_choice)
		{
			case 1:
			{
				env_gui.texture = env1;
				back_gui.texture = back1;
				break;
			}
			case 2:
			{
				env_gui.texture = env2;
				back_gui.texture = back2;
				break;
			}
			case 3:
			{
				env_gui.texture = env3;
				back_gui.texture = back3;
				break;
			}
			case 4:
			{
				env_gui.texture = env4;
				back_gui.texture = back4;
				break;
			}
		}
	}

	public void  OnMouseUp()
	{
		if ((guiTexture.name == "env_left"))
		{
			GameManager.env_choice--;
		}
		if ((guiTexture.name == "env_right"))
		{
			GameManager.env_choice++;
		}
		// The choice wraps at both ends, so 4 plus "env_right" becomes 1.
		if (GameManager.env_choice < 1)
		{
			GameManager.env_choice = 4;
		}
		if (GameManager.env_choice > 4)
		{
			GameManager.env_choice = 1;
		}
		switch (GameManager.env_choice)
		{
			case 1:
			{
				env_gui.texture = env1;
				back_gui.texture = back1;
				break;
			}
			case 2:
			{
				env_gui.texture = env2;
				back_gui.texture = back2;
				break;
			}
			case 3:
			{
				env_gui.texture = env3;
				back_gui.texture = back3;
				break;
			}
			case 4:
			{
				env_gui.texture = env4;
				back_gui.texture = back4;
				break;
			}
		}
		// Only active cars receive "swap", because the car picker leaves one enabled.
		if ((carGO1.active))
		{
			carGO1.BroadcastMessage("swap");
		}
		if ((carGO2.active))
		{
			carGO2.BroadcastMessage("swap");
		}
		if ((carGO3.active))
		{
			carGO3.BroadcastMessage("swap");
		}
		if ((carGO4.active))
		{
			carGO4.BroadcastMessage("swap");
		}
		if ((carGO5.active))
		{
			carGO5.BroadcastMessage("swap");
		}
		PlayerPrefs.SetInt("env_choice", GameManager.env_choice);
	}

	public void  Main()
	{
	}
}
