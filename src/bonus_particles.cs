/*
 * Destroys its object once its particle emitter has had more than 400 live particles and then
 * falls below 10.
 */
using UnityEngine;

[System.Serializable]
public class bonus_particles : MonoBehaviour {
	
	private bool done = false;

	public void Update () {
		
		if (transform.particleEmitter.particleCount > 400)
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
