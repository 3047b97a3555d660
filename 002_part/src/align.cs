using UnityEngine;

public class align : MonoBehaviour {

	public Camera uicam;



	// Use this for initialization
	void Start () {
		Vector3 pos = transform.position;
		float distance = (transform.position - uicam.transform.position).z;
		float leftBorder = uicam.ViewportToWorldPoint(
			new Vector3(0,0,distance)).x;

		// Adding half the rendered width puts the object's left side, not its center, on the left
		// edge.
		pos.x = leftBorder + this.transform.GetComponent<Renderer>().bounds.size.x / 2;

		transform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
