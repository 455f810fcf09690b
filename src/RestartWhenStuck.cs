/*
 * Watches the car's wheel colliders and puts the car back once it has been airborne or stuck for
 * more than stuckTimeLimit seconds. It moves the car to startPosition if one is set; otherwise it
 * lifts the car 3 units and straightens it. Either way it zeroes both velocities. Main collects
 * the wheels that the Update checks read.
 */
using System;
using UnityEngine;

[Serializable]
public class RestartWhenStuck : MonoBehaviour {
	private float stuckTime;
	
	private Component[] wheels;
	
	public float stuckTimeLimit;
	
	public Transform startPosition = null;
	
	
	internal void  InitializeFields ()
	{
		this.stuckTime = 0f;
		this.stuckTimeLimit = 6f;
	}
	
	
	public RestartWhenStuck ()
	{
		InitializeFields();
	}
	
	public void  Update ()
	{
		// The timer grows only while the condition holds. Any frame with a grounded, moving car
		// resets it, so the 6 seconds must be continuous.
		if (!this.IsAnyWheelGrounded() || this.IsCarStuck())
		{
			this.stuckTime += Time.deltaTime;
			if (this.stuckTime > this.stuckTimeLimit)
			{
				this.ResetCar();
				this.stuckTime = 0f;
			}
		}
		else
		{
			this.stuckTime = 0f;
		}
	}
	
	public bool  IsCarStuck ()
	{
		float totalWheelRPMAbs;
		totalWheelRPMAbs = 0f;
		for (int i = 0; i < this.wheels.Length; i++)
		{
			totalWheelRPMAbs += Mathf.Abs(((WheelCollider)this.wheels[i]).rpm);
		}
		totalWheelRPMAbs /= this.wheels.Length;
		// Stuck means the wheels spin above 10 rpm on average while the body barely moves (squared
		// speed below 0.01). For example, wheels at 40 rpm with zero velocity count as stuck,
		// while an average of 5 rpm does not.
		bool stuck = totalWheelRPMAbs > 10;
		if (totalWheelRPMAbs > 10)
		{
			stuck = rigidbody.velocity.sqrMagnitude < 0.01f;
		}
		return stuck;
	}
	
	public bool  IsAnyWheelGrounded ()
	{
		for (int i = 0; i < this.wheels.Length; i++)
		{
			if (((WheelCollider)this.wheels[i]).isGrounded)
			{
				return true;
			}
		}
		return false;
	}
	
	public void  ResetCar ()
	{
		if (startPosition)
		{
			transform.position = startPosition.position;
			transform.rotation = startPosition.rotation;
		}
		else
		{
			transform.position += new Vector3(0, 3, 0);
			transform.rotation = Quaternion.identity;
		}
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	public void  Main ()
	{
		// wheels stays unset until this runs, and both checks in Update read it.
		this.wheels = GetComponentsInChildren(typeof(WheelCollider));
	}
}
