/*
 * Acts as the startup gate: it stops the music and reads the stored user id and email. The title
 * scene loads, with music restarted, only when DHS.getMac accepts that id against the value
 * SetupHS reads from this machine. Every other case loads the registration scene.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CheckHS : MonoBehaviour
{
	private object hs;

	private object e;

	public static bool done = false;

	public virtual void Start()
	{
		GameManager.instance.music_stop();
		string userid = PlayerPrefs.GetString("userid");
		string emailaddress = PlayerPrefs.GetString("email");
		UnityScript.Lang.Array a1 = new UnityScript.Lang.Array();
		a1 = ((UnityScript.Lang.Array)((System.Array)(userid.ToString().Split(char.Parse("-")))));
		if (a1.length < 1)
		{
			Application.LoadLevel("_Register");
		}

		// Missing preferences read as empty strings, so a player who never registered goes
		// straight to registration.
		if (userid != "" && emailaddress != "")
		{
			if (DHS.getMac(userid, SetupHS.SetUpHS(), emailaddress) != 0)
			{
				GameManager.instance.music_start();
				Application.LoadLevel("_Title");
			}
			else
			{
				Application.LoadLevel("_Register");
			}

		}
		else
		{
			Application.LoadLevel("_Register");
		}

	}

	public virtual void Main()
	{
	}
}
