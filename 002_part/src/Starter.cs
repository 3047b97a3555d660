/*
 * Level intro panel that GameManager.Start activates after it has set the level and enemy count
 * shown here. StartGame swaps isStarting for isPlaying, which lets GameManager's Update and second
 * counter run, then reveals Hud and Controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Starter : MonoBehaviour {

	public Text txtTitle,txtMission;
	public GameObject Player, Hud, Controls;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		txtTitle.text = "MISSION " + GameManager.mCurrentLevel;
		txtMission.text = "SHOOT " + GameManager.mTotalEnemy + " VEHICLES WITHOUT MISSING A SINGLE CHANCE ";
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void StartGame(){

		GameManager.isStarting = false;
		GameManager.isPlaying = true;
		
		gameObject.SetActive(false);
		
		Hud.SetActive(true);
		Controls.SetActive(true);

	}

	void OnDisable(){
		AdsManager.HideAdMobBanner();
	}

}
