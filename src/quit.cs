/*
 * Releasing the mouse on this object calls Application.Quit to end the player.
 */
using UnityEngine;

[System.Serializable]
public class quit : MonoBehaviour {
	
	public void OnMouseUp () {
		Application.Quit();
	}
	
	public void Main () {
		
	}

}
