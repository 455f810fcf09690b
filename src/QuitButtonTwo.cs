/*
 * Quits the application when this object is clicked.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class QuitButtonTwo : MonoBehaviour
{
	public virtual void OnMouseDown()
	{
		Application.Quit();
	}

	public virtual void Main()
	{
	}
}
