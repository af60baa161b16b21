using UnityEngine;

public class AdsStartupScreen : MonoBehaviour {

	public static bool showInterstitial = true;
	// Use this for initialization
	void Start () {
		
		AdsManager.ShowBanner ();
		// Nothing here clears showInterstitial, so each Start shows the interstitial.
		if (showInterstitial == true) {
			print("I am in start of menu");
			AdsManager.ShowAdmobInterstitial();
						
				}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
