/*
 * Recenter moves Object to Center. RecenterBall also zeroes its Rigidbody velocity, so it does not
 * keep drifting.
 */
using UnityEngine;

public class TransformPosition : MonoBehaviour {

	public Transform Center;
	public Transform Object;
	void Start () {
	
	}

	public void Recenter()
	{
		Object.transform.position = Center.transform.position;
	}

	public void RecenterBall()
	{
		Object.transform.position = Center.transform.position;
		Object.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}
}
