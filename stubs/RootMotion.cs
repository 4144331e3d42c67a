// Stand-in for RootMotion FinalIK and PuppetMaster: the IK targets and weights and the puppet's state
// that the scripts set. Solving a pose is not rebuilt: what the scripts set is the result.
using UnityEngine;

namespace RootMotion.FinalIK {
	public class AimIK : MonoBehaviour {
		public IKSolverAim solver = new IKSolverAim();
	}

	public class IKSolverAim {
		public Transform target, transform;
		public Vector3 IKPosition;
		public float IKPositionWeight;
		public void Update() { }
	}

	public class FullBodyBipedIK : MonoBehaviour {
		public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
	}

	public enum FullBodyBipedEffector { Body, LeftShoulder, RightShoulder, LeftThigh, RightThigh, LeftHand, RightHand, LeftFoot, RightFoot }

	public class IKSolverFullBodyBiped {
		public IKEffector[] effectors = new IKEffector[9];
		public IKSolverFullBodyBiped() {
			for (int i = 0; i < effectors.Length; i++) effectors[i] = new IKEffector();
		}
		public IKEffector GetEffector(FullBodyBipedEffector effector) { return effectors[(int)effector]; }
		public void Update() { }
	}

	public class IKEffector {
		public Vector3 position;
		public float positionWeight;
	}
}

namespace RootMotion.Dynamics {
	public class PuppetMaster : MonoBehaviour {
		public enum Mode { Active, Kinematic, Disabled }
		public enum State { Alive, Dead, Frozen }
		public struct StateSettings {
			public static StateSettings Default { get { return new StateSettings(); } }
		}
		public delegate void UpdateDelegate();

		public Mode mode;
		public State state;
		public float muscleWeight = 1;
		public UpdateDelegate OnRead;

		public void Kill(StateSettings stateSettings) { state = State.Dead; }
		public void Freeze(StateSettings stateSettings) { state = State.Frozen; }
		public void Resurrect() { state = State.Alive; }

		// The puppet reads the animated pose after the scripts' Updates.
		void LateUpdate() {
			if (OnRead != null) OnRead();
		}
	}

	public class BehaviourPuppet : MonoBehaviour {
		public Weight collisionResistance = new Weight();
	}

	public class Weight {
		public float floatValue;
	}
}
