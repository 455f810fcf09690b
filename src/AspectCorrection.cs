/*
 * Stretches a GUI element's horizontal scale so that its texture keeps its own width-to-height
 * ratio on the main camera's screen. This happens once on Awake, or whenever RefreshAspect is
 * called again.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class AspectCorrection : MonoBehaviour
{
	public virtual void Awake()
	{
		this.RefreshAspect();
	}

	public virtual void RefreshAspect()
	{
		float aspect = 1f / Camera.main.aspect;
		// The x scale is y scale × (1 / camera aspect) × texture width ÷ texture height. For
		// example, y 0.5, aspect 1.6 (factor 0.625) and a 256×128 texture give 0.3125 × 256 ÷ 128
		// = 0.625.
		object scale = RuntimeServices.InvokeBinaryOperator("op_Division", RuntimeServices.InvokeBinaryOperator("op_Multiply", this.transform.localScale.y * aspect, RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.guiElement, "texture"), "width")), RuntimeServices.GetProperty(RuntimeServices.GetProperty(this.guiElement, "texture"), "height"));
		// localScale is a struct value, so a copy is edited and then assigned back; changing the
		// property's x directly would not reach the transform.
		var nscale = this.transform.localScale;
		nscale.x = RuntimeServices.UnboxSingle(scale);
		this.transform.localScale = nscale;
		this.transform.position = this.transform.localPosition;
	}

	public virtual void Main()
	{
	}
}
