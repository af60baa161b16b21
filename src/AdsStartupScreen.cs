using UnityEngine;

public class AdsStartupScreen : MonoBehaviour {

	public static bool admin = true;
	// Use this for initialization
	void Start () {
		
		AdsManager.ShowBanner ();
		// Nothing here clears admin, so each Start shows the interstitial.
		if (admin == true) {
			print("I am in start of menu");
			AdsManager.ShowAdmobInterstitial();
						
				}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
