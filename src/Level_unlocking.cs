/*
 * Shows mission select with missions two to five locked, then unlocks each one whose PlayerPrefs
 * clear flag holds the exact string True.
 */
using UnityEngine;


public class Level_unlocking : MonoBehaviour 
{
	public GameObject btn_mission2;
	public GameObject btn_mission3;
	public GameObject btn_mission4;
	public GameObject btn_mission5;
	public GameObject img_mission2;
	public GameObject img_mission3;
	public GameObject img_mission4;
	public GameObject img_mission5;
	// Use this for initialization
	void Start ()
	{
		// Each mission starts with its button hidden and lock image shown; Update flips this pair
		// once its flag is set.
		btn_mission2.SetActive (false);
		img_mission2.SetActive (true);
		btn_mission3.SetActive (false);
		img_mission3.SetActive (true);
		btn_mission4.SetActive (false);
		img_mission4.SetActive (true);
		btn_mission5.SetActive (false);
		img_mission5.SetActive (true);
		print("I am in admobbanner of level selection");
		AdsManager.ShowBanner ();
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.LoadLevel("Menu");
		}
		// Flags are polled every frame, so one set elsewhere unlocks on the next frame; a missing
		// key reads as an empty string and stays locked.
		if (PlayerPrefs.GetString ("MissiontwoClear") == "True") 
		{
			btn_mission2.SetActive(true);
			img_mission2.SetActive(false);
		}
		if (PlayerPrefs.GetString ("MissionthreeClear") == "True") 
		{
			btn_mission3.SetActive(true);
			img_mission3.SetActive(false);
		}
		if (PlayerPrefs.GetString ("MissionfourClear") == "True") 
		{
			btn_mission4.SetActive(true);
			img_mission4.SetActive(false);
		}
		if (PlayerPrefs.GetString ("MissionfiveClear") == "True") 
		{
			btn_mission5.SetActive(true);
			img_mission5.SetActive(false);
		}
	}


}
