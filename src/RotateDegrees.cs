using UnityEngine;

public class RotateDegrees : MonoBehaviour {

	public float speed = 1.0f;
	public Vector3 startRotation;
	public Vector3 endRotation;

	void Update() 
	{
		if(Input.GetKey("space"))
		{

		}
	}
}
