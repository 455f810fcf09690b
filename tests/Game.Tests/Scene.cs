using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Test helper: a fresh engine, stored preferences and GameManager state for each test, and objects built as a
/// scene file would.
/// </summary>
static class Scene
{
	static readonly FieldInfo[] statics = typeof(GameManager).GetFields(BindingFlags.Public | BindingFlags.Static);

	static readonly object[] defaults = statics.Select(f => f.GetValue(null)).ToArray();

	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs-" + Environment.ProcessId + ".txt");

	public static void Fresh()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Prefs);
		File.Delete(Prefs);
		Engine.Reset();
		for (int i = 0; i < statics.Length; i++)
		{
			statics[i].SetValue(null, defaults[i]);
		}
	}

	public static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.AddComponent<T>();
	}

	public static T With<T>(this Component component) where T : Component, new()
	{
		return (T)component.GetComponent(typeof(T)) ?? component.gameObject.AddComponent<T>();
	}
}

/// <summary>
/// A four-wheeled car resting above a ground box named "Level1", with the objects that Car's fields name.
/// </summary>
static class CarScene
{
	public static Car Build()
	{
		Transform ground = Scene.Add<Collider>("Level1").transform;
		ground.position = new Vector3(0, -0.5f, 0);
		ground.localScale = new Vector3(200, 1, 200);
		Scene.Add<GUIText>("superspinout");
		Car car = Scene.Add<Car>("car");
		car.transform.position = new Vector3(0, 0.7f, 0);
		car.With<Rigidbody>();
		car.frontWheelSteering = car.frontWheelDrive = car.rearWheelDrive = true;
		car.maxSteeringAngle = 30;
		car.minSteeringAngle = 10;
		car.highSpeed = 30;
		car.maxAcceleration = 20;
		car.maxMotorSpeed = 30;
		car.maxTorque = 150;
		car.minTorque = 60;
		car.motorDrag = 0.5f;
		car.exhaust_l = Scene.Add<ParticleEmitter>("exhaust_l", car.transform);
		car.exhaust_r = Scene.Add<ParticleEmitter>("exhaust_r", car.transform);
		car.teleport_particle = car.pink_particles = car.green_particles = car.yellow_particles = Scene.Add<ParticleEmitter>("particles");
		car.blue_particles = car.red_particles = car.green_particles;
		car.audio_engine = Scene.Add<AudioSource>("engine", car.transform).transform;
		car.audio_spinout = Scene.Add<AudioSource>("spinout", car.transform).transform;
		car.audio_hangtime = Scene.Add<AudioSource>("hangtime", car.transform).transform;
		car.audio_brakes = Scene.Add<AudioSource>("brakes", car.transform).transform;
		car.bump = Scene.Add<AudioSource>("bump", car.transform).transform;
		car.audioBonus = Scene.Add<AudioSource>("bonus", car.transform).transform;
		car.hangTime = new AudioClip { length = 1 };
		car.hangTimeA = new AudioClip { length = 1 };
		car.hangTimeI = new AudioClip { length = 1 };
		car.camPOV = Scene.Add<Camera>("pov", car.transform);
		car.wheelFL = Wheel(car, -0.5f, 0.8f);
		car.wheelFR = Wheel(car, 0.5f, 0.8f);
		car.wheelBL = Wheel(car, -0.5f, -0.8f);
		car.wheelBR = Wheel(car, 0.5f, -0.8f);
		return car;
	}

	static Transform Wheel(Car car, float x, float z)
	{
		Wheel wheel = Scene.Add<Wheel>("wheel", car.transform);
		wheel.transform.localPosition = new Vector3(x, -0.1f, z);
		new GameObject("Graphic").transform.parent = wheel.transform;
		wheel.wheelRadius = 0.4f;
		wheel.suspensionRange = 0.2f;
		wheel.suspensionForce = 10;
		wheel.suspensionDamp = 3;
		wheel.forwardFriction = wheel.sidewaysFriction = 4;
		wheel.forwardSlipFriction = wheel.sidewaysSlipFriction = 2;
		wheel.forwardSlipForce = wheel.sidewaysSlipForce = 20;
		wheel.forwardSlipVelocity = wheel.sidewaysSlipVelocity = 5;
		wheel.sidewaysDamp = 1;
		return wheel.transform;
	}
}
