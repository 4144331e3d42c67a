/*
 * Holds a single public flag, gameruns, which starts false.
 */
using UnityEngine;

public class Jailgame : MonoBehaviour {
	public bool gameruns;
}
