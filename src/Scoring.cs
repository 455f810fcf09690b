/*
 * Draws GameManager's counters on GUIText labels every frame, zero-padded to a fixed width, and
 * switches HUD elements on. Start hides the mirror, superjump and teleport indicators, and shows
 * the FPS display only when opt_fps is nonzero. Update then reveals each indicator once its
 * enabled flag turns on, and redraws all the scores through DisplayScore.
 */
using System;
using UnityEngine;

[Serializable]
public class Scoring : MonoBehaviour {
	public GUIText rotScore;
	
	public GUIText bonScore;
	
	public GUIText bon100;
	
	public GUIText bon500;
	
	public GUIText bon5000;
	
	public GUIText ht;
	
	public GUIText ht_A;
	
	public GUIText ht_I;
	
	public GUIText sspin;
	
	public GUIText tports_left;
	
	public GameObject gui_fps;
	
	public GameObject gui_mirror;
	
	public GameObject gui_superjump;
	
	public GameObject gui_teleport;
	
	
	public void  Start ()
	{
		if (GameManager.opt_fps != 0)
		{
			gui_fps.SetActiveRecursively(true);
		}
		else
		{
			gui_fps.SetActiveRecursively(false);
		}
		gui_mirror.active = false;
		gui_superjump.active = false;
		gui_teleport.SetActiveRecursively(false);
	}
	
	public void  Update ()
	{
		// The active check makes this run only on the first frame the flag is seen, instead of
		// every frame.
		if (GameManager.teleportEnabled && !gui_teleport.active)
		{
			gui_teleport.SetActiveRecursively(true);
			tports_left.text = GameManager.teleports.ToString().PadLeft(2, '0');
		}
		if (GameManager.mirrorEnabled && !gui_mirror.active)
		{
			gui_mirror.active = true;
		}
		if (GameManager.superjumpEnabled && !gui_superjump.active)
		{
			gui_superjump.active = true;
		}
		this.DisplayScore();
	}
	
	public void  DisplayScore ()
	{
		// PadLeft sets a minimum width and never truncates. A score of 1234 shows as 00001234,
		// while a nine-digit score shows in full.
		this.rotScore.text = GameManager.rotScore.ToString().PadLeft(8, '0');
		this.bonScore.text = GameManager.bonScore.ToString().PadLeft(8, '0');
		this.bon100.text = GameManager.bon100.ToString().PadLeft(2, '0');
		this.bon500.text = GameManager.bon500.ToString().PadLeft(2, '0');
		this.bon5000.text = GameManager.bon5000.ToString().PadLeft(2, '0');
		this.ht.text = GameManager.hangTime.ToString().PadLeft(2, '0');
		this.ht_A.text = GameManager.hangTimeA.ToString().PadLeft(2, '0');
		this.ht_I.text = GameManager.hangTimeI.ToString().PadLeft(2, '0');
		this.sspin.text = GameManager.superSpin.ToString().PadLeft(2, '0');
		// The teleport count is refreshed only while teleport is enabled, since its label stays
		// hidden otherwise.
		if (GameManager.teleportEnabled)
		{
			tports_left.text = GameManager.teleports.ToString().PadLeft(2, '0');
		}
	}
}
