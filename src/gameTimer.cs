/*
 * Runs the in-race HUD. Awake shows "Get Ready!", and Start plays a three-second countdown before
 * setting GameManager.can_start. After that, Update switches among the three cameras on button
 * release. In "timed" mode it counts GameManager.gameTimer down and loads "_Scores" after it
 * reaches zero; in "crazy" mode it counts up. Escape loads "_Title" at any point, setting music
 * volume to 0.55 first.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class gameTimer : MonoBehaviour {
	
	public GUIText timer;
	public GUIText countdown;
	
	public Camera camMain;
	public Camera camTop;
	public static Camera camPOV;
	
	private int b_mirror = 99;
	private int b_superjump = 99;
	private int b_teleport = 99;
	private int b_nitro = 99;
	
	public AudioClip a321;
	public AudioClip a10sec;
	
	private SmoothFollow follow;
	private GameObject car;
	
	public UnityScript.Lang.Array level1_spawn = new UnityScript.Lang.Array(new object[] { new Vector3(-10.0f,2.0f,0.0f), new Vector3(41.08968f*-1,2.0f,26.19600f), new Vector3(0.4450f*-1,2.0f,6.423100f), new Vector3(22.78f,2.0f,25.753910f*-1), new Vector3(51.68520f,9.0f,26.74500f*-1), new Vector3(23.634800f*-1,2.0f,40.774290f*-1) });
	
	public GameObject car1;
	
	public void Awake()
	{
		timer.text = "Get Ready!";
	}

	public IEnumerator Start () {

		yield return StartCoroutine(countdown_go());
		
	}


	public void Update() {
	
		if (Input.GetKey("escape"))
		{
			GameManager.instance.music_volume(0.55f);
			Application.LoadLevel("_Title");
		}
		
		// Camera keys and the clock do nothing until the countdown has set can_start.
		if (GameManager.can_start)
		{	
				if(Input.GetButtonUp("camMain")) 
				{
					camMain.enabled=true;
					camTop.enabled=false;
					camPOV.enabled=false;
				}
					
				if(Input.GetButtonUp("camTop")) 
				{
					camMain.enabled=false;
					camTop.enabled=true;
					camPOV.enabled=false;
					
					
				}	
				
				if(Input.GetButtonUp("camPOV")) 
				{
					camMain.enabled=false;
					camTop.enabled=false;
					camPOV.enabled=true;
					
					
				}
				
			if (GameManager.gameMode == "timed")
			{
				GameManager.gameTimer -= Time.deltaTime;
				
				// The warning starts once, in the frame that the clock passes ten seconds.
				if (GameManager.gameTimer <= 10f && GameManager.gameTimer + Time.deltaTime > 10f ) {
					StartCoroutine(playSound(a10sec));
				}
				
				// Every frame at or below zero starts another one-second Waiting coroutine until
				// the scene loads, and the label keeps its last value.
				if(GameManager.gameTimer <= 0)
				{
					StartCoroutine(Waiting(1, "_Scores"));
				}
				else
				{
					// The "000.0" format pads to three whole digits, e.g. 59.94 shows as "059.9".
					timer.text = "" + GameManager.gameTimer.ToString("000.0") + " secs";
				}		
			}
			
			if (GameManager.gameMode == "crazy")
			{			
				GameManager.gameTimer += Time.deltaTime;
				timer.text = "" + GameManager.gameTimer.ToString("0.0") + " secs";
			}
		

		}
	}
	
	
	public object return_spawn_point()
	{
		// Integer Random.Range excludes its maximum, so j is 0 to 5, one of the six spawn points.
		int j = Random.Range(0,6);
			while (j == 6)
				{
					j = Random.Range(0,6);
				}
				
			return level1_spawn[j];
	}
	
	
	public IEnumerator playSound (AudioClip clip) {
		 yield return new WaitForFixedUpdate (); // this works, but you have to wait a fixed update first,
		 audio.clip = clip;
		 audio.Play ();
	}
	
	/// <summary>
	/// "3" shows at 0 s, "2" at 1 s, "1" at 2 s and "GO !" at 3 s with can_start set; the text
	/// clears at 4 s.
	/// </summary>
	public IEnumerator countdown_go () {

	    countdown.text = "3";
	    audio.clip = a321;
		audio.Play ();
	    yield return new WaitForSeconds (1.0f);
	    countdown.text = "2";
	    yield return new WaitForSeconds (1.0f);
	    countdown.text = "1";
	    yield return new WaitForSeconds (1.0f);
	    countdown.text = "GO !";

	    GameManager.can_start = true;
	    yield return new WaitForSeconds (1.0f);
	    countdown.text = "";


	}

	/// <summary>
	/// Waits t seconds, then loads the named scene.
	/// </summary>
	public IEnumerator Waiting(float t, string level) {
		yield return new WaitForSeconds(t);
		Application.LoadLevel(level);
	}

	public void Main () {
	}

}
