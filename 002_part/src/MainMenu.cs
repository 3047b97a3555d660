/*
 * Main menu that loads the music and sound flags from PlayerPrefs, where missing keys count as on,
 * and mirrors them into the toggles. Each toggle change is saved back as 1 or 0. isSound is static
 * so GameManager can set the audio volume from it, and the music object stays active only while
 * music is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {

	public static bool isMusic = true;
	public static bool isSound = true;

	public GameObject ObjMusic;
	public Toggle TglMusic, TglSound;

	public Loading loading;

	// Use this for initialization
	void Start () {

		isMusic = PlayerPrefs.GetInt("MUSIC", 1) == 1 ? true : false;
		isSound = PlayerPrefs.GetInt("SOUND", 1) == 1 ? true : false;
		
		TglMusic.isOn = isMusic;
		TglSound.isOn = isSound;

		ObjMusic.SetActive(isMusic);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	public void PlayClick(){
		
		// Integer Random.Range excludes 8, so the scene name is one of P1 to P7.
		int i = Random.Range(1,8);
		loading.LevelToLoad = "P"+ i;
		
	}

	public void MoreClick(){
		AdsManager.ShowMore ();
	}
	
	public void RateClick(){
		AdsManager.ShowRate();
	}

	public void SoundClick(){
		
		isSound = TglSound.isOn;		
		int iVal = isSound ? 1 : 0;
		
		PlayerPrefs.SetInt("SOUND",iVal);
		PlayerPrefs.Save();
		
	}
	
	public void MusicClick(){
		isMusic = TglMusic.isOn;
		
		int iVal = isMusic ? 1 : 0;
		
		PlayerPrefs.SetInt("MUSIC",iVal);
		PlayerPrefs.Save();
		
		ObjMusic.SetActive(isMusic);
	}

	void OnEnable(){
		AdsManager.GetInstance().InitiateAds ();
		AdsManager.ShowBannerAd();
		AdsManager.ShowAd();
	}
 
}
