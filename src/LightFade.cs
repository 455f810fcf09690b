/*
 * Fades the light from overbright white to black. lightfade starts at 2, falls by one per second
 * and is clamped to the range 0 to 2, so the color reaches black after two seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class LightFade : MonoBehaviour {
	public float lightfade;
	
	
	internal void  InitializeFields ()
	{
		this.lightfade = 2;
	}
	
	
	public LightFade ()
	{
		InitializeFields();
	}
	
	public void  Update ()
	{
		light.color = new Color(lightfade, lightfade, lightfade, 1);
		this.lightfade -= Time.deltaTime;
		this.lightfade = Mathf.Clamp(lightfade, 0, 2);
	}
}
