/*
 * Logs the name of each collider that starts touching this body, with the game time.
 */
using UnityEngine;

[System.Serializable]
public class carbody_collider : MonoBehaviour {
	
	public void OnCollisionEnter(Collision collision) 
	{
		Debug.Log("Car Body On : " + collision.collider.name + "    " + Time.time);
	}

	public void Main () {
	
	}

}
