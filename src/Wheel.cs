/*
 * Simulates raycast wheel suspension and tire friction on the root rigidbody at each physics step.
 * A ray cast downward, up to suspensionRange plus wheelRadius long, looks for ground. On a hit it
 * applies spring, damping, forward and sideways friction forces at the hit point. Driven wheels
 * pass their drag to car's motor, and the graphic is placed at the contact point. Touching an
 * object whose name contains Level clears the jumping, resetting and mirroring flags. With no hit,
 * the graphic hangs at full suspension and wheeloff is set. FixedUpdate uses the parent, graphic
 * and circumference that Main caches.
 */
using System;
using UnityEngine;

[Serializable]
public class Wheel : MonoBehaviour {
	/// <summary>
	/// Shared by all wheels, so it holds whichever wheel ran last this physics step.
	/// </summary>
	public static bool wheeloff = false;
	
	private RaycastHit hit;
	
	private Rigidbody parent;
	
	private Transform graphic;
	
	private float wheelCircumference;
	
	public float mass;
	
	public float wheelRadius;
	
	public float suspensionRange;
	
	public float suspensionForce;
	
	public float suspensionDamp;
	
	public float compressionFrictionFactor;
	
	public float sidewaysFriction;
	
	public float sidewaysDamp;
	
	public float sidewaysSlipVelocity;
	
	public float sidewaysSlipForce;
	
	public float sidewaysSlipFriction;
	
	public float sidewaysStiffnessFactor;
	
	public float forwardFriction;
	
	public float forwardSlipVelocity;
	
	public float forwardSlipForce;
	
	public float forwardSlipFriction;
	
	public float forwardStiffnessFactor;
	
	public float frictionSmoothing = 1f;
	
	private float usedSideFriction;
	
	private float usedForwardFriction;
	
	private float sideSlip;
	
	private float forwardSlip;
	
	public Car car;
	
	public bool driven;
	
	public float speed;
	
	public bool brake;
	
	public bool skidbrake;
	
	
	internal void  InitializeFields ()
	{
		this.wheelCircumference = 0f;
		this.usedSideFriction = 0f;
		this.usedForwardFriction = 0f;
		this.sideSlip = 0f;
		this.forwardSlip = 0f;
		this.mass = 1;
		this.wheelRadius = 0f;
		this.suspensionRange = 0f;
		this.suspensionForce = 0f;
		this.suspensionDamp = 0f;
		this.compressionFrictionFactor = 0f;
		this.sidewaysFriction = 0f;
		this.sidewaysDamp = 0f;
		this.sidewaysSlipVelocity = 0f;
		this.sidewaysSlipForce = 0f;
		this.sidewaysSlipFriction = 0f;
		this.sidewaysStiffnessFactor = 0f;
		this.forwardFriction = 0f;
		this.forwardSlipVelocity = 0f;
		this.forwardSlipForce = 0f;
		this.forwardSlipFriction = 0f;
		this.forwardStiffnessFactor = 0f;
		this.frictionSmoothing = 1;
		this.driven = false;
		this.speed = 0f;
		this.brake = false;
		this.skidbrake = false;
	}
	
	
	public Wheel ()
	{
		InitializeFields();
	}
	
