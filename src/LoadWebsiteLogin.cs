/*
 * Start waits a frame at a time until GameManager.instance exists, then ends. A click on the
 * object opens a fixed web page.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LoadWebsiteLogin : MonoBehaviour
{
	public System.Collections.IEnumerator Start()
	{
		while (GameManager.instance == null)
		{
			yield return 0;
		}
	}

	public void  OnMouseDown()
	{
		Application.OpenURL("http://games.example/");
	}

	public void  Main()
	{
	}
}
