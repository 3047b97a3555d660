/*
 * Holds level state in static fields that the Starter, Paused and Complete screens share, and runs
 * one level. Start loads the level from PlayerPrefs and sizes the enemy target. Starter's
 * StartGame then sets isPlaying, and from that point Update refreshes the HUD each frame and
 * checks for pause, failure or clearing. Once isPlaying goes false, Update returns at its top, so
 * each end panel is scheduled only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	
	public static int mEnemyKilled;
	public static int mCurrentLevel;
	public static int mCurrentScore;
	public static int mBestScore;

	public static bool isPaused;
	public static bool isFailed;
	public static bool isCleared;
	public static bool isPlaying;

	public static bool isStarting;

	public static double timeDuration;

	public GameObject Hud, Controls, Paused, Failed, Cleared, Starter;
	public Text TxtScore, TxtTarget, TxtTime;
	
	public static int mTotalEnemy = 0;

	private double size;
	

	// Use this for initialization
	void Start () {

		mCurrentLevel = PlayerPrefs.GetInt("CURRENT_LEVEL",1);
		mCurrentScore = 0;

		// Level 1 needs 3 kills and level 4 needs 6.
		mTotalEnemy = 2 + mCurrentLevel;
		mEnemyKilled = 0;

		isPaused = false;
		isFailed = false;
		isCleared = false;
		isPlaying = false;

		isStarting = true;

		timeDuration = 0;
		// Ticks once a second from one second after Start, but gameTimer adds only while
		// isPlaying, so time on the Starter or Paused panel is not counted.
		InvokeRepeating("gameTimer",1,1);

		if(MainMenu.isSound){
			AudioListener.volume = 1;
		}else{
			AudioListener.volume = 0;//==> mute audio
		}

		Starter.SetActive(true);
	}

	void gameTimer(){
		if(isPlaying){
			timeDuration++;
		}
	}

	// Update is called once per frame
	void Update () {
	
		if(!isPlaying) return;

		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if (isPlaying || isStarting) {
				TrigerPaused();
			}
		}
				
		TxtScore.text = mCurrentScore.ToString ();
		TxtTarget.text = (mTotalEnemy - mEnemyKilled).ToString() + "/" + mTotalEnemy;
		TxtTime.text = timeDuration.ToString ();

		if(mEnemyKilled >= mTotalEnemy && !isCleared){
			isCleared = true;
			isPlaying = false;
		}

		if(isPaused){
			
			isPlaying = false;
			Paused.SetActive(true);
			
		}else if(isFailed){
			
			isPlaying = false;
			// isPlaying was just cleared, so the next Update returns early and this two-second
			// delayed call is queued only once.
			Invoke("TrigerFailed", 2f);
			
		}else if(isCleared){
			
			isPlaying = false;
			Invoke("TrigerFinished", 2f);
		}
	}
	
	public void TrigerPaused()
	{
		
		isPaused = true;
		isPlaying = false;
		isStarting = false;

		Paused.SetActive(true);

		Hud.SetActive(false);
		Controls.SetActive(false);
	}
	
	void TrigerFinished()
	{
		
		Cleared.SetActive(true);

		Hud.SetActive(false);
		Controls.SetActive(false);
	}
	
	void TrigerFailed()
	{
		Failed.SetActive(true);

		Hud.SetActive(false);
		Controls.SetActive(false);
	}
}
