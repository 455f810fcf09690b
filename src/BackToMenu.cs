/*
 * Loads the scene named _Title when the mouse is released over this object.
 */
using System;
using UnityEngine;

[Serializable]
public class BackToMenu : MonoBehaviour
{
	public void OnMouseUp()
	{
		Application.LoadLevel("_Title");
	}

	public void Main()
	{
	}
}
