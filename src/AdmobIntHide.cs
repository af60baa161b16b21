using UnityEngine;

public class AdmobIntHide : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
	{
		print ("showadmobintersial is false here");
		// Clears the shared interstitial flag once, when this object first starts.
		AdsManager.showAdmobInsterstitial = false;

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
