/*
 * Every physics step this copies a reference wheel's local position, with z shifted by 0.05, and
 * its world rotation onto a child "Graphic" transform, which Main must find first.
 */
using UnityEngine;

[System.Serializable]
public class Wheel_Truck_Middle : MonoBehaviour {
	
	private Transform graphic;
	public Transform wheel_to_match;
	public int dif = 0;
	
	public void Start () {
	
	}

	public void FixedUpdate () {
	
		graphic.localPosition = wheel_to_match.transform.localPosition;
		
		float c = wheel_to_match.transform.localPosition.z + 0.05f;
		Vector3 position = graphic.localPosition;
		position.z = c;
		graphic.localPosition = position;
		
		graphic.transform.rotation = wheel_to_match.transform.rotation;

	}

	public void Main () {
		graphic = transform.FindChild("Graphic");
	}
}
