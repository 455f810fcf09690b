/*
 * Resets the process-wide state that every test shares, and builds component trees the way a scene
 * file would. Fresh sets PLAYERPREFS to a temp file for this process and deletes that file. It
 * then resets Engine, writes back GameManager's public static fields as first read, and clears the
 * SmoothFollow target. Add creates a named object with one component, With reuses or adds a
 * component, and Output captures console text. CarScene builds either car kind on a ground box,
 * setting the fields through dynamic. Parallel test runs are turned off because all tests share
 * this static state.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a fresh engine, stored preferences, GameManager state and chase target for each test, and objects built as a
/// scene file would.
/// </summary>
static class Scene
{
	/// <summary>
	/// Reflection over every public static field, so fields added to GameManager later are reset
	/// without changes here.
	/// </summary>
	static readonly FieldInfo[] statics = typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Static);

	/// <summary>
	/// Read once, when Scene is first used and before any test runs; Fresh restores the fields by
	/// index, so both arrays must keep the same order.
	/// </summary>
	static readonly object[] defaults = statics.Select(f => f.GetValue(null)).ToArray();

	/// <summary>
	/// The process id in the name keeps test processes running at the same time from sharing one
	/// file.
	/// </summary>
	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs-" + Environment.ProcessId + ".txt");

	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		// File.Delete does not throw when the file is absent, so the first Fresh works as well.
		File.Delete(Prefs);
		Engine.Reset();
		for (int i = 0; i < statics.Length; i++)
		{
			statics[i].SetValue(null, defaults[i]);
		}
		// This static lives outside GameManager, so the reflection loop does not cover it.
		SmoothFollow.target = null;
	}

	/// <summary>
	/// With parent null the object sits at the root; the component is returned, and callers reach
	/// the object through its transform or gameObject.
	/// </summary>
	public static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.AddComponent<T>();
	}

	/// <summary>What the action writes to the console.</summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			// Restored in finally, so a throwing action does not leave the console redirected; its
			// exception still propagates.
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static T With<T>(this Component component) where T : Component, new()
	{
		// Adds a T only when GetComponent finds none, so a second call for the same type reuses
		// the first component.
		return (T)component.GetComponent(typeof(T)) ?? component.gameObject.AddComponent<T>();
	}
}

/// <summary>
/// A car of either kind resting above a ground box named "Level1", with the objects that its fields name.
/// </summary>
static class CarScene
{
	public static Car Build()
	{
		Car car = Body<Car>();
		// Body already turns on front-wheel drive, so this car drives all four wheels.
		car.rearWheelDrive = true;
		car.wheelFL = Wheel<Wheel>(car, -0.5f, 0.8f);
		car.wheelFR = Wheel<Wheel>(car, 0.5f, 0.8f);
		car.wheelBL = Wheel<Wheel>(car, -0.5f, -0.8f);
		car.wheelBR = Wheel<Wheel>(car, 0.5f, -0.8f);
		return car;
	}

	/// <summary>
	/// Three wheels, with one centred at the rear; rearWheelDrive is left unset.
	/// </summary>
	public static CarTrike Trike()
	{
		CarTrike car = Body<CarTrike>();
		car.wheelFL = Wheel<WheelTrike>(car, -0.5f, 0.8f);
		car.wheelFR = Wheel<WheelTrike>(car, 0.5f, 0.8f);
		car.wheelM = Wheel<WheelTrike>(car, 0, -0.8f);
		return car;
	}

	/// <summary>Car and CarTrike name the same fields without a common type, so they are set through dynamic.</summary>
	static T Body<T>() where T : Component, new()
	{
		// Centre -0.5 with height 1 puts the top face at y 0. The body at 0.7 puts each wheel at
		// 0.6; with radius 0.4 its bottom sits at 0.2, which the 0.2 suspension range reaches.
		Transform ground = Scene.Add<Collider>("Level1").transform;
		ground.position = new Vector3(0, -0.5f, 0);
		ground.localScale = new Vector3(200, 1, 200);
		Scene.Add<GUIText>("superspinout");
		T body = Scene.Add<T>("car");
		body.transform.position = new Vector3(0, 0.7f, 0);
		body.With<Rigidbody>();
		dynamic car = body;
		car.frontWheelSteering = car.frontWheelDrive = true;
		car.maxSteeringAngle = 30f;
		car.minSteeringAngle = 10f;
		car.highSpeed = 30f;
		car.maxAcceleration = 20f;
		car.maxMotorSpeed = 30f;
		car.maxTorque = 150f;
		car.minTorque = 60f;
		car.motorDrag = 0.5f;
		car.exhaust_l = Scene.Add<ParticleEmitter>("exhaust_l", body.transform);
		car.exhaust_r = Scene.Add<ParticleEmitter>("exhaust_r", body.transform);
		// One shared emitter fills all six fields, so any of them emits on the same object.
		car.teleport_particle = car.pink_particles = car.green_particles = car.yellow_particles = car.blue_particles = car.red_particles = Scene.Add<ParticleEmitter>("particles");
		car.audio_engine = Scene.Add<AudioSource>("engine", body.transform).transform;
		car.audio_spinout = Scene.Add<AudioSource>("spinout", body.transform).transform;
		car.audio_hangtime = Scene.Add<AudioSource>("hangtime", body.transform).transform;
		car.audio_brakes = Scene.Add<AudioSource>("brakes", body.transform).transform;
		car.bump = Scene.Add<AudioSource>("bump", body.transform).transform;
		car.audioBonus = Scene.Add<AudioSource>("bonus", body.transform).transform;
		// Each clip is given a one-unit length.
		car.hangTime = new AudioClip { length = 1 };
		car.hangTimeA = new AudioClip { length = 1 };
		car.hangTimeI = new AudioClip { length = 1 };
		car.camPOV = Scene.Add<Camera>("pov", body.transform);
		return body;
	}

	/// <summary>
	/// Returns the transform because the cars' wheel fields hold transforms; each wheel gets an
	/// empty Graphic child.
	/// </summary>
	static Transform Wheel<T>(Component car, float x, float z) where T : Component, new()
	{
		T body = Scene.Add<T>("wheel", car.transform);
		body.transform.localPosition = new Vector3(x, -0.1f, z);
		new GameObject("Graphic").transform.parent = body.transform;
		dynamic wheel = body;
		wheel.wheelRadius = 0.4f;
		wheel.suspensionRange = 0.2f;
		wheel.suspensionForce = 10f;
		wheel.suspensionDamp = 3f;
		// Chained assignments give the forward and sideways values of each pair the same number.
		wheel.forwardFriction = wheel.sidewaysFriction = 4f;
		wheel.forwardSlipFriction = wheel.sidewaysSlipFriction = 2f;
		wheel.forwardSlipForce = wheel.sidewaysSlipForce = 20f;
		wheel.forwardSlipVelocity = wheel.sidewaysSlipVelocity = 5f;
		wheel.sidewaysDamp = 1f;
		return body.transform;
	}
}
