/*
 * Loads the "_Instructions" scene when a mouse click on this object is released.
 */
using System;
using UnityEngine;

[Serializable]
public class Instructions : MonoBehaviour
{
	public void  OnMouseUp()
	{
		Application.LoadLevel("_Instructions");
	}

	public void  Main()
	{
	}
}
