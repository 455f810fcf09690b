/*
 * Sets the shared GameManager.colliding flag on any collision; nothing here clears it.
 */
using System;
using UnityEngine;

[Serializable]
public class CamCollider : MonoBehaviour
{
	public void OnCollisionEnter(Collision collision)
	{
		GameManager.colliding = true;
	}

	public void Main()
	{
	}
}
