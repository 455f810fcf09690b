/*
 * Releasing the mouse on this object loads the scene named "_Quit".
 */
using UnityEngine;

[System.Serializable]
public class quitscreen : MonoBehaviour {
	
	public void OnMouseUp () {
		Application.LoadLevel("_Quit");
	}
	
	public void Main () {
	}

}
