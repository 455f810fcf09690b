/*
 * Drives a three-wheel vehicle from player input and turns its motion into score. FixedUpdate runs
 * the input-driven part only while GameManager.can_start is set: reset, mirror, teleport, jump,
 * steering smoothing, engine and exhaust effects, airborne hang-time counting and braking. It then
 * always updates wheel steering, the motor model, the grounded state and spin scoring. The
 * collision callbacks keep col_onGround, which FixedUpdate combines with the static
 * WheelTrike.wheeloff to decide when the car is airborne. Trigger contacts collect bonuses into
 * static GameManager counters. The wheel script references are assigned only in Main, so Main must
 * run before front-wheel drive updates the wheels.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class CarTrike : MonoBehaviour
{
	public bool  frontWheelSteering = false;
	public bool  rearWheelSteering = false;
	public bool  frontWheelDrive = false;
	public bool  rearWheelDrive = false;
	public float minSteeringAngle = 0.0f;
	public float maxSteeringAngle = 0.0f;
	public float highSpeed = 0.0f;
	public float motorMass = 1.0f;
	public float motorDrag = 0.0f;
	public float maxAcceleration = 0.0f;
	public float maxMotorSpeed = 0.0f;
	public float minTorque = 0.0f;
	public float maxTorque = 0.0f;
	public Vector3 centerOfMass;
	public float steeringInput = 0.0f;
	public float motorInput = 0.0f;
	public float motorTorque = 0.0f;
	public float motorAccel = 0.0f;
	public float motorSpeed = 0.0f;
	public float steeringAngle = 0.0f;
	/// <summary>
	/// Arm each hang-time award. A flag is cleared when its award fires and set again on landing,
	/// so each award counts once per airborne stretch. playHangtime also toggles canHT.
	/// </summary>
	private bool canHT = true;
	private bool canHTI = true;
	private bool canHTA = true;
	private GameObject superspinout;
	private GameObject gameStatus;
	/// <summary>
	/// Seconds spent in the air, one per hang-time award. The thresholds are 1.8 s, 3 s and 4 s,
	/// and all three are zeroed on landing.
	/// </summary>
	private float flyTime = 0;
	private float flyTimeA = 0;
	private float flyTimeI = 0;
	private int z_ang = 0;
	private int y_ang = 0;
	private int x_ang = 0;
	private RaycastHit hit;
	/// <summary>
	/// Starts true, so reset and jump stay blocked until the first grounded fixed step clears it.
	/// </summary>
	private bool offGround = true;
	/// <summary>
	/// Set on every physics step with contact. It goes false on any contact exit until the next
	/// OnCollisionStay.
	/// </summary>
	private bool col_onGround = true;
	/// <summary>
	/// Fixed-time instants before which jump, reset and mirror are ignored; each gives a one-second
	/// cooldown.
	/// </summary>
	private float nextJump = 0;
	private float nextReset = 0;
	private float nextMirror = 0;
	/// <summary>
	/// Seconds of continuous fast spinning, zeroed whenever the angular speed drops to 4 or below.
	/// </summary>
	private float spinner = 0;
	/// <summary>
	/// Allows one super-spin award per ground contact; it is re-armed each fixed step the car
	/// counts as grounded.
	/// </summary>
	private bool cansuperspin = false;
	public ParticleEmitter exhaust_l;
	public ParticleEmitter exhaust_r;
	public ParticleEmitter teleport_particle;
	public ParticleEmitter pink_particles;
	public ParticleEmitter green_particles;
	public ParticleEmitter yellow_particles;
	public ParticleEmitter blue_particles;
	public ParticleEmitter red_particles;
	public Transform audio_engine;
	public Transform audio_spinout;
	public Transform audio_hangtime;
	public Transform audio_brakes;
	public Transform bump;
	public AudioClip hangTime;
	public AudioClip hangTimeA;
	public AudioClip hangTimeI;
	public Camera camPOV;
	public Transform wheelFL;
	public Transform wheelFR;
	public Transform wheelM;
	public Transform audioBonus;
	private WheelTrike scriptWheelFL;
	private WheelTrike scriptWheelFR;
	private WheelTrike scriptWheelM;
	private gameTimer scriptGameStatus;

	public void  Start()
	{
		// The "superspinout" object must exist in the scene, because its GUI element is toggled
		// every fixed step.
		superspinout = GameObject.Find("superspinout");
		gameTimer.camPOV = camPOV;
		camPOV.enabled = false;
		superspinout.guiElement.enabled = false;
	}

	/// <summary>
	/// Plays a hang-time clip and holds canHT false for the clip's length. This happens for any
	/// clip passed in, so the 1.8 s award is blocked while any hang-time clip plays and can fire
	/// again mid-air once the clip ends.
	/// </summary>
	public System.Collections.IEnumerator playHangtime(object clip)
	{
		canHT = false;
		audio_hangtime.audio.PlayOneShot(((AudioClip)clip));
		yield return new WaitForSeconds(((AudioClip)clip).length);
		canHT = true;
	}

	public void  FixedUpdate()
	{
		if (GameManager.can_start)
		{	
			// Reset works only on the ground. It lifts the car 0.35 units and zeroes its roll.
			// GameManager.resetting is set here but never cleared by this class.
			if (!GameManager.resetting && Input.GetButtonDown("reset") && Time.fixedTime > nextReset && !offGround)
			{
				transform.position = transform.position + new Vector3(0.00f, 0.35f, 0.00f);
				var angles = transform.eulerAngles;
				angles.z = 0;
				transform.eulerAngles = angles;
				nextReset = Time.fixedTime + 1;
				GameManager.resetting = true;
			}
			
			// Turns the car to face the opposite heading and zeroes pitch and roll. For example,
			// yaw 30 becomes 210.
			if (!GameManager.mirroring && GameManager.mirrorEnabled && Input.GetButtonDown("mirror") && Time.fixedTime > nextMirror)
			{
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 180, 0.00f);
				nextMirror = Time.fixedTime + 1;
				GameManager.mirroring = true;
			}
			
			if (!GameManager.teleporting)
			{
				if (Input.GetButtonDown("teleport") && GameManager.teleports > 0 && GameManager.teleportEnabled)
				{
					GameManager.teleporting = true;
					GameManager.teleports--;
				}
			}
			// While GameManager.teleporting stays true, this moves the car to the fixed spot and
			// spawns a particle on every fixed step. This class never clears the flag.
			if (GameManager.teleporting)
			{
				transform.position = new Vector3(22.75653f * -1, 33.09817f, 20.30738f);
				Instantiate(teleport_particle, transform.position, Quaternion.identity);
			}
			
			steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.turnSense * Time.deltaTime);
			
			if (Input.GetButton("Horizontal"))
			{
				steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.turnSense * Time.deltaTime);
			}
			else
			{
				steeringInput = Mathf.Lerp(steeringInput, 0.00f, GameManager.turnRestore * Time.deltaTime);
			}
			
			// Throttle is in the range -1 to 1. Its sign sets the direction in the speed update,
			// and its magnitude scales torque.
			motorInput = Input.GetAxis("Vertical");
			
			// Jump applies a single upward force of 3000, or 7000 once the super-jump bonus is
			// collected. It needs ground contact and a one-second cooldown.
			if (!GameManager.jumping && Input.GetButton("jump") && Time.fixedTime > nextJump && !offGround)
			{
				if (!GameManager.superjumpEnabled)
				{
					rigidbody.AddForce(Vector3.up * 3000);
				}
				else
				{
					rigidbody.AddForce(Vector3.up * 7000);
				}
				nextJump = Time.fixedTime + 1;
				GameManager.jumping = true;
			}
			
			
			// Engine sound follows torque, which is at least 1 once the drive branch has run. At
			// torque 1 the pitch is 0.2 and the volume is 0.25.
			audio_engine.audio.pitch = (motorTorque - 0.8f);
			audio_engine.audio.volume = (motorTorque / 4);
			if (motorSpeed > 0)
			{
				exhaust_l.minSize = (motorTorque / 7);
				exhaust_l.maxSize = (motorTorque / 6);
				exhaust_r.minSize = (motorTorque / 7);
				exhaust_r.maxSize = (motorTorque / 6);
				// Only car choice 1 also blows its exhaust backward, at half the torque.
				if (GameManager.car_choice == 1)
				{
					var velocityL = exhaust_l.localVelocity;
					velocityL.z = (motorTorque / 2) * -1;
					exhaust_l.localVelocity = velocityL;
					var velocityR = exhaust_r.localVelocity;
					velocityR.z = (motorTorque / 2) * -1;
					exhaust_r.localVelocity = velocityR;
				}
			}
			else
			{
				exhaust_l.minSize = 0.001f;
				exhaust_l.maxSize = 0.001f;
				exhaust_r.minSize = 0.001f;
				exhaust_r.maxSize = 0.001f;
			}
			
			if (offGround)
			{
				flyTime += Time.deltaTime;
				flyTimeA += Time.deltaTime;
				flyTimeI += Time.deltaTime;
				
				// Each award adds to its GameManager counter, restarts its timer and plays its
				// clip once. It cannot repeat until landing.
				if (flyTimeI > 4 && canHTI)
				{
					GameManager.hangTimeI++;
					flyTimeI = 0;
					if (canHTI)
					{
						StartCoroutine(playHangtime(hangTimeI));
					}
					canHTI = false;
				}
				
				if (flyTimeA > 3 && canHTA)
				{
					GameManager.hangTimeA++;
					flyTimeA = 0;
					if (canHTA)
					{
						StartCoroutine(playHangtime(hangTimeA));
					}
					canHTA = false;
				}
				
				if (flyTime > 1.8f && canHT)
				{
					GameManager.hangTime++;
					flyTime = 0;
					if (canHT)
					{
						StartCoroutine(playHangtime(hangTime));
					}
					canHT = false;
				}
			}
			else
			{
				// Braking eases velocity toward zero by a fraction of 5·Δt each step. At 50 Hz
				// that removes about 10% of the speed per step.
				if (Input.GetButton("brake"))
				{
					if (!WheelTrike.wheeloff || !WheelTrike.wheeloff || !WheelTrike.wheeloff)
					{
						rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, new Vector3(0, 0, 0), Time.deltaTime * 5);
						float dist = Vector3.Distance(rigidbody.velocity, new Vector3(0, 0, 0));
						audio_brakes.audio.volume = dist;
						// dist is the current speed. The brake sound starts above speed 1 and is
						// silenced below it, with its volume set to the speed.
						if (!audio_brakes.audio.isPlaying && dist > 1)
						{
							audio_brakes.audio.Play();
						}
						if (dist < 1)
						{
							audio_brakes.audio.Stop();
							audio_brakes.audio.volume = 0;
						}
					}
				}
				else
				{
					if (audio_brakes.audio.isPlaying)
					{
						audio_brakes.audio.Stop();
					}
				}
				
				// Landing, or staying grounded, clears all air timers and re-arms every hang-time
				// award.
				flyTime = 0;
				flyTimeI = 0;
				flyTimeA = 0;
				canHT = true;
				canHTI = true;
				canHTA = true;
			}
		}
		
		if (frontWheelSteering)
		{
			// The wheel aim vector is (s, 0, 1 − |s|) with s = steeringInput·steeringAngle/90.
			// Full input with a 45° limit gives (0.5, 0, 0.5), which is a 45° yaw.
			wheelFL.localRotation = wheelFR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * (steeringAngle / 90), 0, 1 + -1 * Mathf.Abs(steeringInput * (steeringAngle / 90))));
		}
		
		if (frontWheelDrive || rearWheelDrive)
		{
			// Torque eases from maxTorque/30 at rest toward minTorque/30 at maxMotorSpeed, then
			// scales by throttle. With maxTorque 90 and minTorque 30 at half speed and full
			// throttle, Lerp(3, 1, 0.5) gives 2.
			motorTorque = Mathf.Lerp(maxTorque / 30, minTorque / 30, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput);
			// The floor of 1 stops the drag step and AddForceOnMotor from dividing by zero when
			// the throttle is released.
			if (motorTorque < 1)
			{
				motorTorque = 1;
			}
			motorAccel = Mathf.Lerp(maxAcceleration, 0.00f, motorSpeed / maxMotorSpeed);
			// The steering limit narrows from maxSteeringAngle at rest to minSteeringAngle at
			// highSpeed and beyond, because Mathf.Lerp clamps its factor.
			steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, rigidbody.velocity.magnitude / highSpeed);
			// Acceleration is added before the wheels get the speed, and drag is taken afterwards.
			// The wheels therefore see the speed before drag.
			motorSpeed = motorSpeed + motorInput * motorAccel / motorMass * Time.fixedDeltaTime;
			if (frontWheelDrive)
			{
				scriptWheelFL.speed = scriptWheelFR.speed = motorSpeed;
			}
			// Drag removes a share motorDrag/motorTorque·Δt of the speed. With drag 10, torque 2
			// and Δt 0.02, that is 10% per step.
			motorSpeed = motorSpeed + motorSpeed * -1 * motorDrag / motorTorque * Time.fixedDeltaTime;
		}
		
		// The car counts as airborne only when WheelTrike.wheeloff is set and the body has no
		// collision contact. The first grounded step after flight plays the bump sound.
		if (WheelTrike.wheeloff && WheelTrike.wheeloff && WheelTrike.wheeloff && !col_onGround)
		{
			offGround = true;
		}
		else
		{
			if (offGround)
			{
				bump.audio.Play();
			}
			offGround = false;
			cansuperspin = true;
		}
		
		// Above 4 rad/s, each fixed step adds round(speed/2) to rotScore, so 6 rad/s adds 3 per
		// step.
		if (rigidbody.angularVelocity.magnitude > 4)
		{
			GameManager.rotScore = (int)(GameManager.rotScore + Mathf.Round(rigidbody.angularVelocity.magnitude / 2));
			spinner += Time.deltaTime;
			// After 0.6 s of continuous spin, the super-spin banner shows once per ground contact.
			// The count rises only if the spinout sound wasn't already playing.
			if (spinner > 0.6f && cansuperspin)
			{
				cansuperspin = false;
				superspinout.guiElement.enabled = true;
				if (!audio_spinout.audio.isPlaying)
				{
					audio_spinout.audio.Play();
					GameManager.superSpin++;
				}
			}
		}
		else
		{
			spinner = 0;
			superspinout.guiElement.enabled = false;
		}
	}
	

	/// <summary>
	/// An external push changes motor speed in inverse proportion to current torque. A force of 4
	/// at torque 2 adds 2.
	/// </summary>
	public void  AddForceOnMotor(float force)
	{
		motorSpeed = motorSpeed + force / motorTorque;
	}

	public void  OnTriggerEnter(Collider collision)
	{
		// Pickups are chosen by substrings of the collider name; the first match wins, so "5000p",
		// which also contains "500p", is tested first.
		if (collision.collider.name.IndexOf("bonus") > -1)
		{
			if (collision.collider.name.IndexOf("100p") > -1)
			{
				Instantiate(green_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 100;
				GameManager.bon100 = GameManager.bon100 + 1;
			}
			else if (collision.collider.name.IndexOf("5000p") > -1)
			{
				Instantiate(pink_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 5000;
				GameManager.bon5000 = GameManager.bon5000 + 1;
			}
			else if (collision.collider.name.IndexOf("500p") > -1)
			{
				Instantiate(yellow_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 500;
				GameManager.bon500 = GameManager.bon500 + 1;
			}
			else if (collision.collider.name.IndexOf("nitro") > -1)
			{
				Instantiate(blue_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 2500;
				GameManager.nitroEnabled = true;
				GameManager.nitroTime = 50;
			}
			else if (collision.collider.name.IndexOf("teleport") > -1)
			{
				Instantiate(teleport_particle, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 2500;
				GameManager.teleportEnabled = true;
				GameManager.teleports = 3;
			}
			else if (collision.collider.name.IndexOf("mirror") > -1)
			{
				Instantiate(red_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 2500;
				GameManager.mirrorEnabled = true;
			}
			else if (collision.collider.name.IndexOf("jump") > -1)
			{
				Instantiate(yellow_particles, transform.position, transform.rotation);
				GameManager.bonScore = GameManager.bonScore + 2500;
				GameManager.superjumpEnabled = true;
			}
			
			// Every bonus trigger plays the pickup sound and is destroyed, even when its name
			// matches no known bonus.
			audioBonus.audio.Play();
			Destroy(collision.collider.gameObject);
		}
		else
		{
			// Any non-bonus trigger only plays the bump sound.
			bump.audio.Play();
		}
	}

	public void  OnCollisionStay(Collision collision)
	{
		col_onGround = true;
	}

	/// <summary>
	/// One contact ending clears the flag, even while others remain, until the next OnCollisionStay
	/// sets it again.
	/// </summary>
	public void  OnCollisionExit(Collision collision)
	{
		col_onGround = false;
	}

	/// <summary>
	/// Links all three wheel scripts back to this car and applies the configured centre of mass.
	/// Only the front wheels are marked as driven, and only for front-wheel drive.
	/// </summary>
	public void  Main()
	{
		rigidbody.centerOfMass = centerOfMass;
		scriptWheelFL = ((WheelTrike)wheelFL.GetComponent(typeof(WheelTrike)));
		scriptWheelFR = ((WheelTrike)wheelFR.GetComponent(typeof(WheelTrike)));
		scriptWheelM = ((WheelTrike)wheelM.GetComponent(typeof(WheelTrike)));
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelM.car = this;
		if (frontWheelDrive)
		{
			scriptWheelFL.driven = scriptWheelFR.driven = true;
		}
	}
}
