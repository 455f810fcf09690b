/*
 * Plays the object's default animation at start and replays it whenever it stops, so it loops.
 */
using UnityEngine;

[System.Serializable]
public class bonus_Repeat : MonoBehaviour {
	
	public void Start()
	{
		animation.Play();
	}

	public void Update () {
				
		if(!animation.isPlaying)
		{
			animation.Play();
		}

	}

	public void Main () {
	
	}

}
