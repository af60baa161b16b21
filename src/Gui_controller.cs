/*
 * Runs one level's score, pause and end screens through public static flags that other scripts can
 * set. Start resets the flags and hides the overlays. Update watches kills, score, functioncall
 * and gameOver, and either schedules MissionComplete or GameOver two seconds ahead or calls
 * FunCivilainKilled. OnGUI draws the score and pause button and freezes Time.timeScale while
 * paused. Each end screen and the pause screen shows an interstitial and banner once, guarded by
 * levelcomplete, levelfailed, humankilled or pausemenu, which Start sets to true.
 */
using UnityEngine;
public class Gui_controller : MonoBehaviour
{
	public static bool humankilled;
	public static bool levelfailed;
	public static bool pausemenu;
	public static bool escapekey;
	public static int zombieskilled;
	public static int totalscore;
	public static int score;
	public static bool gameOver;
	public static bool missionComplete;
	public static bool isPause;
	/// <summary>
	/// Kill threshold from the inspector: the bonus fires once zombieskilled goes past it, so a
	/// value of 10 needs 11 kills.
	/// </summary>
	public int killedzombies;
	public int highscore;
	public int left;
	public int top;
	public int width;
	public int height;
	public GUIStyle style;
	public static bool bonusScore;
	public Texture2D scoretexture;
	public Texture2D bestscoretexture;
	public GUIStyle img_gamepause;
	public GameObject hideadMobInt;
	public GameObject camera;
	public GameObject img_pause;
	public GameObject img_levelfailedCivilian;
	public GameObject img_levelfailedZombies;
	public GameObject img_levelcomplete;
	public GameObject player;
	public static bool functioncall;
	public static bool pausefunctioncall;
	public static bool levelcomplete = false;
	public GameObject score_textures;
	public GUISkin customskin;
	public static bool missioncomp;
	public Transform actioncamera;
	// Use this for initialization
	void Start () 
	{
		hideadMobInt.SetActive (true);
		AdsManager.HideBanner();
		isPause= false;
		score = 0;
		// These flags are static, so they must be re-armed here or a reloaded level would keep
		// them cleared from the last run and skip its ads.
		levelcomplete = true;
		levelfailed = true;
		humankilled = true;
		pausemenu = true;
		escapekey = true;
		Time.timeScale = 1;
		camera.SetActive (false);
		pausefunctioncall =false;
		img_pause.SetActive(false);
		img_levelfailedCivilian.SetActive(false);
		img_levelfailedZombies.SetActive(false);
		img_levelcomplete.SetActive (false);
		functioncall = false;
		missioncomp = false;
		bonusScore =true;
		score_textures.SetActive(false);
		zombieskilled=0;
		actioncamera = GameObject.Find ("AS_ActionCamera").transform;
		style.normal.textColor = Color.red;
		highscore = PlayerPrefs.GetInt("HighScore");
		gameOver=false;
		// Font size follows screen height, e.g. 1080 pixels gives 72.
		customskin.customStyles[1].fontSize = Screen.height/15;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Escape toggles pause only during play, not after an end state or while the action camera
		// is on; when already paused it hides the banner, since the press resumes.
		if(!gameOver && !missioncomp && !functioncall && !actioncamera.GetComponent<Camera>().enabled){
		if (Input.GetKeyDown(KeyCode.Escape))
		{
						if(isPause)
						{
								print ("I am in admobbannerhide of gamepause of esc");
								AdsManager.HideBanner();
						}
						FunGamePause();
		}
		}

				// Clearing bonusScore makes this run once: 5000 is added and the level completes
				// two seconds later. With score 1200, 6200 is saved under Score and added to
				// totalscore.
				if (zombieskilled > killedzombies && bonusScore) {
						Invoke ("MissionComplete", 2);
						score += 5000;
						bonusScore = false;
						PlayerPrefs.SetInt ("killedzombies", zombieskilled);
						highscore = PlayerPrefs.GetInt ("HighScore", 0);
						print ("Your Total Score is: " + totalscore);
						PlayerPrefs.SetInt ("Score", score);
						totalscore += PlayerPrefs.GetInt ("Score"); 
						PlayerPrefs.Save ();

				}

				if (totalscore > highscore) {
						highscore = PlayerPrefs.GetInt ("HighScore", 0);
						PlayerPrefs.SetInt ("HighScore", totalscore);
						PlayerPrefs.Save ();
				}

				// Called every frame while functioncall stays set; humankilled stops its ad from
				// repeating.
				if (functioncall)
		{
			FunCivilainKilled();
		}
		if (gameOver && levelfailed && !IsInvoking ("GameOver"))
		{
			// Invoked once: GameOver clears levelfailed, which also keeps the interstitial to one showing.
			Invoke("GameOver",2);
		}
		if (score > highscore) 
		{
			PlayerPrefs.SetInt("HighScore", score);
			PlayerPrefs.Save();
			highscore = PlayerPrefs.GetInt("HighScore", 0);
		}
	}
	public void FunGamePause()
	{

		isPause=!isPause;
				
	}
	void MissionComplete()
	{
				// The complete screen and player removal need an object tagged human to still
				// exist; the ad below runs either way.
				if (GameObject.FindWithTag ("human")) 
				{
						hideadMobInt.SetActive (false);
						missioncomp = true;
						Destroy(GameObject.FindWithTag ("Player"));
						camera.SetActive (true);
						img_levelcomplete.SetActive (true);
				}
				if(levelcomplete)
				{
				print("I am in admobinterstitial of Mission Complete");
				AdsManager.ShowAdmobInterstitial();
				AdsManager.ShowBanner();
				levelcomplete=false;
				}
	}
	void GameOver()
	{
		hideadMobInt.SetActive (false);
		// FindWithTag returns a single object, so this removes one Zombie-tagged object.
		Destroy(GameObject.FindWithTag ("Zombie"));
		img_levelfailedCivilian.SetActive(true);
		Destroy(player.gameObject);
		camera.SetActive (true);
		if(levelfailed)
				{
				print("I am in admobinterstitial Of GameOver");
				AdsManager.ShowAdmobInterstitial();
				AdsManager.ShowBanner();
				levelfailed=false;
				}
	}
	public void FunCivilainKilled()
	{
						hideadMobInt.SetActive (false);
		Destroy(GameObject.FindWithTag ("Player"));
		Destroy(GameObject.FindWithTag ("Zombie"));
		camera.SetActive(true);
		img_levelfailedZombies.SetActive(true);
				if(humankilled)
				{
				print("I am in admobinterstitial CivilianKilled");
				AdsManager.ShowAdmobInterstitial();
				AdsManager.ShowBanner();
				humankilled=false;
				}
		
	}
	void OnGUI()
	{
	GUI.skin = customskin;
		// Score and best score show only during play and before the bonus is earned.
		if (!isPause && !gameOver && bonusScore && !functioncall && !actioncamera.GetComponent<Camera>().enabled) 
		{
			GUI.Label(new Rect(Screen.width*0.15f, Screen.height*0.05f, Screen.width * 0.15f, Screen.height*0.1f), "     "+	score,customskin.customStyles[1]);
			GUI.Label(new Rect(Screen.width*0.15f, Screen.height*0.12f, Screen.width * 0.15f, Screen.height*0.1f), "     "+	highscore,customskin.customStyles[1]);
		}
		if (!isPause && !gameOver && !missioncomp && !functioncall && !actioncamera.GetComponent<Camera>().enabled )
		{
			score_textures.SetActive(true);
						// Top-right square button whose side is 6.5% of screen width, about 125
						// pixels on a 1920-wide screen.
						if(GUI.Button(new Rect(Screen.width * 0.9f, 20, Screen.width * 0.065f,Screen.width * 0.065f),string.Empty,img_gamepause))
						{
								 isPause = true;
						}			
		}else
				{
				score_textures.SetActive(false);
				}
		if (isPause) 
		{
			// Invoke timers run on scaled time, so a pending MissionComplete or GameOver waits
			// until play resumes.
			Time.timeScale = 0;
			hideadMobInt.SetActive(false);
			img_pause.SetActive (true);
						if (player) {
								player.SetActive (false);
						}
						camera.SetActive(true);
						// pausemenu keeps the ads to one showing a pause; resuming sets it again.
						if(pausemenu)
						{
						print ("I am in admob of gamepause");
						AdsManager.ShowAdmobInterstitial ();
						AdsManager.ShowBanner ();
						pausemenu=false;
						}
			}	

		// Skipped while the action camera is on; the main camera is turned off again only if no
		// end screen is showing.
		if (!isPause && !actioncamera.GetComponent<Camera> ().enabled)
		{
			Time.timeScale = 1;
			hideadMobInt.SetActive (true);
			img_pause.SetActive (false);
			pausemenu=true;
						if (player) {
								player.SetActive (true);
						}
						if (!gameOver && !missioncomp && !functioncall) {
								camera.SetActive (false);
						}

		}
	}
}
