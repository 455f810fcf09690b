/*
 * Releasing the mouse on this object loads the scene named "_Demo".
 */
using UnityEngine;

[System.Serializable]
public class demo : MonoBehaviour {
	
	public void OnMouseUp () {
		Application.LoadLevel("_Demo");
	}
	
	public void Main () {
	}

}
