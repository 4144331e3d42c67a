/*
 * Keeps a ball that follows whichever feet control it, and launches it on shots and passes.
 * FixedUpdate pulls the ball sideways toward the controlling feet and records the velocity this
 * gives. Update ramps the strength of that pull from 0 to 1 over a second after each capture.
 * Holding Kick on the current Rewired player charges strength, and releasing it starts a delayed
 * shot. Shots, passes and power shots first release control, which hands the recorded dribble
 * velocity to the rigidbody, and shots and passes add a half-second lockout against recapture.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using NodeCanvas.Framework;
using RootMotion.Demos;

public class FakeBall : MonoBehaviour 
{
	public float strength;
	public float minPassForce = 2f;
	public float maxPassForce = 10f;
	public float minShootForce = 5f;
	public float maxShootForce = 25f;
	
	public Transform ControllingFeet;
	public Transform feet;
	public Rigidbody rb;
	public GameObject LastTouchingPlayer;


	/// <summary>
	/// Blend factor from 0 to 1 for the pull toward the feet. BecomeControlled resets it to 0 and
	/// Update adds one per second, so after about a second the ball lands on the feet every physics
	/// step.
	/// </summary>
	float controlAmount;
	/// <summary>
	/// Recapture lockout. Only a positive value blocks OnFeetTriggerEntered, and Update keeps
	/// lowering it past zero.
	/// </summary>
	float cantBeControlledTimer;
	/// <summary>
	/// Dribble velocity from the last physics step. It is given back to the rigidbody when control
	/// ends or a power shot stops.
	/// </summary>
	Vector3 controlledVelocity;

	public Blackboard bb;
	public int playerId;
	private Player player;

	public bool powerShot;
	float powerShotTime;
	public LayerMask powerShotStoppingLayers;
	public float powerShotColliderRadius;

	float normalColliderRadius;

	public AudioClip[] impactSounds;

	void Awake() {
		normalColliderRadius = GetComponent<SphereCollider>().radius;
		// With the ball itself as controller, FixedUpdate lerps toward the ball's own position, so
		// it stays put until captured.
		ControllingFeet = transform;
		player = ReInput.players.GetPlayer (playerId);
		rb = GetComponent<Rigidbody>();
		
	}

	void OnTriggerEnter(Collider collision){
		if (collision.gameObject.name == "DribbleCollider"){
			ControllingFeet = collision.transform;
			rb = collision.GetComponent<Rigidbody>();
			// The dribbler's parent must carry UserControlThirdPerson. Its playerId replaces the
			// ball's, so Kick input is then read from that player.
			playerId = ControllingFeet.parent.GetComponent<UserControlThirdPerson>().playerId;
		player = ReInput.players.GetPlayer (playerId);

			Debug.Log("Collide");
		}
		if (IsDoingPowerShot()){
			// Layer test: a collider on layer 8 checks bit 1<<8 = 256. The power shot ends only if
			// that bit is set in powerShotStoppingLayers.
			if ((powerShotStoppingLayers.value & (1 << collision.gameObject.layer)) != 0){
				StopPowerShot();
			}
			return;
		}

	}
	void OnTriggerExit(Collider collision){
		if (collision.gameObject.name == "DribbleCollider"){
			Debug.Log ("Loose Ball");
			
		}
	}


	
	/// <summary>
	/// Expects the feet field to hold the touching feet before the call. The guards skip capture
	/// during a power shot, when these feet already control the ball, or during the lockout.
	/// </summary>
	public void OnFeetTriggerEntered()
	{
		if (IsDoingPowerShot())
		{
			return;
		}

		if (feet == ControllingFeet)
		{
			return;
		}

		if (cantBeControlledTimer>0)
		{
			return;
		}

		if (ControllingFeet!=null)
		{
			StopBeingControlled();
		}

		BecomeControlled();
	}
	


	void BecomeControlled()
	{
		ControllingFeet = feet;
		controlAmount = 0;
	}

	void FixedUpdate()
	{
		bool isControlled = ControllingFeet!=null;

		if ( isControlled)
		{
			Vector3 targetPosition = ControllingFeet.transform.position;
			// Keeping the ball's own height makes the pull horizontal only.
			targetPosition.y = GetComponent<Rigidbody>().position.y;
			
			Vector3 position = Vector3.Lerp(transform.position, targetPosition, controlAmount);
			GetComponent<Rigidbody>().MovePosition(position);
			Vector3 changeFromLastFrame = position - transform.position;
			// Example: a 0.1 unit move over a 0.02 s step gives 5 units per second. Vertical
			// velocity comes from the rigidbody instead, so gravity is kept.
			Vector3 speed = changeFromLastFrame / Time.fixedDeltaTime;
			controlledVelocity.x = speed.x;
			controlledVelocity.y = GetComponent<Rigidbody>().velocity.y;
			controlledVelocity.z = speed.z;
		}

		
		
	}
	
	void Update ()
	{
		cantBeControlledTimer -= Time.deltaTime;
		
		controlAmount += Time.deltaTime;
		controlAmount = Mathf.Clamp01(controlAmount);
		if (player.GetButton("Kick")) {
			// Charges at 100 per second, so about 0.01 s of holding already reaches the 1 that
			// NowShoot clamps to. For example, 0.2 s gives 20, clamped to 1, for the full
			// maxShootForce.
			strength = strength + (Time.deltaTime * 100);
		}
		if (player.GetButtonUp("Kick")){
			StartCoroutine(NowShoot());
		}
}
	IEnumerator NowShoot(){
		yield return new WaitForSeconds (0.5f);
		// With no controller after the wait, the shot is dropped and strength keeps its charge.
		if (ControllingFeet == null) yield break;
		strength = Mathf.Clamp01(strength);
		float shootForce = Mathf.Lerp(minShootForce, maxShootForce, strength);
		// The upward term is multiplied by 0, so this shot runs along the feet's forward
		// direction.
		Vector3 force = (ControllingFeet.transform.forward + (Vector3.up * 0f)).normalized * shootForce;	
		GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);
		StopBeingControlled();
		cantBeControlledTimer = 0.5f;
		strength = 0;
	}
	
	public void DoShoot (float strength)
	{
		// The parameter hides the field. With default forces, 0.5 gives Lerp(5, 25, 0.5) = 15, and
		// the 0.2 upward term before normalizing adds slight lift. ControllingFeet must be set.
		strength = Mathf.Clamp01(strength);
		float shootForce = Mathf.Lerp(minShootForce, maxShootForce, strength);
		Vector3 force = (ControllingFeet.transform.forward + (Vector3.up * 0.2f)).normalized * shootForce;	
		GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);
		StopBeingControlled();
		cantBeControlledTimer = 0.5f;
	}
	
	public void DoPass(Vector3 direction, float strength)
	{
		strength = Mathf.Clamp01(strength);
		float passForce = Mathf.Lerp(minPassForce, maxPassForce, strength);
		// direction is not normalized, so its length scales the impulse. Strength 0.5 gives 6 per
		// unit of direction with the default forces.
		Vector3 force = direction * passForce;
		GetComponent<Rigidbody>().AddForce(force, ForceMode.Impulse);
		StopBeingControlled ();
		cantBeControlledTimer = 0.5f;
	}
	
	
	public void StopBeingControlled()
	{
		if (ControllingFeet != null)
		{
			ControllingFeet = null;
			GetComponent<Rigidbody>().velocity = controlledVelocity;
		}
	}
	
	public void DoPowerShot()
	{
		StopBeingControlled();
		powerShot = true;
		powerShotTime = 0;
		// While kinematic the rigidbody ignores forces, and the wider radius holds until
		// OnTriggerEnter meets a stopping layer.
		GetComponent<Rigidbody>().isKinematic = true;
		GetComponent<SphereCollider>().radius = powerShotColliderRadius;
	}
	
	void StopPowerShot()
	{
		powerShot = false;
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().velocity = controlledVelocity;
		GetComponent<SphereCollider>().radius = normalColliderRadius;
	}
	
	public bool IsDoingPowerShot()
	{
		return powerShot;
	}	
}
