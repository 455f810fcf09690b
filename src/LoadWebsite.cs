/*
 * Opens a fixed web page in the browser when this object is clicked.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadWebsite : MonoBehaviour
{
	public void  OnMouseDown()
	{
		Application.OpenURL("http://games.example/");
	}

	public void  Main()
	{
	}
}
