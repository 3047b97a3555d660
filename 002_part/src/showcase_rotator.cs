using UnityEngine;

public class showcase_rotator : MonoBehaviour {
	public GameObject inner;
	public GameObject middle;
	public GameObject outer;
	
	void Start () {
	}
	

	void Update () {
		
		// Y speeds are degrees per second, scaled by deltaTime per frame; negative values turn the
		// opposite way.
		inner.transform.Rotate(new Vector3(inner.transform.rotation.x, Time.deltaTime * -13, inner.transform.rotation.z));
		middle.transform.Rotate(new Vector3(middle.transform.rotation.x, Time.deltaTime * 16, middle.transform.rotation.z));
		outer.transform.Rotate(new Vector3(outer.transform.rotation.x, Time.deltaTime * -18, outer.transform.rotation.z));
		
	}
}
