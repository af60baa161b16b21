/*
 * Button handlers for the menu and game screens, which load scenes by build index or by name,
 * share a link, open a store page, quit, pause and advance missions. Most scene changes also call
 * Load, which starts a native loading spinner. The interstitial ad is shown once on the first
 * Update and is gated by a static flag.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

public bool soundplay=false;
public AudioClip btn_click;
	public GameObject  img_quit;
    public GameObject img_menu;
	/// <summary>
	/// This flag is static, so it keeps its value across scene loads. After Update clears it, later
	/// Menu instances skip the interstitial for the rest of the run.
	/// </summary>
	public static bool showInterstitial = true;
    public string loadedLevel;
	// Use this for initialization
	void Start () {
        
        print("I am in start of Menu banner");
		AdsManager.ShowBanner ();

	}
	
	// Update is called once per frame
	void Update () {
	
		// This runs on the first frame only, because the flag is cleared right after the ads are
		// shown.
		if (showInterstitial == true) {
			print("I am in start of Menu");
			AdsManager.ShowAdmobInterstitial();
			AdsManager.ShowBanner();
			showInterstitial=false;
		}
	}

	public void FuncGamePlay()
	{
		Load ();
		Application.LoadLevel(1);
	}
	public void FuncShare()
	{
        SocialNetworks.ShareURL("Zombie Target Shooting", "https://play.google.com/store/apps/details?id=com.examplestudio.zombie.target.shooting");
	}

	public void FuncMore()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=ExampleStudio");
	}

	public void FunLevelOne()
	{
		Application.LoadLevel (2);
		Load ();
	}
	public void FunLevelTwo()
	{
		Load ();
		Application.LoadLevel (3);
	}
	public void FunLevelThree()
	{
		Application.LoadLevel (4);
		Load ();
	}
	public void FunLevelFour()
	{
		Application.LoadLevel (5);
		Load ();
	}
	public void FunLevelFive()
	{
		Application.LoadLevel (6);
		Load ();
	}


    public void FunBack()
    {
        Application.LoadLevel(0);
        Load();
    }

    public void FunQuit()
	{
		Application.Quit ();
	}

	public void FunCancel()
	{
		QuitPrompt.isQuit = false;
	}

	public void FunRetry()
	{
		Application.LoadLevel (Application.loadedLevel);
		// The score is static and is not reset by reloading the scene, so it is cleared here.
		Gui_controller.score = 0;
		Load ();
	}
	
	public void FunPause()
	{
		// The banner is hidden whether this call pauses or resumes the game.
		Gui_controller.isPause = !Gui_controller.isPause;
		print("I am in admobbannerhide of gamepause of btn");
		AdsManager.HideBanner ();
	}

	public void FunNext()
	{
		// The kill count picks the next mission. For example, 5 kills loads Mission3 and saves
		// "MissionthreeClear" as "True". Any other count does nothing.
		if(Gui_controller.zombieskilled ==3)
		{
            Application.LoadLevel("Mission2");
            PlayerPrefs.SetString("MissiontwoClear", "True");
            PlayerPrefs.Save();
            Load();
        }
		else if(Gui_controller.zombieskilled ==5)
		{
			print(Gui_controller.zombieskilled);
            Application.LoadLevel("Mission3");
            PlayerPrefs.SetString("MissionthreeClear", "True");
            PlayerPrefs.Save();
            Load();
        }
		else if(Gui_controller.zombieskilled ==6)
		{
            Application.LoadLevel("Mission4");
            PlayerPrefs.SetString("MissionfourClear", "True");
            PlayerPrefs.Save();
            Load();
        }
		else if(Gui_controller.zombieskilled ==8)
        {
            Application.LoadLevel("Mission5");
            PlayerPrefs.SetString("MissionfiveClear", "True");
            PlayerPrefs.Save();
            Load();
        }
	}
	
	 /// <summary>
	 /// This starts the large activity indicator. Nothing shown stops it.
	 /// </summary>
	 void Load()
	{
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

    }
}