	public void  FixedUpdate ()
	{
		Vector3 down;
		float compression;
		Vector3 springForce;
		Vector3 dampForce;
		Vector3 hitPointVelocity;
		Vector3 localVelDamper;
		float speedDif;
		float forceFric;
		Vector3 forceForward;
		float localVelLat;
		float latForceFric;
		Vector3 latForce;
		Vector3 latDampForce;
		down = transform.TransformDirection(Vector3.down);
		// Hits on the car's own hierarchy are ignored by comparing roots, so the ray cannot land
		// on the car's body.
		if (Physics.Raycast(transform.position, down, out this.hit, suspensionRange + wheelRadius) && hit.collider.transform.root != transform.root)
		{
			// IndexOf above -1 means Level appears anywhere in the hit object's name.
			if (hit.transform.name.IndexOf("Level") > -1 && GameManager.jumping)
			{
				GameManager.jumping = false;
			}
			if (hit.transform.name.IndexOf("Level") > -1 && GameManager.resetting)
			{
				GameManager.resetting = false;
			}
			if (hit.transform.name.IndexOf("Level") > -1 && GameManager.mirroring)
			{
				GameManager.mirroring = false;
			}
			Wheel.wheeloff = false;
			hitPointVelocity = this.parent.GetPointVelocity(hit.point);
			// The compression runs from 0 at full reach to 1 at contact; a hit at half the
			// range gives 0.5.
			compression = hit.distance / (suspensionRange + wheelRadius);
			compression = compression * -1 + 1;
			// The spring pushes against the ray direction and scales linearly. For example,
			// compression 0.5 with suspensionForce 1000 gives 500 along the wheel's up.
			springForce = -down * compression * suspensionForce;
			localVelDamper = transform.InverseTransformDirection(hitPointVelocity);
			// Only the local y, the suspension axis, is kept, so this force resists only
			// compression speed.
			localVelDamper.z = localVelDamper.x = 0;
			dampForce = transform.TransformDirection(localVelDamper) * suspensionDamp * -1;
			// The difference between the ground point's forward speed and the wheel's own rolling
			// speed.
			speedDif = transform.InverseTransformDirection(hitPointVelocity).z - speed;
			// Blends toward slip friction by the square of the last step's slip. A slip of 0.5
			// goes a quarter of the way.
			forceFric = Mathf.Lerp(this.forwardFriction, this.forwardSlipFriction, this.forwardSlip * this.forwardSlip);
			// A compressionFrictionFactor of 0 ignores compression, while 1 scales the friction
			// fully by it.
			forceFric = Mathf.Lerp(forceFric, forceFric * compression * 1, this.compressionFrictionFactor);
			if (this.frictionSmoothing > 0)
			{
				// With frictionSmoothing 1 and a fixedDeltaTime of 0.02, the used friction moves
				// 2% toward the target per step. At 0 or below it jumps straight there.
				this.usedForwardFriction = Mathf.Lerp(usedForwardFriction, forceFric, Time.fixedDeltaTime / frictionSmoothing);
			}
			else
			{
				this.usedForwardFriction = forceFric;
			}
			forceForward = transform.TransformDirection(new Vector3(0, 0, speedDif * -1)) * this.usedForwardFriction;
			// The slip for the next step blends force-based and velocity-based slip by
			// forwardStiffnessFactor.
			this.forwardSlip = Mathf.Lerp(forceForward.magnitude / this.forwardSlipForce, speedDif / this.forwardSlipVelocity, this.forwardStiffnessFactor);
			localVelLat = transform.InverseTransformDirection(hitPointVelocity).x;
			latForceFric = Mathf.Lerp(this.sidewaysFriction, this.sidewaysSlipFriction, this.sideSlip * this.sideSlip);
			latForceFric = Mathf.Lerp(latForceFric, latForceFric * compression * 1, this.compressionFrictionFactor);
			if (this.frictionSmoothing > 0)
			{
				this.usedSideFriction = Mathf.Lerp(usedSideFriction, latForceFric, Time.fixedDeltaTime / frictionSmoothing);
			}
			else
			{
				this.usedSideFriction = latForceFric;
			}
			latForce = transform.TransformDirection(new Vector3(localVelLat * -1, 0, 0)) * this.usedSideFriction;
			this.sideSlip = Mathf.Lerp(latForce.magnitude / this.sidewaysSlipForce, localVelLat / this.sidewaysSlipVelocity, this.sidewaysStiffnessFactor);
			localVelDamper = transform.InverseTransformDirection(hitPointVelocity);
			// Keeps only the local x, so this damping acts purely sideways.
			localVelDamper.z = localVelDamper.y = 0;
			latDampForce = transform.TransformDirection(localVelDamper) * this.sidewaysDamp * -1;
			// nitro multiplies only the forward friction force, not the spring or sideways forces.
			parent.AddForceAtPosition(springForce + dampForce + forceForward * GameManager.nitro + latForce + latDampForce, hit.point);
			if (driven)
			{
				// Driven wheels hand their speed difference to the car's motor. Undriven wheels
				// take on the ground speed directly by adding speedDif.
				car.AddForceOnMotor(speedDif * this.usedForwardFriction * Time.fixedDeltaTime);
			}
			else
			{
				this.speed += speedDif;
			}
			// The graphic sits at the contact point, raised by the wheel radius along the ray.
			this.graphic.position = transform.position + down * (hit.distance - wheelRadius);
		}
		else
		{
			this.graphic.position = transform.position + down * suspensionRange;
			Wheel.wheeloff = true;
		}
		// Degrees per step are 360 times revolutions per second times the step. For example,
		// radius 0.5 gives a circumference of about 3.14, and speed 6.28 gives 2 revolutions per
		// second, or 14.4 degrees per 0.02 step.
		graphic.transform.Rotate(360 * (this.speed / this.wheelCircumference) * Time.fixedDeltaTime, 0, 0);
	}
	
	/// <summary>
	/// Caches the root rigidbody, the Graphic child and the circumference that FixedUpdate needs.
	/// </summary>
	public void  Main ()
	{
		this.parent = transform.root.rigidbody;
		this.graphic = transform.FindChild("Graphic");
		this.wheelCircumference = this.wheelRadius * Mathf.PI * 2;
	}
}
