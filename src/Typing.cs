/*
 * Keeps one static name for the input that currently has typing focus. SetFocus scripts set it
 * through GotTypingFocus, CanIType lets a field ask whether it holds the focus, and
 * ClearTypingFocus sets the name to null.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Typing : MonoBehaviour
{
	public static string whichField = "";

	public static void GotTypingFocus(object which)
	{
		Typing.whichField = ((string)(UnityRuntimeServices.ImplicitCast(which, typeof(string))));
	}

	public static bool CanIType(object me)
	{
		if (RuntimeServices.EqualityOperator(me, Typing.whichField))
		{
			return true;
		}
		else
		{
			return false;
		}

	}

	public static void ClearTypingFocus()
	{
		Typing.whichField = null;
	}

	public virtual void Main()
	{
	}
}
