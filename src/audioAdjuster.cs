/*
 * Each release of the ToggleSound button mutes all audio if volume is above zero, otherwise
 * restores it to 1.
 */
using UnityEngine;

[System.Serializable]
public class audioAdjuster : MonoBehaviour {

	public void Update () {
	
		if(Input.GetButtonUp("ToggleSound"))
		{
			if(AudioListener.volume > 0)
			{
				AudioListener.volume = 0;
			}
			else
			{
				AudioListener.volume = 1;
			}
		}

	}

	public void Main () {
	
	}

}
