using UnityEngine;

public class QuitPrompt : MonoBehaviour {

	public static bool isQuit;
	Menu menu;
	// Use this for initialization
	void Start () {
		menu = GetComponent<Menu> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The back key opens the prompt; Menu.FunQuit answers yes, Menu.FunCancel no.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			isQuit = true;
		}
		menu.img_quit.SetActive (isQuit);
		menu.img_menu.SetActive (!isQuit);
	}
}
