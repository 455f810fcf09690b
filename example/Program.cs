/*
 * Runs the game's scripts with no engine: each stage builds the objects a scene needs with Add,
 * then calls Engine.Frame until Application.loadedLevelName changes. Main fixes the order of the
 * stages and prints the level name after each wait. The program never loads a level itself; the
 * scripts must do that. Level fills the static fields car, hud and status, which Race reads, so
 * Race must come after Level.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: does the engine's part, building each scene's objects, running frames and printing what the scripts show.
/// </summary>
static class Program
{
	static Car car;

	static Scoring hud;

	static gameTimer status;

	static void Main()
	{
		Console.WriteLine("== boot");
		Boot();
		Until("_Title");
		Console.WriteLine("== " + Application.loadedLevelName);
		Title();
		Until("_Level1");
		Console.WriteLine("== " + Application.loadedLevelName);
		Level();
		Race();
		Console.WriteLine("== " + Application.loadedLevelName);
		Scores();
	}

	/// <summary>
	/// Fields that callers set right after Add are in place before the new script's Awake and
	/// Start, because Engine.Frame calls those only on its next run; a null parent leaves the
	/// object a root.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent;
		return gameObject.AddComponent<T>();
	}

	static void Until(string level)
	{
		// Stops on the first frame whose level name matches, or after 500 frames without any
		// report, and Main goes on either way.
		for (int frame = 0; frame < 500 && Application.loadedLevelName != level; frame++)
		{
			Engine.Frame();
		}
	}

	static void Boot()
	{
		AudioSource music = Add<AudioSource>("music");
		// A 600-second clip keeps isPlaying true for 600 seconds of engine time after Play.
		music.clip = new AudioClip { length = 600 };
		music.Play();
		Add<GameManager>("GameManager").audioclip = music.transform;
	}

	static void Title()
	{
		// SendMessage calls OnMouseUp at once, before any frame has run Awake or Start on this
		// Start_Button.
		Add<Start_Button>("menu_timed_60").gameObject.SendMessage("OnMouseUp");
	}

	static void Level()
	{
		Transform ground = Add<Collider>("Level1").transform;
		// Colliders act as boxes of position and localScale, so this ground spans y from -1 to 0,
		// with its top below the car's start at y 0.6.
		ground.position = new Vector3(0, -0.5f, 0);
		ground.localScale = new Vector3(2000, 1, 2000);
		Add<GUIText>("superspinout");
		car = Add<Car>("car");
		car.transform.position = new Vector3(0, 0.6f, 0);
		car.gameObject.AddComponent<Rigidbody>().mass = 10;
		car.frontWheelSteering = car.frontWheelDrive = car.rearWheelDrive = true;
		car.maxSteeringAngle = 30;
		car.minSteeringAngle = 10;
		car.highSpeed = 30;
		car.maxAcceleration = 20;
		car.maxMotorSpeed = 30;
		car.maxTorque = 150;
		car.minTorque = 60;
		car.motorDrag = 0.5f;
		car.exhaust_l = Add<ParticleEmitter>("exhaust_l", car.transform);
		car.exhaust_r = Add<ParticleEmitter>("exhaust_r", car.transform);
		// One emitter stands in for all six particle fields, so they share one component.
		car.teleport_particle = car.pink_particles = car.green_particles = Add<ParticleEmitter>("particles");
		car.yellow_particles = car.blue_particles = car.red_particles = car.green_particles;
		car.audio_engine = Add<AudioSource>("engine", car.transform).transform;
		car.audio_spinout = Add<AudioSource>("spinout", car.transform).transform;
		car.audio_hangtime = Add<AudioSource>("hangtime", car.transform).transform;
		car.audio_brakes = Add<AudioSource>("brakes", car.transform).transform;
		car.bump = Add<AudioSource>("bump", car.transform).transform;
		car.audioBonus = Add<AudioSource>("bonus", car.transform).transform;
		car.hangTime = car.hangTimeA = car.hangTimeI = new AudioClip { length = 1 };
		car.camPOV = Add<Camera>("camPOV", car.transform);
		car.wheelFL = Wheel(-0.5f, 0.8f);
		car.wheelFR = Wheel(0.5f, 0.8f);
		car.wheelBL = Wheel(-0.5f, -0.8f);
		car.wheelBR = Wheel(0.5f, -0.8f);
		hud = Add<Scoring>("scoring");
		hud.rotScore = Add<GUIText>("rotScore");
		hud.bonScore = Add<GUIText>("bonScore");
		hud.bon100 = Add<GUIText>("bon100");
		hud.bon500 = Add<GUIText>("bon500");
		hud.bon5000 = Add<GUIText>("bon5000");
		hud.ht = Add<GUIText>("ht");
		hud.ht_A = Add<GUIText>("ht_A");
		hud.ht_I = Add<GUIText>("ht_I");
		hud.sspin = Add<GUIText>("sspin");
		hud.gui_fps = new GameObject("gui_fps");
		hud.gui_mirror = new GameObject("gui_mirror");
		hud.gui_superjump = new GameObject("gui_superjump");
		hud.gui_teleport = new GameObject("gui_teleport");
		hud.tports_left = Add<GUIText>("tports_left", hud.gui_teleport.transform);
		status = Add<gameTimer>("status");
		status.gameObject.AddComponent<AudioSource>();
		status.timer = Add<GUIText>("timer");
		status.countdown = Add<GUIText>("countdown");
		status.a321 = new AudioClip { length = 3 };
		status.a10sec = new AudioClip { length = 1 };
		SmoothFollow follow = Add<SmoothFollow>("camMain");
		follow.transform.position = new Vector3(0, 2, -4);
		SmoothFollow.target = car.transform;
		status.camMain = follow.gameObject.AddComponent<Camera>();
		status.camTop = Add<Camera>("camTop");
		status.camTop.enabled = false;
	}

	static Transform Wheel(float x, float z)
	{
		// Needs car to be set already, since the wheel is parented to car.transform.
		Wheel wheel = Add<Wheel>("wheel", car.transform);
		wheel.transform.localPosition = new Vector3(x, -0.1f, z);
		new GameObject("Graphic").transform.parent = wheel.transform;
		wheel.wheelRadius = 0.4f;
		wheel.suspensionRange = 0.2f;
		wheel.suspensionForce = 100;
		wheel.suspensionDamp = 30;
		wheel.forwardFriction = 10;
		wheel.forwardSlipFriction = 5;
		wheel.forwardSlipForce = 50;
		wheel.sidewaysFriction = 40;
		wheel.sidewaysSlipFriction = 20;
		wheel.sidewaysSlipForce = 200;
		wheel.forwardSlipVelocity = wheel.sidewaysSlipVelocity = 5;
		wheel.sidewaysDamp = 10;
		return wheel.transform;
	}

	/// <summary>
	/// The run: throttle from GO to 13 s, one jump at 8.4 s, one pickup at 12 s; the HUD and the car once a second.
	/// </summary>
	static void Race()
	{
		// Unlike Until, there is no frame limit: the loop ends only when the level leaves
		// "_Level1". Each check runs after that frame, so input set at frame n takes effect from
		// frame n + 1.
		for (int frame = 1; Application.loadedLevelName == "_Level1"; frame++)
		{
			Engine.Frame();
			if (frame == 150)
			{
				Input.SetAxis("Vertical", 1);
			}
			if (frame == 420 || frame == 421)
			{
				// True at 420 and false at 421, so the jump button is down for one frame only.
				Input.SetButton("jump", frame == 420);
			}
			if (frame == 600)
			{
				GameObject bonus = new GameObject("bonus_100p");
				bonus.transform.position = car.transform.position;
				// The trigger comes through SendMessage with the new collider as its argument, not
				// from any physics test.
				car.gameObject.SendMessage("OnTriggerEnter", bonus.AddComponent<Collider>());
			}
			if (frame == 650)
			{
				Input.SetAxis("Vertical", 0);
			}
			// Every 50 frames, which this loop counts as one second; frame / 50 is integer
			// division.
			if (frame % 50 == 0)
			{
				Console.WriteLine("{0,2} s  {1,-12} {2,-5} bonus {3} ({4} x 100)  spins {5}  car {6}", frame / 50, status.timer.text, status.countdown.text, hud.bonScore.text, hud.bon100.text, hud.rotScore.text, car.transform.position);
			}
		}
	}

	static void Scores()
	{
		score_manager manager = Add<score_manager>("score_manager");
		manager.HighScores = Add<GUIText>("HighScores").transform;
		manager.Ranks = Add<GUIText>("Ranks").transform;
		manager.lastscore = Add<GUIText>("lastscore").transform;
		manager.lastscore.gameObject.AddComponent<Renderer>();
		// Waits until Ranks shows text, giving up after 2500 frames; both labels are printed
		// either way.
		for (int frame = 0; frame < 2500 && manager.Ranks.guiText.text == ""; frame++)
		{
			Engine.Frame();
		}
		Console.WriteLine("High scores:" + manager.HighScores.guiText.text);
		Console.WriteLine("Ranks:" + manager.Ranks.guiText.text);
	}
}
