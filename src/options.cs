/*
 * Clicking this object loads the scene named _Options.
 */
using System;
using UnityEngine;

[Serializable]
public class options : MonoBehaviour {
	public void OnMouseUp()
	{
		Application.LoadLevel("_Options");
	}
}
