/*
 * Loads the _Scores scene when a mouse click on this object is released.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class scores : MonoBehaviour
{
	public virtual void OnMouseUp()
	{
		Application.LoadLevel("_Scores");
	}

	public virtual void Main()
	{
	}
}
