using UnityEngine;

namespace RootMotion.Demos {
	public class UserControlThirdPerson : MonoBehaviour {
		public int playerId; // The Rewired player id of this character
	}
}
