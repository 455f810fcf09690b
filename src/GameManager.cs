/*
 * Holds the game-wide state in static fields that the other scripts read and write directly:
 * scores, mode, timers, power-up flags and menu options. On Awake the single instance registers
 * itself in instance, keeps itself and the audioclip transform alive across scene loads, and
 * reloads the saved options from PlayerPrefs. It then turns sensitivity and gravity into the
 * steering values turnSense and turnRestore. Start begins the addlog coroutine and loads the title
 * scene. Music volume, play and stop go through the audio on audioclip, and a ToggleSound press
 * mutes or restores it.
 */
using System;
using UnityEngine;

[Serializable]
public partial class GameManager : MonoBehaviour {
	/// <summary>
	/// Set in Awake. The option screens call adj_Steering through this field, so this object must
	/// have woken before they start.
	/// </summary>
	public static GameManager instance;
	
	public Transform audioclip;
	
	
	public static bool JNR = true;
	
	public static string version = "1.2";
	
	public static int highscore = 0;
	
	public static int rotScore = 0;
	
	public static int bonScore = 0;
	
	public static float genScore = 0f;
	
	public static bool colliding = false;
	
	public static bool jumping = false;
	
	public static bool resetting = false;
	
	public static bool mirroring = false;
	
	public static bool teleporting = false;
	
	public static string gameMode = "";
	
	public static string uemail = "";
	
	public static string uname = "";
	
	public static string userid = "";
	
	public static float gameTime = 60;
	
	public static float gameTimer = 0f;
	
	public static float countdowntogo = 3;
	
	public static bool isAdvertising = true;
	
	public static bool gameRunning = false;
	
	public static bool soundoff = false;
	
	public static int camcolliding = 0;
	
	public static int opt_sensitivity = 2;
	
	public static int opt_gravity = 2;
	
	public static int opt_fps = 0;
	
	public static int opt_saving = 1;
	
	/// <summary>
	/// Derived by adj_Steering from opt_sensitivity, as turnRestore is from opt_gravity. These
	/// initial values only hold until Awake runs.
	/// </summary>
	public static float turnSense = 3f;
	
	public static float turnRestore = 3;
	
	public static float nitro = 1f;
	
	public static float nitroTime = 50f;
	
	public static bool nitroEnabled = false;
	
	public static bool mirrorEnabled = false;
	
	public static bool superjumpEnabled = false;
	
	public static bool teleportEnabled = false;
	
	public static int teleports = 3;
	
	public static int wheelsoff = 0;
	
	public static int hangTime = 0;
	
	public static int hangTimeA = 0;
	
	public static int hangTimeI = 0;
	
	public static int filterHS = 1;
	
	public static int filterGS = 1;
	
	public static int car_choice = 1;
	
	public static int env_choice = 1;
	
	public static Quaternion car_spin = Quaternion.identity;
	
	public static int bon100 = 0;
	
	public static int bon500 = 0;
	
	public static int bon5000 = 0;
	
	public static int superSpin = 0;
	
	public static bool can_start = false;
	
	
	public void  Awake ()
	{
		GameManager.instance = this;
		UnityEngine.Object.DontDestroyOnLoad(this);
		UnityEngine.Object.DontDestroyOnLoad(audioclip);
		// Each key falls back to the field's current value when nothing is saved, so a first run
		// keeps the defaults, such as opt_sensitivity 2.
		GameManager.opt_sensitivity = PlayerPrefs.GetInt("opt_sensitivity", GameManager.opt_sensitivity);
		GameManager.opt_gravity = PlayerPrefs.GetInt("opt_gravity", GameManager.opt_gravity);
		GameManager.opt_fps = PlayerPrefs.GetInt("opt_fps", GameManager.opt_fps);
		GameManager.opt_saving = PlayerPrefs.GetInt("opt_saving", GameManager.opt_saving);
		GameManager.car_choice = PlayerPrefs.GetInt("car_choice", GameManager.car_choice);
		GameManager.env_choice = PlayerPrefs.GetInt("env_choice", GameManager.env_choice);
		GameManager.filterHS = PlayerPrefs.GetInt("filterHS", GameManager.filterHS);
		// Runs after the loads, so the steering values reflect the saved options.
		adj_Steering();
	}
	
	public void  Start ()
	{
		StartCoroutine(this.addlog());
		// DontDestroyOnLoad has already run in Awake, so the manager and the music carry over into
		// the title scene.
		Application.LoadLevel("_Title");
	}
	
	/// <summary>
	/// Maps each option from 1 to 4 to a fixed value. For example, sensitivity 3 gives turnSense
	/// 4.5 and gravity 3 gives turnRestore 6. A value outside 1 to 4 leaves the previous value in
	/// place.
	/// </summary>
	public void  adj_Steering ()
	{
		int sensitivity;
		sensitivity = GameManager.opt_sensitivity;
		if (sensitivity == 1)
		{
			GameManager.turnSense = 1f;
		}
		else if (sensitivity == 2)
		{
			GameManager.turnSense = 2.5f;
		}
		else if (sensitivity == 3)
		{
			GameManager.turnSense = 4.5f;
		}
		else if (sensitivity == 4)
		{
			GameManager.turnSense = 6;
		}
		int gravity;
		gravity = GameManager.opt_gravity;
		if (gravity == 1)
		{
			GameManager.turnRestore = 2f;
		}
		else if (gravity == 2)
		{
			GameManager.turnRestore = 4f;
		}
		else if (gravity == 3)
		{
			GameManager.turnRestore = 6f;
		}
		else if (gravity == 4)
		{
			GameManager.turnRestore = 8f;
		}
	}
	
	public void  music_volume ( object v  )
	{
		// v arrives as an object and is unboxed to a float, so the caller must pass a value that
		// converts to a float.
		audioclip.audio.volume = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(v);
	}
	
	public void  music_stop ()
	{
		audioclip.audio.Stop();
	}
	
	public void  music_start ()
	{
		audioclip.audio.Play();
	}
	
	public void  Update ()
	{
		if (Input.GetButtonUp("ToggleSound"))
		{
			// Any volume above 0 counts as on, including a lower level set through music_volume,
			// and is muted. Unmuting always restores 0.8, not the earlier level. soundoff mirrors
			// the result.
			if (audioclip.audio.volume > 0)
			{
				audioclip.audio.volume = 0;
				GameManager.soundoff = true;
			}
			else
			{
				audioclip.audio.volume = 0.8f;
				GameManager.soundoff = false;
			}
		}
	}
	
	public void  OnApplicationQuit ()
	{
		audioclip.audio.Stop();
	}
}
