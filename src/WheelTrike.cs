/*
 * Simulates one wheel of a raycast vehicle. Each physics step it casts a ray down from the wheel.
 * On a hit it applies spring, damping, forward and sideways friction to the root rigidbody at the
 * contact point. It then places and spins a child "Graphic" transform. Main must run first to
 * cache the rigidbody, the graphic and the circumference. Driven wheels pass their speed
 * difference to the car's AddForceOnMotor, while undriven wheels take it into speed.
 */
using UnityEngine;

[System.Serializable]
public class WheelTrike : MonoBehaviour {
	
	/// <summary>
	/// Static, so every wheel writes the same flag; after a step it holds the result of whichever
	/// wheel ran last.
	/// </summary>
	public static bool wheeloff = false;
	private RaycastHit hit;
	private Rigidbody parent;
	private Transform graphic;

	public float mass = 1.0f;
	public float wheelRadius = 0.0f;
	
	public float suspensionRange = 0.0f;
	public float suspensionForce = 0.0f;
	public float suspensionDamp = 0.0f;
	public float compressionFrictionFactor = 0.0f;
	
	public float sidewaysFriction = 0.0f;
	public float sidewaysDamp = 0.0f;
	public float sidewaysSlipVelocity = 0.0f;
	public float sidewaysSlipForce = 0.0f;
	public float sidewaysSlipFriction = 0.0f;
	public float sidewaysStiffnessFactor = 0.0f;
	private float wheelCircumference = 0.0f;
	private float usedSideFriction = 0.0f;
	
	public float forwardFriction = 0.0f;
	public float forwardSlipVelocity = 0.0f;
	public float forwardSlipForce = 0.0f;
	public float forwardSlipFriction = 0.0f;
	public float forwardStiffnessFactor = 0.0f;
	private float usedForwardFriction = 0.0f;
	public float frictionSmoothing = 1.0f;
	
	private float sideSlip = 0.0f;
	private float forwardSlip = 0.0f;
	
	public CarTrike car;
	public bool driven = false;
	public float speed = 0.0f;
	public bool brake = false;
	public bool skidbrake = false;
	
	/// <summary>
	/// Runs once per physics step, which Time.fixedDeltaTime measures.
	/// </summary>
	public void FixedUpdate() {
		Vector3 down = transform.TransformDirection (Vector3.down);
		// The ray reaches suspensionRange + wheelRadius, and hits on colliders under this
		// vehicle's own root are ignored.
		if (Physics.Raycast (transform.position, down, out hit, 
             	suspensionRange + wheelRadius) && (hit.collider.transform.root != transform.root))
			{
			// A contact with any object whose name contains "Level" clears GameManager's jumping,
			// resetting and mirroring flags.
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

		Vector3 hitPointVelocity = parent.GetPointVelocity(hit.point);

			wheeloff = false;
			
			float compression = hit.distance / (suspensionRange + wheelRadius);
			// Compression is 0 at full extension and 1 with the contact at the wheel origin; e.g.
			// range 0.5, radius 0.5, hit at 0.75 gives 0.75, then 0.25.
			compression = compression * (-1) + 1;
			
			Vector3 forceDir = -down;
			Vector3 force = forceDir * compression * suspensionForce;
			Vector3 damp = transform.InverseTransformDirection(hitPointVelocity);
			// Only local y is kept, so this damping opposes vertical motion of the contact point.
			damp.z = damp.x = 0;
			Vector3 dampVec = transform.TransformDirection(damp) * (suspensionDamp * -1);
			
			float speedDif = transform.InverseTransformDirection(hitPointVelocity).z - speed;

			// This blends toward slip friction by the square of last step's slip; Mathf.Lerp
			// clamps t to 0..1.
			float forwardForceFriction = Mathf.Lerp(forwardFriction, forwardSlipFriction, forwardSlip*forwardSlip);
			// A factor of 0 leaves friction unchanged, and 1 scales it fully by compression.
			forwardForceFriction = Mathf.Lerp(forwardForceFriction, forwardForceFriction* compression*1, compressionFrictionFactor);
			if(frictionSmoothing > 0) {
				// With fixedDeltaTime 0.02 and frictionSmoothing 0.1, the used friction moves 20%
				// of the way each step; smoothing of 0 or less applies it at once.
				usedForwardFriction = Mathf.Lerp(usedForwardFriction, forwardForceFriction, Time.fixedDeltaTime / frictionSmoothing);
			} else {
				usedForwardFriction = forwardForceFriction;
			}
			Vector3 forwardForce = transform.TransformDirection(new Vector3(0,0,speedDif*-1)) * usedForwardFriction;

			// At stiffness 0 the next step's slip comes from the force ratio, and at 1 from the
			// speed ratio.
			forwardSlip = Mathf.Lerp(forwardForce.magnitude/forwardSlipForce, speedDif/forwardSlipVelocity, forwardStiffnessFactor);
	
			float sideSpeed = transform.InverseTransformDirection(hitPointVelocity).x;

			float side = Mathf.Lerp(sidewaysFriction, sidewaysSlipFriction, sideSlip*sideSlip);
			side = Mathf.Lerp(side, side* compression*1, compressionFrictionFactor);
			if(frictionSmoothing > 0) {
				usedSideFriction = Mathf.Lerp(usedSideFriction, side, Time.fixedDeltaTime / frictionSmoothing);
			} else {
				usedSideFriction = side;
			}
			Vector3 sideForce = transform.TransformDirection(new Vector3(sideSpeed*-1,0,0)) * usedSideFriction;
 			
			sideSlip = Mathf.Lerp(sideForce.magnitude/sidewaysSlipForce, sideSpeed/sidewaysSlipVelocity, sidewaysStiffnessFactor);

			damp = transform.InverseTransformDirection(hitPointVelocity);
			// Only local x is kept, so this damps sideways motion.
			damp.z = damp.y = 0;
			Vector3 dampVectorSide = transform.TransformDirection(damp) * (sidewaysDamp * -1);

			// GameManager.nitro scales only the forward friction force.
			parent.AddForceAtPosition(force + dampVec + forwardForce*GameManager.nitro + sideForce + dampVectorSide, hit.point);
			
			if(driven) {
				car.AddForceOnMotor(speedDif * usedForwardFriction * Time.fixedDeltaTime);
			} else {
				// Adding the difference makes speed equal the contact point's forward speed.
				speed += speedDif;
			}
			
			// Sets the graphic's centre wheelRadius above the hit point.
			graphic.position = transform.position + down * (hit.distance - wheelRadius);
		} else {
			graphic.position = transform.position + down * (suspensionRange);
			wheeloff =  true ;
		}

		// Degrees per step: speed 6.28 with radius 1 is one turn a second, 7.2° at a 0.02 step.
		graphic.Rotate ((360 * (speed / wheelCircumference)) * Time.fixedDeltaTime, 0, 0);
	}

	/// <summary>
	/// Fields set here are used by FixedUpdate, so this must run before the first FixedUpdate.
	/// </summary>
	public void Main () {

		parent = transform.root.rigidbody;
		graphic = transform.FindChild("Graphic");
		wheelCircumference = wheelRadius * Mathf.PI * 2;
	}
}
