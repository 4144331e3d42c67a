/*
 * While space is held, eulerAngles ping-pong between startRotation and endRotation at the given
 * speed.
 */
using UnityEngine;

public class RotateDegrees : MonoBehaviour {

	public float speed = 1.0f;
	public Vector3 startRotation;
	public Vector3 endRotation;

	void Update() 
	{
		if(Input.GetKey("space"))
		{
			transform.eulerAngles = Vector3.Lerp(startRotation, endRotation, Mathf.PingPong(Time.time * speed, 1));
		}
	}
}
