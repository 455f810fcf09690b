using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RaceTests
{
	static gameTimer Clock(string mode, float time)
	{
		Scene.Fresh();
		GameManager.gameMode = mode;
		GameManager.gameTimer = time;
		gameTimer t = Scene.Add<gameTimer>("status");
		t.timer = Scene.Add<GUIText>("timer");
		t.countdown = Scene.Add<GUIText>("countdown");
		t.With<AudioSource>();
		t.camMain = Scene.Add<Camera>("main");
		t.camTop = Scene.Add<Camera>("top");
		gameTimer.camPOV = Scene.Add<Camera>("pov");
		return t;
	}

	[Fact]
	public void RaceClock()
	{
		gameTimer t = Clock("timed", 10.01f);
		t.a10sec = new AudioClip();
		foreach (string s in new[] { "3", "2", "1" })
		{
			Engine.Frame();
			Assert.Equal(s, t.countdown.text);
			Assert.False(GameManager.can_start);
			Engine.Run(0.98f);
		}
		Engine.Frame();
		Assert.Equal("GO !", t.countdown.text);
		Assert.True(GameManager.can_start);
		t.camTop.enabled = false;
		Input.SetButton("camTop", false);
		Engine.Run(0.04f);
		Assert.Equal(t.a10sec, t.audio.clip);
		Assert.True(t.camTop.enabled && !t.camMain.enabled && !gameTimer.camPOV.enabled);
		Engine.Run(9f);
		Assert.Equal("001.0 secs", t.timer.text);
		Engine.Run(1.5f);
		Assert.Equal("", Application.loadedLevelName);
		Engine.Run(1);
		Assert.Equal("_Scores", Application.loadedLevelName);
	}

	[Fact]
	public void CrazyClockCountsUpAndEscapeLeaves()
	{
		gameTimer t = Clock("crazy", 0);
		GameManager gm = Scene.Add<GameManager>("gm");
		gm.enabled = false;
		AudioSource music = gm.With<AudioSource>();
		gm.audioclip = music.transform;
		GameManager.instance = gm;
		Engine.Run(4);
		Assert.InRange(GameManager.gameTimer, 0.9f, 1.1f);
		Assert.Equal(GameManager.gameTimer.ToString("0.0") + " secs", t.timer.text);
		Input.SetKey("escape", true);
		Engine.Frame();
		Assert.Equal("_Title", Application.loadedLevelName);
		Assert.Equal(0.55f, music.volume);
	}

	[Fact]
	public void Driving()
	{
		Scene.Fresh();
		Car car = CarScene.Build();
		GameManager.can_start = true;
		Engine.Run(2);
		Assert.InRange(car.transform.position.y, 0.3f, 1f);
		GameManager.resetting = true;
		Assert.InRange(Reset(car), -0.05f, 0.05f);
		Assert.False(GameManager.resetting);
		Assert.InRange(Reset(car), 0.3f, 0.4f);
		Assert.True(GameManager.resetting);
		Assert.InRange(Reset(car), -0.05f, 0.05f);
		Engine.Run(2);
		Input.SetAxis("Vertical", 1);
		Engine.Run(3);
		Assert.True(car.transform.position.z > 1);
	}

	static float Reset(Car car)
	{
		float y = car.transform.position.y;
		Input.SetButton("reset", true);
		Engine.Frame();
		return car.transform.position.y - y;
	}

	[Fact]
	public void TeleportInArenaTwoTurnsTheCar()
	{
		Scene.Fresh();
		Car car = CarScene.Build();
		GameManager.can_start = GameManager.teleportEnabled = true;
		GameManager.env_choice = 2;
		Chase(car.transform);
		Engine.Run(1);
		Input.SetButton("teleport", true);
		Engine.Run(0.04f);
		Quaternion q = car.transform.rotation;
		Assert.Equal(2, GameManager.teleports);
		Assert.Equal(37.48f, car.transform.position.x, 1);
		Assert.Equal(261.0852f, car.transform.eulerAngles.y, 2);
		Assert.Equal(1, q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w, 4);
	}

	/// <summary>The level's chase camera, which clears the teleporting flag in the frame it is set.</summary>
	static void Chase(Transform target)
	{
		SmoothFollow.target = target;
		Scene.Add<SmoothFollow>("cam");
	}

	[Fact]
	public void AirtimeAndSpins()
	{
		Scene.Fresh();
		Car car = CarScene.Build();
		GameManager.can_start = true;
		car.transform.position = new Vector3(0, 50, 0);
		car.rigidbody.useGravity = false;
		car.gameObject.SendMessage("OnCollisionExit", new Collision());
		AudioSource sound = car.audio_hangtime.audio;
		Engine.Run(1.7f);
		Assert.Equal(0, GameManager.hangTime);
		Assert.False(sound.isPlaying);
		Engine.Run(0.2f);
		Assert.Equal(1, GameManager.hangTime);
		Assert.True(sound.isPlaying);
		Engine.Run(6);
		Assert.Equal((1, 1, 1), (GameManager.hangTime, GameManager.hangTimeA, GameManager.hangTimeI));
	}

	[Fact]
	public void SuperSpinCountsOnceAndShowsBanner()
	{
		foreach (Func<MonoBehaviour> build in new Func<MonoBehaviour>[] { CarScene.Build, CarScene.Trike })
		{
			Scene.Fresh();
			MonoBehaviour car = build();
			GameManager.can_start = true;
			Engine.Run(1);
			car.transform.position += new Vector3(0, 20, 0);
			car.rigidbody.useGravity = false;
			car.rigidbody.angularVelocity = new Vector3(0, 6, 0);
			car.gameObject.SendMessage("OnCollisionExit", new Collision());
			GUIElement banner = GameObject.Find("superspinout").guiElement;
			Engine.Run(0.5f);
			Assert.Equal(75, GameManager.rotScore);
			Assert.Equal(0, GameManager.superSpin);
			Assert.False(banner.enabled);
			Engine.Run(1);
			Assert.Equal(1, GameManager.superSpin);
			Assert.True(banner.enabled);
		}
	}

	[Fact]
	public void Pickups()
	{
		Scene.Fresh();
		Car car = CarScene.Build();
		GameManager.nitroTime = GameManager.teleports = 0;
		Collider[] pickups = new[] { "100p", "500p", "5000p", "nitro", "teleport", "mirror", "jump" }.Select(n => Scene.Add<Collider>("bonus_" + n)).ToArray();
		foreach (Collider pickup in pickups)
		{
			car.gameObject.SendMessage("OnTriggerEnter", pickup);
		}
		Engine.Frame();
		Assert.Equal(15600, GameManager.bonScore);
		Assert.Equal((1, 1, 1), (GameManager.bon100, GameManager.bon500, GameManager.bon5000));
		Assert.True(GameManager.nitroEnabled && GameManager.teleportEnabled && GameManager.mirrorEnabled && GameManager.superjumpEnabled);
		Assert.Equal((50f, 3), (GameManager.nitroTime, GameManager.teleports));
		Assert.DoesNotContain(pickups, p => p);
	}

	[Fact]
	public void ParticlesCleanUpAndBonusRepeats()
	{
		Scene.Fresh();
		ParticleEmitter a = Scene.Add<bonus_particles>("a").With<ParticleEmitter>();
		ParticleEmitter b = Scene.Add<bonus_particles_teleport>("b").With<ParticleEmitter>();
		Scene.Add<bonus_Repeat>("r").With<Animation>().length = 1;
		void Step(int n, int m)
		{
			a.particleCount = n;
			b.particleCount = m;
			Engine.Frame();
		}
		Step(5, 5);
		Step(300, 151);
		Assert.True(a && b);
		Step(9, 9);
		Assert.True(a && !b);
		Step(401, 0);
		Step(9, 0);
		Assert.False(a);
		Engine.Run(1.5f);
		Assert.True(GameObject.Find("r").transform.animation.isPlaying);
	}

	[Fact]
	public void NitroDrainsAndRefills()
	{
		Scene.Fresh();
		nitroManager nitro = Scene.Add<nitroManager>("nitro");
		Texture2D gauge = new Texture2D(64, 64);
		nitro.With<GUITexture>().texture = gauge;
		Engine.Frame();
		Assert.False(nitro.guiTexture.enabled);
		GameManager.nitroEnabled = true;
		Input.SetButton("nitro", true);
		Engine.Run(1);
		Assert.Equal(30, GameManager.nitroTime, 1);
		Assert.Equal(2.5f, GameManager.nitro);
		Assert.Equal((int)GameManager.nitroTime, gauge.frame);
		Assert.True(nitro.guiTexture.enabled);
		Input.SetButton("nitro", false);
		Engine.Run(1);
		Assert.Equal(32, GameManager.nitroTime, 1);
		Assert.Equal(1, GameManager.nitro);
		GameManager.nitroTime = -1;
		Engine.Run(0.5f);
		Assert.Equal(-0.5f, GameManager.nitroTime, 1);
	}

	[Fact]
	public void Trike()
	{
		Scene.Fresh();
		CarTrike trike = CarScene.Trike();
		GameManager.can_start = true;
		Wheel_Truck_Middle middle = Scene.Add<Wheel_Truck_Middle>("middle", trike.transform);
		middle.wheel_to_match = trike.wheelM;
		Transform graphic = new GameObject("Graphic").transform;
		graphic.parent = middle.transform;
		Engine.Run(2);
		Assert.InRange(trike.transform.position.y, 0.3f, 1f);
		Assert.Equal(-0.75f, graphic.localPosition.z, 4);
		Assert.Equal(-0.1f, graphic.localPosition.y, 4);
		trike.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("bonus_5000p"));
		Assert.Equal((5000, 1), (GameManager.bonScore, GameManager.bon5000));
		Input.SetAxis("Vertical", 1);
		Engine.Run(3);
		Assert.True(trike.transform.position.z > 1);
		GameManager.teleportEnabled = true;
		Chase(trike.transform);
		Input.SetButton("teleport", true);
		Engine.Run(0.04f);
		Assert.Equal(-22.76f, trike.transform.position.x, 1);
	}

	[Fact]
	public void HUD()
	{
		Scene.Fresh();
		GameManager.opt_fps = 1;
		GameManager.rotScore = 1234;
		GameManager.bon100 = 3;
		Scoring s = Hud();
		fps rate = Scene.Add<fps>("fps");
		rate.With<GUIText>();
		Blink blink = Scene.Add<Blink>("blink");
		blink.With<GUIText>();
		blink.textToWatch = Scene.Add<GUIText>("watch");
		blink.color2 = new Color(1, 1, 1, 1);
		BlinkText blinkText = Scene.Add<BlinkText>("blinkText");
		blinkText.interval = 0.4f;
		blinkText.textAnchor = Scene.Add<GUIText>("anchor").transform;
		Scene.Add<Camera>("camera");
		AspectCorrection picture = Scene.Add<AspectCorrection>("picture");
		picture.With<GUITexture>().texture = new Texture2D(200, 100);
		picture.transform.localScale = new Vector3(1, 0.5f, 1);
		Light light = Scene.Add<LightFade>("light").With<Light>();
		Engine.Frame();
		Assert.True(s.gui_fps.active);
		Assert.False(s.gui_mirror.active || s.gui_superjump.active || s.gui_teleport.active);
		Assert.Equal("00001234", s.rotScore.text);
		Assert.Equal("03", s.bon100.text);
		Assert.Equal(1 / Camera.main.aspect, picture.transform.localScale.x, 4);
		GameManager.mirrorEnabled = GameManager.superjumpEnabled = GameManager.teleportEnabled = true;
		Engine.Run(0.5f);
		Assert.True(s.gui_mirror.active && s.gui_superjump.active && s.gui_teleport.active);
		Assert.Equal("03", s.tports_left.text);
		Assert.Equal("50", rate.guiText.text);
		Assert.InRange(blink.guiText.material.color.r, 0.45f, 0.55f);
		Assert.False(blinkText.textAnchor.guiText.enabled);
		Assert.InRange(light.color.r, 1.45f, 1.55f);
		Input.SetKey("f", true);
		Engine.Run(0.4f);
		Assert.False(rate.guiText.enabled);
		Assert.True(blinkText.textAnchor.guiText.enabled);
		GameManager.opt_fps = 0;
		s = Hud();
		Engine.Run(2);
		Assert.Equal(0, light.color.r);
		Assert.False(s.gui_fps.active);
	}

	static Scoring Hud()
	{
		Scoring s = Scene.Add<Scoring>("hud");
		foreach (FieldInfo f in typeof(Scoring).GetFields())
		{
			f.SetValue(s, f.FieldType == typeof(GUIText) ? Scene.Add<GUIText>(f.Name) : new GameObject(f.Name) { active = f.Name != "gui_fps" });
		}
		return s;
	}

	[Fact]
	public void ArenaHelpers()
	{
		Scene.Fresh();
		Collider ball = Scene.Add<Collider>("Pinball");
		Scene.Add<BallReturn>("return").gameObject.SendMessage("OnTriggerEnter", ball);
		Assert.Equal(new Vector3(-26.3213f, -6.224166f, 43.32477f), ball.transform.position);
		Level4_Punch punch = Scene.Add<Level4_Punch>("punch");
		punch.With<Animation>().length = 1;
		Rigidbody car = Scene.Add<Rigidbody>("car");
		car.useGravity = false;
		car.velocity = new Vector3(1, 2, 3);
		Collider body = Scene.Add<Collider>("body", car.transform);
		Engine.Frame();
		Assert.Equal(new Vector3(-26.43706f, -6.104779f, 52.62513f), punch.transform.position);
		punch.gameObject.SendMessage("OnTriggerEnter", body);
		punch.gameObject.SendMessage("move_puncher", 2f);
		Assert.True(punch.animation.isPlaying);
		Assert.Equal(new Vector3(1, 2, -50), car.velocity);
		Assert.Equal(50.62513f, punch.transform.position.z, 4);
		Bump bump = Scene.Add<Bump>("bump");
		bump.With<AudioSource>().clip = new AudioClip { length = 1 };
		string log = Scene.Output(() =>
		{
			foreach (Component c in new Component[] { Scene.Add<CamCollider>("cam"), bump, Scene.Add<carbody_collider>("carbody"), Scene.Add<WheelAI>("wheel") })
			{
				c.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = body });
			}
		});
		Assert.True(GameManager.colliding);
		Assert.True(bump.audio.isPlaying);
		Assert.Contains("Bump ", log);
		Assert.Contains("Car Body On : body", log);
		Assert.Contains("wheel hit: body", log);
	}

	[Fact]
	public void RestartWhenStuckLiftsAfterTheLimit()
	{
		Scene.Fresh();
		RestartWhenStuck car = Scene.Add<RestartWhenStuck>("car");
		car.stuckTimeLimit = 1;
		car.transform.position = new Vector3(0, 5, 0);
		Rigidbody body = car.With<Rigidbody>();
		body.useGravity = false;
		body.velocity = new Vector3(0, 0, 1);
		body.angularVelocity = new Vector3(0, 1, 0);
		Scene.Add<WheelCollider>("wheel", car.transform);
		Engine.Run(0.96f);
		Assert.Equal(5, car.transform.position.y);
		Engine.Run(0.06f);
		Assert.Equal(8, car.transform.position.y);
		Assert.Equal(Quaternion.identity, car.transform.rotation);
		Assert.Equal((Vector3.zero, Vector3.zero), (body.velocity, body.angularVelocity));
	}

	[Fact]
	public void SmoothFollowEasesAndSnapsOnTeleport()
	{
		Scene.Fresh();
		SmoothFollow.target = Scene.Add<Rigidbody>("car").transform;
		SmoothFollow.target.rigidbody.useGravity = false;
		SmoothFollow.target.eulerAngles = new Vector3(0, 90, 0);
		SmoothFollow cam = Scene.Add<SmoothFollow>("cam");
		cam.distance = 5;
		cam.height = 3;
		Engine.Run(4);
		// A target standing still keeps the camera behind its heading.
		Assert.Equal(-3.5f, cam.transform.position.x, 1);
		Assert.InRange(cam.transform.position.z, -0.5f, 0.5f);
		Assert.Equal(1.4f, cam.transform.position.y, 2);
		GameManager.teleporting = true;
		Engine.Frame();
		Assert.False(GameManager.teleporting);
		Assert.InRange(cam.transform.position.y, 30, 35);
	}
}
