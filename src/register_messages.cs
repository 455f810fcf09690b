/*
 * Fills the registration message text on Awake with a fixed welcome, activation and privacy
 * notice, built by appending three paragraphs.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class register_messages : MonoBehaviour
{
	public GUIText message1;

	public virtual void Awake()
	{
		string msg;
		msg = "Thanks for buying StuntMANIA!\n\nWe require you to activate this copy now by filling in your details as requested below.\n";
		msg += "Please choose your high score name carefully, as you may not be able to change it.\n\n";
		msg += "If you would like to know more about our privacy standards, please\n click this text to visit our website and read our privacy statement.\n";
		message1.text = msg;
	}

	public virtual void Main()
	{
	}
}
