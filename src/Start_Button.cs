/*
 * Starts a run when clicked. It clears each per-run counter and flag in GameManager, picks the
 * mode and time limit from this object's name, marks the game as running and loads _Level1.
 */
using System;
using UnityEngine;

[Serializable]
public class Start_Button : MonoBehaviour {
	public void OnMouseUp()
	{
		GameManager.rotScore = 0;
		GameManager.bonScore = 0;
		GameManager.bon100 = 0;
		GameManager.bon500 = 0;
		GameManager.bon5000 = 0;
		GameManager.hangTime = 0;
		GameManager.hangTimeA = 0;
		GameManager.hangTimeI = 0;
		GameManager.gameTimer = 0;
		GameManager.superSpin = 0;
		GameManager.colliding = false;
		GameManager.jumping = false;
		GameManager.resetting = false;
		GameManager.mirroring = false;
		GameManager.wheelsoff = 0;
		GameManager.nitro = 1f;
		GameManager.nitroTime = 50;
		GameManager.nitroEnabled = false;
		GameManager.mirrorEnabled = false;
		GameManager.superjumpEnabled = false;
		GameManager.teleportEnabled = false;
		// Teleports go back to 3, the same as the field's initial value.
		GameManager.teleports = 3;
		GameManager.camcolliding = 0;
		GameManager.can_start = false;
		// Names are compared exactly. A name that matches none of these leaves gameMode and
		// gameTime as they were in the previous run, with gameTimer at 0.
		if (this.name == "menu_crazy")
		{
			GameManager.gameMode = "crazy";
			GameManager.gameTimer = 0;
		}
		// Timed modes set gameTime and gameTimer to the same limit; for example, menu_timed_120
		// sets both to 120. Crazy mode starts gameTimer at 0.
		if (this.name == "menu_timed_60")
		{
			GameManager.gameMode = "timed";
			GameManager.gameTime = 60;
			GameManager.gameTimer = 60;
		}
		if (this.name == "menu_timed_120")
		{
			GameManager.gameMode = "timed";
			GameManager.gameTime = 120;
			GameManager.gameTimer = 120;
		}
		if (this.name == "menu_timed_180")
		{
			GameManager.gameMode = "timed";
			GameManager.gameTime = 180;
			GameManager.gameTimer = 180;
		}
		if (this.name == "menu_timed_360")
		{
			GameManager.gameMode = "timed";
			GameManager.gameTime = 360;
			GameManager.gameTimer = 360;
		}
		GameManager.gameRunning = true;
		Application.LoadLevel("_Level1");
	}
}
