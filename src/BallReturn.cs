/*
 * Moves any collider whose name contains "Pinball" to one fixed world position when it enters this
 * trigger.
 */
using System;
using UnityEngine;

[Serializable]
public class BallReturn : MonoBehaviour
{
	public void OnTriggerEnter(Collider other)
	{
		if (other.name.IndexOf("Pinball") > -1)
		{
			other.transform.position = new Vector3(26.3213f * -1, 6.224166f * -1, 43.32477f);
		}
	}

	public void Main()
	{
	}
}
