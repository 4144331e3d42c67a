using UnityEngine;

public class LineRender : MonoBehaviour {

	public Transform cubeBottom;
	public Transform cubeTop;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Both endpoints are refreshed every frame so the line follows the cubes. Needs a
		// LineRenderer with two positions.
		LineRenderer lr = GetComponent<LineRenderer>();
		lr.SetPosition(0, cubeBottom.transform.position);
		lr.SetPosition(1, cubeTop.transform.position);
	
	}
}
