/*
 * Pause panel that GameManager.TrigerPaused activates. Resume undoes it by clearing isPaused and
 * setting isPlaying, which lets GameManager's Update and timer run again, then hides itself and
 * restores Hud and Controls.
 */
using UnityEngine;

public class Paused : MonoBehaviour {

	public GameObject Hud, Controls;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		AdsManager.ShowBannerAd();
		AdsManager.ShowAd();
	}

	public void FreeGame(){
		Application.OpenURL ("market://details?id=com.example.freegame");
	}

	public void Restart(){
		
	}

	public void Home(){
		
	}
	
	public void Resume(){
		
		GameManager.isPaused = false;
		GameManager.isPlaying = true;
		
		gameObject.SetActive(false);

		Hud.SetActive(true);
		Controls.SetActive(true);
	}
	
	void OnDisable(){
		AdsManager.HideAdMobBanner ();
	}
}
