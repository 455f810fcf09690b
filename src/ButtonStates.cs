/*
 * Swaps this GUI texture to the over image when the mouse enters the object and back to the normal
 * image when it leaves.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class ButtonStates : MonoBehaviour
{
	public Texture normal;

	public Texture over;

	public virtual void OnMouseEnter()
	{
		this.guiTexture.texture = over;
	}

	public virtual void OnMouseExit()
	{
		this.guiTexture.texture = normal;
	}

	public virtual void Main()
	{
	}
}
