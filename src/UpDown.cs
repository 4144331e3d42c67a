/*
 * While space is held, the object moves along its direction each physics step, reversing once y
 * passes maxZ or drops below minZ.
 */
using UnityEngine;

public class UpDown : MonoBehaviour {

	public float speed = 1.0f;
	public float maxZ  = 2.0f;
	public float minZ = 0.0f;
	private Vector3 MovingDirection = Vector3.up;

	void FixedUpdate() 
	{
			if(Input.GetKey("space"))
			{
				gameObject.transform.Translate(MovingDirection * Time.fixedDeltaTime * speed);
				// The check runs after the move, so y can overshoot a bound by one step.
				if(gameObject.transform.position.y > maxZ)
				{
					MovingDirection = Vector3.down;
				}
				else if(gameObject.transform.position.y < minZ)
				{
					MovingDirection = Vector3.up;
				}
			}
	}
}
