/*
 * Spawns traffic cars near the player every five seconds while GameManager.isPlaying is true. Each
 * car is offset sideways across the road, on z or x depending on mCars_Direction, then shrunk by
 * mScaleDeviser. onGameEnd stops spawning and disables the component, and OnEnable resets
 * isGameEnded.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {

    public GameObject[] trafficCars;
    public static int distanceTravelled;
    public static bool isGameEnded;
    public GameObject playerObj;

	// Use this for initialization
	void Start () {

        // The first spawn comes after 5 seconds and then one every 5 seconds; the method is found
        // by its name string, so renaming generateTrafficCars silently stops spawning.
        InvokeRepeating("generateTrafficCars", 5, 5);
	}

    // Update is called once per frame
    void Update () {
		
	}

    void generateTrafficCars()
    {
        if (GameManager.isPlaying)
        {
            // The integer Range excludes its maximum, giving indices 1 to 29, so trafficCars needs
            // at least 30 entries and index 0 is never spawned.
            var randomCar = Random.Range(1, 30);
            var spawnedCar = Instantiate(trafficCars[randomCar]);
            if (mCars_Direction == trafficCar.DirectionOnScene.DR_X || mCars_Direction == trafficCar.DirectionOnScene.DR_X_INV)
            {
                // With roadWidth 6 and mScaleDeviser 1 the random value lies between -6 and 6, so
                // the car lands up to 15 units to either side of the player on z.
                spawnedCar.transform.position = new Vector3(playerObj.transform.position.x, playerObj.transform.position.y, playerObj.transform.position.z + Random.Range(-1 * roadWidth / mScaleDeviser, roadWidth / mScaleDeviser) * 2.5f);
            }
            else
            {
                spawnedCar.transform.position = new Vector3(playerObj.transform.position.x + Random.Range(-1 * roadWidth / mScaleDeviser, roadWidth / mScaleDeviser) * 2.5f, playerObj.transform.position.y, playerObj.transform.position.z);
            }
            spawnedCar.transform.localScale = new Vector3(spawnedCar.transform.localScale.x / mScaleDeviser, spawnedCar.transform.localScale.y / mScaleDeviser, spawnedCar.transform.localScale.z / mScaleDeviser);
            spawnedCar.GetComponent<trafficCar>().SetDirection(mCars_Direction);
            spawnedCar.GetComponent<trafficCar>().speed = spawnedCar.GetComponent<trafficCar>().speed / 2;
        }
    }

    void onGameEnd(object obj, System.EventArgs args)
    {
        // Cancels every pending Invoke on this behaviour, including the repeating spawn.
        CancelInvoke();
        enabled = false;
    }

    void OnEnable()
    {
        isGameEnded = false;
    }

    void OnDisable()
    {
    }

    public trafficCar.DirectionOnScene mCars_Direction = trafficCar.DirectionOnScene.DR_X;
    public float mScaleDeviser = 1F;

    public float roadWidth = 6;

    public static int collectedCoinsCounts = 0;
}
