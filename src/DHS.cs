/*
 * Checks a dash-separated registration id against a machine value. Each group is reversed and
 * parsed as a number, then lowered by the email's length into one character. The first twelve
 * characters are reordered and reversed before the comparison. rev reverses a string, and rpad
 * left-pads it with zeros.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class DHS : MonoBehaviour
{
	public static int getMac(object ser, object ma, object email)
	{
		var l = RuntimeServices.GetProperty(ser, "Length");
		var le = RuntimeServices.GetProperty(email, "Length");
		// Ids shorter than 46 or longer than 61 characters fail before any parsing.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", l, 46)) || RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", l, 61)))
		{
			return 0;
		}

		var important = "";
		UnityScript.Lang.Array a1 = new UnityScript.Lang.Array();
		a1 = ((UnityScript.Lang.Array)((System.Array)(ser.ToString().Split(char.Parse("-")))));
		var i = 0;
		var ii = 0;
		for (i = 0; i < a1.length; i++)
		{
			// Each group is read back to front: "801" becomes 108, and with a 10-character email
			// 108 − 10 = 98 becomes the character 'b'. A non-digit group makes int.Parse throw.
			ii = int.Parse(DHS.rev(a1[i]));
			important = RuntimeServices.op_Addition(important, (object)Convert.ToChar(RuntimeServices.InvokeBinaryOperator("op_Subtraction", ii, le)));
		}

		var new_ma = "";
		// Only the first twelve decoded characters count, and fewer makes Substring throw. For
		// example, "abcdefghijkl" becomes "ghijklabcdef", and rev then gives "fedcbalkjihg".
		new_ma = RuntimeServices.op_Addition(important.Substring(6, 6), important.Substring(0, 6));
		var ma_is = DHS.rev(new_ma);
		if (RuntimeServices.EqualityOperator(ma_is, ma))
		{
			return 1;
		}

		return 0;
	}

	public static string rev(object txtt)
	{
		var ot = "";
		// Counts down from the last index to 0, so an empty input returns an empty string.
		var tt = RuntimeServices.InvokeBinaryOperator("op_Subtraction", RuntimeServices.GetProperty(txtt, "Length"), 1);
		var i = tt;
		while (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThanOrEqual", i, 0)))
		{
			ot = ((string)(UnityRuntimeServices.ImplicitCast(RuntimeServices.InvokeBinaryOperator("op_Addition", ot, RuntimeServices.Invoke(txtt, "Substring", new object[]{i, 1})), typeof(string))));
			i = RuntimeServices.InvokeBinaryOperator("op_Subtraction", i, 1);
		}

		return ot;
	}

	public static string rpad(object txtt, object numm)
	{
		var f = RuntimeServices.GetProperty(txtt, "Length");
		// Pads with zeros up to numm, so "42" with 5 gives "00042". Text already longer than numm
		// is returned uncut.
		var g = RuntimeServices.InvokeBinaryOperator("op_Subtraction", numm, f);
		var tm = "";
		for (var i = 0; RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_LessThan", i, g)); i++)
		{
			tm = RuntimeServices.op_Addition(tm, "0");
		}

		tm = ((string)(UnityRuntimeServices.ImplicitCast(RuntimeServices.InvokeBinaryOperator("op_Addition", tm, txtt), typeof(string))));
		return tm;
	}

	public virtual void Main()
	{
	}
}
