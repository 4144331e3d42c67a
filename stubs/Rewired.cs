// Stand-in for Rewired (gamepad input): each player's buttons are the actions the host holds, as "0.Jump".
using System.Collections.Generic;
using UnityEngine;

namespace Rewired {
	public static class ReInput {
		public static readonly PlayerHelper players = new PlayerHelper();

		public class PlayerHelper {
			readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();
			public Player GetPlayer(int playerId) {
				if (!byId.ContainsKey(playerId)) byId[playerId] = new Player { id = playerId };
				return byId[playerId];
			}
		}
	}

	public class Player {
		public int id;
		public bool GetButton(string actionName) { return Input.Held(id + "." + actionName); }
		public bool GetButtonDown(string actionName) { return Input.Down(id + "." + actionName); }
		public bool GetButtonUp(string actionName) { return Input.Up(id + "." + actionName); }
	}
}
