using UnityEngine;

public class Failed : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Show the banner and interstitial while this panel is up; the banner is hidden again on
	/// disable.
	/// </summary>
	void OnEnable(){
		AdsManager.ShowBannerAd();
		AdsManager.ShowAd();
	}
	
	void OnDisable(){
		AdsManager.HideAdMobBanner();
	}
}
