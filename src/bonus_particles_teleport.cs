/*
 * Destroys its object once its particle emitter has had more than 150 live particles and then
 * falls below 10.
 */
using UnityEngine;

[System.Serializable]
public class bonus_particles_teleport : MonoBehaviour {
	
	private bool done = false;

	public void Update () {
		
		if (transform.particleEmitter.particleCount > 150)
		{
			done = true;
		}
		if(transform.particleEmitter.particleCount < 10 && done)
		{
			Destroy(transform.gameObject);
		}
		
	}

	public void Main () {
	
	}

}
