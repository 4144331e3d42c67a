/*
 * Drives one puppet-rigged character from a Rewired player. Dive kills the ragdoll and resurrects
 * it later, Kick fires an animator trigger, and Grab acts on a target within 2 units. Update
 * measures dist, which FixedUpdate and the PuppetMaster OnRead callback both read. While Grab is
 * held in range, FixedUpdate pushes rb from the target toward dude. On the press, the callback
 * turns on Full Body Biped IK and Aim IK to put the chosen hand effector on the target and raises
 * collision resistance. Releasing or leaving range undoes this.
 */
using UnityEngine;
using System.Collections;
using RootMotion.FinalIK;
using RootMotion.Dynamics;
using Rewired;


namespace RootMotion.Demos {
	
	public class FBIKBoxing_new: MonoBehaviour {
		
		[Tooltip("The target we want to hit")]
		public Transform target;

		public Transform dude;


		[Tooltip("The pin Transform is used to reference the exact hit point in the animation (used by AimIK to aim the upper body to follow the target).In Legacy and Generic modes you can just create and position a reference point in your animating software and include it in the FBX. Then in Unity if you added a GameObject with the exact same name under the character's root, it would be animated to the required position.In Humanoid mode however, Mecanim loses track of any Transform that does not belong to the avatar, so in this case the pin point has to be manually set inside the Unity Editor.")]
		public Transform pin;
		
		[Tooltip("The Full Body Biped IK component")]
		public FullBodyBipedIK ik;
		
		[Tooltip("The Aim IK component. Aim IK is ust used for following the target slightly with the body.")]
		public AimIK aim;
		
		[Tooltip("The master weight")]
		public float weight;
		
		[Tooltip("The effector type of the punching hand")]
		public FullBodyBipedEffector effector;
		
		[Tooltip("Weight of aiming the body to follow the target")]
		public AnimationCurve aimWeight;

		public Animator animator;
		public float dist;
		public Rigidbody rb;
		public float forward;
		public float up;




		public PuppetMaster puppetMaster;

		public PuppetMaster.StateSettings stateSettings = PuppetMaster.StateSettings.Default;
		public BehaviourPuppet Behaviorpuppet;

		public int playerId = 0; // The Rewired player id of this character

		private Player player; // The Rewired Player

		// Use this for initialization
		void Start () {
			
			// Disable IK and AimIK at start as we will update their solvers manually
			ik.enabled = false;
			if (aim != null) aim.enabled = false;

			// Hooks the grab handling into PuppetMaster's read step, which is where the IK solvers
			// get updated.
			puppetMaster.OnRead += OnPuppetMasterRead;
		}
		/// <summary>
		/// Awake runs before Start, so player is set before any Update or callback reads it.
		/// </summary>
		void Awake() {
			player = ReInput.players.GetPlayer (playerId);
		}

		void FixedUpdate(){
		if (player.GetButton ("Grab") && dist < 2) {
			// Force scales with forward and the step time. For example, forward 1000 at a 0.02 s
			// step gives 20 along the unit direction.
			rb.AddForce((dude.transform.position - target.transform.position).normalized * forward * Time.fixedDeltaTime);
		}
		}

		// Update is called once per frame
		void Update () {
			
			if (target) {
				// Without a target, dist keeps its last value.
				dist = Vector3.Distance(target.position, transform.position);
				}

			if (player.GetButtonDown ("Dive")) {
				// This also stops any other coroutine running on this component.
				StopAllCoroutines();
				StartCoroutine(Dive());
			}

			if(player.GetButtonUp ("Kick")) {
				animator.SetTrigger("Kick");
			}
			
		}
		/// <summary>
		/// Each Dive press restarts the coroutine, resurrecting 3 s of scaled time after the last press.
		/// </summary>
		IEnumerator Dive() {
			puppetMaster.Kill(stateSettings);
			yield return new WaitForSeconds(3);
			puppetMaster.Resurrect();
		}

		public void OnPuppetMasterRead() {

				if (player.GetButtonDown ("Grab") && dist < 2) {
					// Raises resistance from 300 to 600 while grabbing. With inputAmp at 1, the
					// hand weight equals weight and the aim weight is aimWeight at 1 times weight.
					Behaviorpuppet.collisionResistance.floatValue = 600;
					ik.enabled = true;
					if (aim != null) aim.enabled = true;
					float inputAmp = 1f;
					ik.solver.GetEffector (effector).position = target.position;
					ik.solver.GetEffector (effector).positionWeight = inputAmp * weight;
					if (aim != null) {
						aim.solver.transform.LookAt (pin.position);
						aim.solver.IKPosition = target.position;
						aim.solver.IKPositionWeight = aimWeight.Evaluate (inputAmp) * weight;
						aim.solver.Update ();
					}
					ik.solver.Update ();
				}
			
			// Runs on every callback while out of range, not only on release, resetting both
			// weights and the resistance to 300.
			if (player.GetButtonUp("Grab") || dist > 2) {
			Behaviorpuppet.collisionResistance.floatValue = 300;
				ik.enabled = false;
				if (aim != null) aim.solver.IKPositionWeight = 0;
				ik.solver.GetEffector (effector).positionWeight = 0;
				if (aim != null) aim.enabled = false;
			}
		}	
	}
}
