/*
 * At Start, sets this renderer's material from GameManager.env_choice: values 1 to 4 select cube1
 * to cube4, and any other value leaves the current material unchanged.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class swapCubeMap : MonoBehaviour
{
	public Material cube1;

	public Material cube2;

	public Material cube3;

	public Material cube4;

	public virtual void Start()
	{
		this.swap();
	}

	public virtual void swap()
	{
		var tmpenv = GameManager.env_choice;
		if (tmpenv == 1)
		{
			this.renderer.material = cube1;
		}
		else if (tmpenv == 2)
		{
			this.renderer.material = cube2;
		}
		else if (tmpenv == 3)
		{
			this.renderer.material = cube3;
		}
		else if (tmpenv == 4)
		{
			this.renderer.material = cube4;
		}

	}

	public virtual void Main()
	{
	}
}
