using UnityEngine;

public class Spin : MonoBehaviour {

	public float speed = 10.0f;

	// Update is called once per frame
	void Update () {
		if(Input.GetKey("space"))
		{
			// The object turns about its up axis at speed degrees per second; 10 gives one turn
			// per 36 s.
			transform.Rotate(Vector3.up, speed * Time.deltaTime);
		}
	}
}
