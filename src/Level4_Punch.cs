/*
 * Moves its object to a fixed spot at start. When a collider enters its trigger, it plays the root
 * animation and sets the z velocity of the entering root rigidbody to -50, keeping x and y.
 * move_puncher shifts the object's local z back by the given amount.
 */
using System;
using UnityEngine;

[Serializable]
public class Level4_Punch : MonoBehaviour {
	private bool punching;
	
	
	internal void  InitializeFields ()
	{
		this.punching = false;
	}
	
	
	public Level4_Punch ()
	{
		InitializeFields();
	}
	
	public void  Start ()
	{
		// A fixed world position, with the x and y coordinates negated.
		transform.position = new Vector3(26.43706f*-1, 6.104779f*-1, 52.62513f);
	}
	
	public void  OnTriggerEnter ( Collider other  )
	{
		transform.root.animation.Play();
		int pushSpeed;
		pushSpeed = -50;
		Vector3 velocity;
		// Velocity is a struct copy, so it is changed and then assigned back.
		velocity = other.transform.root.rigidbody.velocity;
		velocity.z = pushSpeed;
		other.transform.root.rigidbody.velocity = velocity;
	}
	
	public void  move_puncher ( object m  )
	{
		object newZ;
		// m is subtracted through the runtime operator. For example, z 10 with m 2 gives 8.
		newZ = Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Subtraction", transform.localPosition.z, m);
		Vector3 position;
		position = transform.localPosition;
		position.z = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(newZ);
		transform.localPosition = position;
	}
}
