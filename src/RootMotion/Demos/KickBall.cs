/*
 * Update caches the distance to the target each frame. OnPuppetMasterRead is hooked to the
 * PuppetMaster read event in Start and uses that distance. While Q is held within 2 units, it
 * pulls the chosen effector onto the target, turns the body toward it, and runs both IK solvers by
 * hand. Releasing Q disables both components.
 */
using UnityEngine;
using RootMotion.FinalIK;
using RootMotion.Dynamics;

namespace RootMotion.Demos {
	public class KickBall: MonoBehaviour {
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
		public PuppetMaster puppetMaster;
		void Start () {
			// Both components stay disabled, so their solvers run only through the explicit Update
			// calls below.
			ik.enabled = false;
			if (aim != null) aim.enabled = false;
			puppetMaster.OnRead += OnPuppetMasterRead;
		}

		void Update () {
			if (target) {
				dist = Vector3.Distance (target.position, transform.position);
			}
		}

		//Punch!
		public void OnPuppetMasterRead () {
			if(Input.GetKey(KeyCode.Q) && dist < 2f)
			{
				float power = 1.5f;
				ik.solver.GetEffector(effector).position = target.position;
				// The effector weight is power times weight; with weight 1 it is 1.5.
				ik.solver.GetEffector(effector).positionWeight = power * weight;

				if (aim!= null) {
					aim.solver.transform.LookAt(pin.position);
					aim.solver.IKPosition = target.position;
					aim.solver.IKPositionWeight = aimWeight.Evaluate(power) * weight;
					// Aim is solved before the full-body solver, so the full-body pass starts from
					// the aimed upper body.
					aim.solver.Update();
				}

				ik.solver.Update();
			}

			if (Input.GetKeyUp(KeyCode.Q)) {
				ik.enabled = false;
				if (aim != null) aim.enabled = false;
			}
		}
	}
}
