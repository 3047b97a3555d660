using UnityEngine;

public class Loading : MonoBehaviour {

	// Set by MainMenu.PlayClick and Complete.Next, or preset in the scene, before the panel is turned on.
	public string LevelToLoad;

	// Use this for initialization
	void Start () {
		Application.LoadLevel(LevelToLoad);
	}
}
