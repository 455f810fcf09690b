/*
 * Handles score submission. Start stores the SetupHS machine value in the static ma. A click
 * checks both text fields and shows a red message if either is empty or still prompting. Otherwise
 * a coroutine waits five seconds and returns to the title scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SendHS : MonoBehaviour
{
	public GUIText email;

	public GUIText lname;

	public GUIText Feedback2;

	public static string ma = "";

	public virtual void Start()
	{
		ma = ((string)(UnityRuntimeServices.ImplicitCast(SetupHS.SetUpHS(), typeof(string))));
	}

	public virtual void OnMouseDown()
	{
		// Text that still contains "Click here" is treated the same as an empty field.
		if (email.text == "" || lname.text == "" || email.text.IndexOf("Click here") > -1 || lname.text.IndexOf("Click here") > -1)
		{
			Feedback2.text = "Please enter a valid email address and high scores name\nand try again.";
			Feedback2.material.color = Color.red;
		}
		else
		{
			StartCoroutine(PostHS());
		}

	}

	public virtual IEnumerator PostHS()
	{
		Debug.Log("Posting HS");
		yield return new WaitForSeconds(5);
		Application.LoadLevel("_Title");
	}

	public virtual void Main()
	{
	}
}
