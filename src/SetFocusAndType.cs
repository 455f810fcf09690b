/*
 * Works like SetFocus, except it clears this object's own GUI text rather than a separate textbox.
 * A click passes who to Typing, empties the prompt if present and swaps the on and off box
 * textures between the two fields.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SetFocusAndType : MonoBehaviour
{
	private bool startTyping;

	public string who;

	public string message;

	public Transform textbox_mine;

	public Transform textbox_other;

	public Texture2D text_box_on;

	public Texture2D text_box_off;

	public SetFocusAndType()
	{
		this.startTyping = false;
		this.who = "";
		this.message = "";
	}

	public virtual void OnMouseDown()
	{
		Typing.GotTypingFocus(who);
		if (this.guiText.text.IndexOf("Click here to enter ") > -1)
		{
			this.guiText.text = "";
		}

		this.textbox_mine.guiTexture.texture = text_box_on;
		this.textbox_other.guiTexture.texture = text_box_off;
	}

	public virtual void Main()
	{
	}
}
