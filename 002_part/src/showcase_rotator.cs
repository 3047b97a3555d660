/*
 * Spins three assigned objects about their local Y axes every frame, each at its own speed and
 * direction.
 */
using UnityEngine;

public class showcase_rotator : MonoBehaviour {
	public GameObject inner;
	public GameObject middle;
	public GameObject outer;
	
	void Start () {
	}
	

	void Update () {
		
		// Scaling by frame time gives degrees per second, so inner turns 13 degrees each second
		// backward.
		inner.transform.Rotate(new Vector3(0, Time.deltaTime * -13, 0));
		middle.transform.Rotate(new Vector3(0, Time.deltaTime * 16, 0));
		outer.transform.Rotate(new Vector3(0, Time.deltaTime * -18, 0));
		
	}
}
