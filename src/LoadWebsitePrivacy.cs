/*
 * Opens the privacy web page when this object is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadWebsitePrivacy : MonoBehaviour
{
	public void  OnMouseDown()
	{
		Application.OpenURL("http://games.example/privacy.aspx");
	}

	public void  Main()
	{
	}
}
