/*
 * Keeps a blink interval and a text anchor for the Start coroutine; the constructor sets interval
 * back to its 0.5 default.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Runtime.CompilerServices;

[Serializable]
public class BlinkText : MonoBehaviour
{
	public float interval = 0.5f;

	public Transform textAnchor;

	public BlinkText()
	{
		InitializeFields();
	}

	public virtual IEnumerator Start()
	{
		return new CompilerGenerated.BlinkTextStart(this);
	}

	public void Main()
	{
	}

	internal void InitializeFields()
	{
		interval = 0.5f;
	}
}
