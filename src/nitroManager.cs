/*
 * Runs the nitro boost once it is enabled. Holding "nitro" sets GameManager.nitro to 2.5 and
 * drains nitroTime at 20 per second. Releasing it refills nitroTime at 2 per second up to 50, or
 * at 1 per second after it has run out. The whole-number part of nitroTime sets the gauge
 * texture's frame.
 */
using System;
using UnityEngine;

[Serializable]
public class nitroManager : MonoBehaviour
{
	public void  Start()
	{
		transform.guiTexture.enabled = false;
		GameManager.nitroEnabled = false;
	}

	public void  Update()
	{
		if (GameManager.nitroEnabled)
		{
			if (!transform.guiTexture.enabled)
			{
				transform.guiTexture.enabled = true;
			}
			
			if (GameManager.nitroTime > 0)
			{
				if (Input.GetButton("nitro"))
				{
					// A full gauge of 50 lasts 2.5 s of boost.
					GameManager.nitroTime -= Time.deltaTime * 20;
					GameManager.nitro = 2.5f;
				}
				else
				{
					if (GameManager.nitroTime < 50)
					{
						GameManager.nitroTime += Time.deltaTime * 2;
					}
					GameManager.nitro = 1;
				}
			}
			else
			{
				// Once drained to zero or below, boosting stops until the slower refill lifts
				// nitroTime above zero again.
				if (GameManager.nitroTime < 50)
				{
					GameManager.nitroTime += Time.deltaTime;
				}
				GameManager.nitro = 1;
			}
			int tFrame = (int)GameManager.nitroTime;
			Texture nitroTexture = transform.guiTexture.texture;
			// This relies on the texture type exposing a settable int "frame" property, set by
			// reflection. The gauge frame runs from about 0 to 50.
			nitroTexture.GetType().GetProperty("frame").SetValue(nitroTexture, tFrame, null);
		}
	}

	public void  Main()
	{
	}
}
