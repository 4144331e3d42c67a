/*
 * Backspace adds rotationAmount to the target yaw. Each frame, the current angles lerp toward that
 * target.
 */
using UnityEngine;

public class RotateBuilding : MonoBehaviour 
{
	public float rotationAmount;
	public float rotationSpeed;
	public Vector3 destEuler = Vector3.zero;
	private Vector3 currEuler = Vector3.zero;
	

	void Awake()
	{
		// Awake overwrites any inspector values for the step and the speed.
		rotationAmount = 90;
		rotationSpeed = 99;
		transform.eulerAngles = destEuler;
	}

	void Update()
	{
		//Clockwise(-) Counter Clockwise (+)
		if(Input.GetKeyDown(KeyCode.Backspace))
		{
			destEuler.y += rotationAmount;

		}
		// Lerp clamps t at 1, so at 60 fps (0.0167 × 99 ≈ 1.65) the building snaps to the target.
		currEuler = Vector3.Lerp(currEuler, destEuler, Time.deltaTime * rotationSpeed);
		transform.eulerAngles = currEuler;
	}
}
