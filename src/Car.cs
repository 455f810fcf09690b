/*
 * Drives a physics car in each fixed step. It reads buttons for reset, mirror, teleport, jump and
 * brake, smooths steering and throttle, and turns throttle into torque, acceleration and a motor
 * speed that it pushes to the driven Wheel scripts. It also works out whether the car is airborne,
 * using the static Wheel.wheeloff flag and its own contact state, and from that counts hang times,
 * landings and sustained spins. State is shared through static GameManager fields: the input flags
 * (jumping, resetting, mirroring, teleporting) are set here, pickup triggers turn the bonus
 * abilities on, and the counters are raised here. Main must run before the drive code runs,
 * because it fills the scriptWheel fields.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

[Serializable]
public class Car : MonoBehaviour
{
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

	public Transform wheelBL;

	public Transform wheelBR;

	public Transform audioBonus;

	public bool frontWheelSteering = false;

	public bool rearWheelSteering = false;

	public bool frontWheelDrive = false;

	public bool rearWheelDrive = false;

	public float minSteeringAngle = 0f;

	public float maxSteeringAngle = 0f;

	public float highSpeed = 0f;

	public float motorMass = 1f;

	public float motorDrag = 0f;

	public float maxAcceleration = 0f;

	public float maxMotorSpeed = 0f;

	public float minTorque = 0f;

	public float maxTorque = 0f;

	/// <summary>
	/// Written to the rigidbody's centerOfMass in Main.
	/// </summary>
	public Vector3 centerOfMass;

	/// <summary>
	/// One flag per hang-time tier; each is cleared when its award fires and set again only on
	/// landing, so each tier pays at most once per flight.
	/// </summary>
	private bool canHT = true;

	private bool canHTI = true;

	private bool canHTA = true;

	/// <summary>
	/// Airborne seconds per tier, compared against 1.8, 3 and 4 seconds.
	/// </summary>
	private float flyTime = 0f;

	private float flyTimeA = 0f;

	private float flyTimeI = 0f;

	private int z_ang = 0;

	private int y_ang = 0;

	private int x_ang = 0;

	private RaycastHit hit;

	/// <summary>
	/// True while all wheels report off and the body has no contact; it gates reset and jump, and
	/// its true-to-false change plays the landing bump.
	/// </summary>
	private bool offGround = true;

	/// <summary>
	/// Set by OnCollisionStay and cleared by OnCollisionExit.
	/// </summary>
	private bool col_onGround = true;

	/// <summary>
	/// Fixed-time stamps that keep jump, reset and mirror to one use per second.
	/// </summary>
	private float nextJump = 0f;

	private float nextReset = 0f;

	private float nextMirror = 0f;

	private GameObject superspinout;

	/// <summary>
	/// Seconds of continuous fast spinning; it returns to 0 as soon as the angular speed drops to 4
	/// or below.
	/// </summary>
	private float spinner = 0f;

	private bool cansuperspin = false;

	private GameObject gameStatus;

	public float steeringInput = 0f;

	public float motorInput = 0f;

	public float motorTorque = 0f;

	public float motorAccel = 0f;

	public float motorSpeed = 0f;

	public float steeringAngle = 0f;

	private Wheel scriptWheelFL;

	private Wheel scriptWheelFR;

	private Wheel scriptWheelBL;

	private Wheel scriptWheelBR;

	private gameTimer scriptGameStatus;

	public Car()
	{
		InitializeFields();
	}

	/// <summary>
	/// Needs a scene object named "superspinout", which is used in every FixedUpdate. The POV
	/// camera is passed to gameTimer and then switched off.
	/// </summary>
	public void Start()
	{
		superspinout = GameObject.Find("superspinout");
		gameTimer.camPOV = camPOV;
		camPOV.enabled = false;
		superspinout.guiElement.enabled = false;
		if (GameManager.soundoff)
		{
			audio_engine.audio.Stop();
		}
	}

	/// <summary>
	/// Returns a coroutine for the given clip; FixedUpdate starts it with StartCoroutine_Auto when
	/// a hang-time tier is reached.
	/// </summary>
	public virtual IEnumerator playHangtime(object clip)
	{
		return new CompilerGenerated.CarPlayHangtime(clip, this);
	}

	public void FixedUpdate()
	{
		if (GameManager.can_start)
		{
			// Reset works only on the ground: it lifts the car 0.35 units and zeroes roll but
			// keeps pitch and yaw.
			if (!GameManager.resetting && Input.GetButtonDown("reset") && Time.fixedTime > nextReset && !offGround)
			{
				transform.position = (transform.position + new Vector3(0, 0.35f, 0));
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
				nextReset = Time.fixedTime + 1f;
				GameManager.resetting = true;
			}
			// Mirror turns the yaw by 180 and zeroes pitch and roll; it needs the mirror pickup
			// first.
			if (!GameManager.mirroring && GameManager.mirrorEnabled && Input.GetButtonDown("mirror") && Time.fixedTime > nextMirror)
			{
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y + 180, 0);
				nextMirror = Time.fixedTime + 1f;
				GameManager.mirroring = true;
			}
			if (!GameManager.teleporting)
			{
				// Each press uses one charge; the teleport pickup sets the charges to 3.
				if (Input.GetButtonDown("teleport") && GameManager.teleports > 0 && GameManager.teleportEnabled)
				{
					GameManager.teleporting = true;
					GameManager.teleports = (GameManager.teleports - 1);
				}
			}
			// While the flag stays set, this block runs on every step: the car is placed at a
			// fixed spot for env_choice 1 to 4, and the particle is spawned even for other values,
			// which leave the position unchanged.
			if (GameManager.teleporting)
			{
				int env_choice = GameManager.env_choice;
				if (env_choice == 1)
				{
					transform.position = new Vector3(22.75653f * -1, 33.09817f, 20.30738f);
				}
				else if (env_choice == 2)
				{
					transform.position = new Vector3(37.47677f, 13.43068f, 11.34951f);
					// Turns the car to the arena's yaw in degrees.
					Vector3 rotation = transform.eulerAngles;
					rotation.y = 261.0852f;
					transform.eulerAngles = rotation;
				}
				else if (env_choice == 3)
				{
					transform.position = new Vector3(0.9911242f * -1, 13.64527f, 28.97608f * -1);
					Vector3 rotation = transform.eulerAngles;
					rotation.y = 45.42066f;
					transform.eulerAngles = rotation;
				}
				else if (env_choice == 4)
				{
					transform.position = new Vector3(7.778069f, 8.30661f, 32.73332f);
					Vector3 rotation = transform.eulerAngles;
					rotation.y = 185.6572f;
					transform.eulerAngles = rotation;
				}
				Instantiate(teleport_particle, transform.position, Quaternion.identity);
			}
			steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.turnSense * Time.deltaTime);
			motorInput = Input.GetAxis("Vertical");
			// With horizontal input the steering eases toward the raw axis at the turnSense rate;
			// without it, it eases back to 0 at the turnRestore rate.
			if (Input.GetButton("Horizontal") || Input.GetAxisRaw("Horizontal") != 0f)
			{
				steeringInput = Mathf.Lerp(steeringInput, Input.GetAxisRaw("Horizontal"), GameManager.turnSense * Time.deltaTime);
			}
			else
			{
				steeringInput = Mathf.Lerp(steeringInput, 0f, GameManager.turnRestore * Time.deltaTime);
			}
			// Jump force is 3000 upward, or 7000 once the superjump pickup is active.
			if (!GameManager.jumping && Input.GetButton("jump") && Time.fixedTime > nextJump && !offGround)
			{
				if (!GameManager.superjumpEnabled)
				{
					rigidbody.AddForce((Vector3.up * 3000));
				}
				else
				{
					rigidbody.AddForce((Vector3.up * 7000));
				}
				nextJump = Time.fixedTime + 1f;
				GameManager.jumping = true;
			}
			if (!GameManager.soundoff)
			{
				// motorTorque is kept at 1 or more while a drive flag is set, so the pitch is at
				// least 0.2 and the volume at least 0.25.
				audio_engine.audio.pitch = (motorTorque - 0.8f);
				audio_engine.audio.volume = (motorTorque / 4);
			}
			else
			{
				if (audio_engine.audio.isPlaying)
				{
					audio_engine.audio.Stop();
				}
			}
			// Exhaust size follows torque; for example torque 3.5 gives a minimum size of 0.5 and
			// a maximum of about 0.58. Car 1 also blows the exhaust backward at half the torque.
			if (motorSpeed > 0)
			{
				exhaust_l.minSize = (motorTorque / 7);
				exhaust_l.maxSize = (motorTorque / 6);
				exhaust_r.minSize = (motorTorque / 7);
				exhaust_r.maxSize = (motorTorque / 6);
				if (GameManager.car_choice == 1)
				{
					Vector3 velocityL = exhaust_l.localVelocity;
					velocityL.z = motorTorque / 2 * -1;
					exhaust_l.localVelocity = velocityL;
					Vector3 velocityR = exhaust_r.localVelocity;
					velocityR.z = motorTorque / 2 * -1;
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
			// When each airborne timer passes its threshold, its GameManager counter goes up once
			// and its clip plays.
			if (offGround)
			{
				flyTime += Time.deltaTime;
				flyTimeA += Time.deltaTime;
				flyTimeI += Time.deltaTime;
				if (flyTimeI > 4 && canHTI)
				{
					GameManager.hangTimeI = GameManager.hangTimeI + 1;
					flyTimeI = 0;
					if (canHTI)
					{
						StartCoroutine_Auto(playHangtime(hangTimeI));
					}
					canHTI = false;
				}
				if (flyTimeA > 3 && canHTA)
				{
					GameManager.hangTimeA = GameManager.hangTimeA + 1;
					flyTimeA = 0;
					if (canHTA)
					{
						StartCoroutine_Auto(playHangtime(hangTimeA));
					}
					canHTA = false;
				}
				if (flyTime > 1.8f && canHT)
				{
					GameManager.hangTime = GameManager.hangTime + 1;
					flyTime = 0;
					if (canHT)
					{
						StartCoroutine_Auto(playHangtime(hangTime));
					}
					canHT = false;
				}
			}
			else
			{
				if (Input.GetButton("brake"))
				{
					if (!Wheel.wheeloff || !Wheel.wheeloff || !Wheel.wheeloff || !Wheel.wheeloff)
					{
						// Each step velocity moves 5*dt of the way toward zero; at dt 0.02 that is
						// 10% per step. The brake sound uses the remaining speed as its volume and
						// stops below 1.
						rigidbody.velocity = Vector3.Lerp(rigidbody.velocity, new Vector3(0, 0, 0), Time.deltaTime * 5);
						float dist = Vector3.Distance(rigidbody.velocity, new Vector3(0, 0, 0));
						audio_brakes.audio.volume = dist;
						if (!GameManager.soundoff)
						{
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
				}
				else
				{
					if (audio_brakes.audio.isPlaying)
					{
						audio_brakes.audio.Stop();
					}
				}
				// Touching ground resets every tier timer and flag for the next flight.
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
			// LookRotation of (s, 0, 1 - |s|) with s = steeringInput*steeringAngle/90 yaws the
			// wheels. Full input at 45 degrees gives (0.5, 0, 0.5), which is a 45 degree turn. The
			// rear wheels below negate s, so they turn against the front ones.
			wheelFL.localRotation = (wheelFR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * (steeringAngle / 90), 0, 1 + -1 * Mathf.Abs(steeringInput * (steeringAngle / 90)))));
		}
		if (rearWheelSteering)
		{
			wheelBL.localRotation = (wheelBR.localRotation = Quaternion.LookRotation(new Vector3(steeringInput * -1 * (steeringAngle / 90), 0, 1 + -1 * Mathf.Abs(steeringInput * (steeringAngle / 90)))));
		}
		if (frontWheelDrive || rearWheelDrive)
		{
			// Torque falls from maxTorque/30 toward minTorque/30 as motorSpeed nears
			// maxMotorSpeed, scaled by throttle. For example, max 60 and min 30 at speed 0 with
			// full throttle gives 2. Zero throttle gives 0, which is raised to 1 so the divisions
			// by motorTorque here and in AddForceOnMotor never divide by zero.
			motorTorque = (Mathf.Lerp(maxTorque / 30, minTorque / 30, motorSpeed / maxMotorSpeed) * Mathf.Abs(motorInput));
			if (motorTorque < 1)
			{
				motorTorque = 1;
			}
			// Acceleration fades from maxAcceleration at rest to 0 at maxMotorSpeed; Lerp clamps
			// t, so it stays 0 above that speed.
			motorAccel = Mathf.Lerp(maxAcceleration, 0, motorSpeed / maxMotorSpeed);
			// Steering range narrows with body speed; at half of highSpeed it lies midway between
			// max and min.
			steeringAngle = Mathf.Lerp(maxSteeringAngle, minSteeringAngle, rigidbody.velocity.magnitude / highSpeed);
			// Speed integrates throttle times acceleration over motorMass, and is then handed to
			// the driven wheels.
			motorSpeed = (motorSpeed + ((motorInput * motorAccel / motorMass) * Time.fixedDeltaTime));
			if (frontWheelDrive)
			{
				scriptWheelFL.speed = (scriptWheelFR.speed = motorSpeed);
			}
			if (rearWheelDrive)
			{
				scriptWheelBL.speed = (scriptWheelBR.speed = motorSpeed);
			}
			// Drag is proportional to speed and divided by torque, so low throttle (torque 1)
			// slows the motor hardest.
			motorSpeed = (motorSpeed + ((((motorSpeed * -1 * motorDrag) / motorTorque) * Time.fixedDeltaTime)));
		}
		// Any body contact counts as grounded even if all wheels are off. Landing plays the bump
		// only on the step where offGround changes to false, and it arms one superspin.
		if (Wheel.wheeloff && Wheel.wheeloff && Wheel.wheeloff && Wheel.wheeloff && !col_onGround)
		{
			offGround = true;
		}
		else
		{
			if (offGround && !GameManager.soundoff)
			{
				bump.audio.Play();
			}
			offGround = false;
			cansuperspin = true;
		}
		// Above 4 rad/s each step adds round(magnitude/2) to rotScore, for example 6 rad/s adds 3.
		// After 0.6 s of spinning the overlay shows once per grounding; superSpin counts only if
		// the spinout sound is not already playing.
		if (rigidbody.angularVelocity.magnitude > 4)
		{
			GameManager.rotScore = ((int)(GameManager.rotScore + Mathf.Round(rigidbody.angularVelocity.magnitude / 2)));
			spinner += Time.deltaTime;
			if (spinner > 0.6f && cansuperspin)
			{
				cansuperspin = false;
				superspinout.guiElement.enabled = true;
				if (!audio_spinout.audio.isPlaying)
				{
					if (!GameManager.soundoff)
					{
						audio_spinout.audio.Play();
					}
					GameManager.superSpin = GameManager.superSpin + 1;
				}
			}
		}
		else
		{
			spinner = 0;
			superspinout.guiElement.enabled = false;
		}
	}

	public void AddForceOnMotor(float force)
	{
		// An external push is scaled down by the current torque, so the same force moves the motor
		// less at high torque.
		motorSpeed += force / motorTorque;
	}

	public void OnTriggerEnter(Collider collision)
	{
		// Pickups are chosen by name substring, checked in this order; "5000p" is tested before
		// "500p", which it contains.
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
			// Any name containing "bonus" plays the pickup sound and is destroyed, even if no
			// suffix matched and no score was added.
			if (!GameManager.soundoff)
			{
				audioBonus.audio.Play();
			}
			UnityEngine.Object.Destroy(collision.collider.gameObject);
		}
		else
		{
			// Non-bonus triggers only play the bump sound.
			if (!GameManager.soundoff)
			{
				bump.audio.Play();
			}
		}
	}

	/// <summary>
	/// Called again every physics step while any contact lasts, so an exit from one of several
	/// contacts is overwritten on the next step.
	/// </summary>
	public void OnCollisionStay(Collision collision)
	{
		col_onGround = true;
	}

	public void OnCollisionExit(Collision collision)
	{
		col_onGround = false;
	}

	/// <summary>
	/// Applies the center of mass, gives each wheel a back-reference to this car and marks the
	/// wheels on the driven axles.
	/// </summary>
	public void Main()
	{
		rigidbody.centerOfMass = centerOfMass;
		scriptWheelFL = ((Wheel)wheelFL.GetComponent(typeof(Wheel)));
		scriptWheelFR = ((Wheel)wheelFR.GetComponent(typeof(Wheel)));
		scriptWheelBL = ((Wheel)wheelBL.GetComponent(typeof(Wheel)));
		scriptWheelBR = ((Wheel)wheelBR.GetComponent(typeof(Wheel)));
		scriptWheelFL.car = this;
		scriptWheelFR.car = this;
		scriptWheelBL.car = this;
		scriptWheelBR.car = this;
		if (frontWheelDrive)
		{
			scriptWheelFL.driven = (scriptWheelFR.driven = true);
		}
		if (rearWheelDrive)
		{
			scriptWheelBL.driven = (scriptWheelBR.driven = true);
		}
	}

	/// <summary>
	/// Called from the constructor to set every field to its declared default.
	/// </summary>
	internal void InitializeFields()
	{
		canHT = true;
		canHTI = true;
		canHTA = true;
		flyTime = 0f;
		flyTimeA = 0f;
		flyTimeI = 0f;
		z_ang = 0;
		y_ang = 0;
		x_ang = 0;
		offGround = true;
		col_onGround = true;
		nextJump = 0f;
		nextReset = 0f;
		nextMirror = 0f;
		spinner = 0f;
		cansuperspin = false;
		frontWheelSteering = false;
		rearWheelSteering = false;
		frontWheelDrive = false;
		rearWheelDrive = false;
		minSteeringAngle = 0f;
		maxSteeringAngle = 0f;
		highSpeed = 0f;
		motorMass = 1f;
		motorDrag = 0f;
		maxAcceleration = 0f;
		maxMotorSpeed = 0f;
		minTorque = 0f;
		maxTorque = 0f;
		steeringInput = 0f;
		motorInput = 0f;
		motorTorque = 0f;
		motorAccel = 0f;
		motorSpeed = 0f;
		steeringAngle = 0f;
	}
}
