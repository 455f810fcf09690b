/*
 * Turns the object about its local up axis at 25 degrees a second. It reads and writes the angle
 * in GameManager.car_spin, so the rotation is shared through GameManager.
 */
using UnityEngine;

[System.Serializable]
public class menu_carSpin : MonoBehaviour {
	
	public void Update () {
		
		transform.rotation = GameManager.car_spin;
		transform.Rotate(Vector3.up * Time.deltaTime * 25);
		GameManager.car_spin = transform.rotation;
		
	}

	public void Main () {
	}

}
