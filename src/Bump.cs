/*
 * Plays this object's audio on every collision and logs the time.
 */
using System;
using UnityEngine;

[Serializable]
public class Bump : MonoBehaviour
{
	public void OnCollisionEnter(Collision collision)
	{
		audio.Play();
		Debug.Log(("Bump " + Time.time));
	}

	public void Main()
	{
	}
}
