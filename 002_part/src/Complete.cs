/*
 * Shown when a level is cleared. It computes a time bonus from GameManager's enemy count and
 * elapsed seconds, adds the bonus to the level score, stores any new best in PlayerPrefs, fills
 * the four text fields and shows ads. Next and Home both advance and persist the level, and Next
 * also picks the next scene name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Complete : MonoBehaviour {
	
	public Text TxtCurrentScore, TxtBestScore, TxtBonusScore,TxtTotalcore;
	private int mBonus, mTotal;
	public Loading loading;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	void OnEnable(){
		GameManager.mBestScore = PlayerPrefs.GetInt("BEST_SCORE",0);

		// Example: 5 enemies over 40 seconds gives 4000*5/40 = 500, so a faster clear earns a
		// bigger bonus.
		mBonus = (int)(4000 * GameManager.mTotalEnemy / GameManager.timeDuration);

		mTotal = mBonus + GameManager.mCurrentScore;

		if(GameManager.mBestScore < mTotal){
			PlayerPrefs.SetInt("BEST_SCORE",mTotal);
			PlayerPrefs.Save();
			GameManager.mBestScore = mTotal;
		}

		TxtCurrentScore.text = GameManager.mCurrentScore.ToString();
		TxtBestScore.text = GameManager.mBestScore.ToString();
		TxtBonusScore.text = mBonus.ToString();
		TxtTotalcore.text = mTotal.ToString();

		AdsManager.ShowBannerAd();
		AdsManager.ShowAd();
	}

	void OnDisable(){
		AdsManager.HideAdMobBanner();
	}

	public void Next(){

		GameManager.mCurrentLevel++;
		PlayerPrefs.SetInt("CURRENT_LEVEL",GameManager.mCurrentLevel);
		PlayerPrefs.Save();

		// Integer Random.Range excludes the upper bound, so this picks P1 to P7.
		int i = Random.Range(1,8);
		loading.LevelToLoad = "P"+ i;
	}

	public void Home(){
		GameManager.mCurrentLevel++;
		PlayerPrefs.SetInt("CURRENT_LEVEL",GameManager.mCurrentLevel);
		PlayerPrefs.Save();
	}
}
