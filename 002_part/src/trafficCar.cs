/*
 * Moves its object each frame along one world axis, forward or back, at speed units per second.
 * SetDirection picks the axis and sign; until it is called, the default DR_X moves toward +x.
 */
using UnityEngine;

public class trafficCar : MonoBehaviour {

	public enum DirectionOnScene { DR_X, DR_X_INV, DR_Z, DR_Z_INV }

	public float speed;
	private DirectionOnScene mDirection;

	public void SetDirection(DirectionOnScene direction){
		mDirection = direction;
	}

	// Update is called once per frame
	void Update () {
		Vector3 pos = transform.position;
		float step = speed * Time.deltaTime;

		switch(mDirection){
		case DirectionOnScene.DR_X:
			pos.x += step;
			break;
		case DirectionOnScene.DR_X_INV:
			pos.x -= step;
			break;
		case DirectionOnScene.DR_Z:
			pos.z += step;
			break;
		case DirectionOnScene.DR_Z_INV:
			pos.z -= step;
			break;
		}

		transform.position = pos;
	}
}
