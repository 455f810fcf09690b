using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The logging part of GameManager, and the values that the scores scene reads from it.
/// </summary>
public partial class GameManager {
	/// <summary>
	/// Sent with every posted score.
	/// </summary>
	public static int sequence = 0;
	
	/// <summary>
	/// Text and place of the lastscore label on the scores scene.
	/// </summary>
	public static string last_name = "";
	
	public static float last_x = 0f;
	
	public static float last_y = 0f;
	
	
	/// <summary>
	/// The logging coroutine: writes the game's version and the stored userid to the log.
	/// </summary>
	public IEnumerator  addlog ()
	{
		Debug.Log("version " + GameManager.version + " userid " + PlayerPrefs.GetString("userid"));
		yield break;
	}
}
