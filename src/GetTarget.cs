/*
 * Each press of H toggles the AimIK component, points its solver at the listed target nearest the
 * character, moves the aim weight one step toward 1, and sets the PuppetMaster muscle weight to
 * 0.1.
 */
using UnityEngine;
using RootMotion.FinalIK;
using RootMotion.Dynamics;

public class GetTarget : MonoBehaviour {

	public AimIK aimIK;
	public Transform character;
	public Transform[] targets;
	public PuppetMaster puppetMaster;

	public Transform GetClosestTarget (Transform[] targets, Transform character){
		// The index starts at -1, so targets must hold at least one entry.
		int closestIndex = -1;
		float closestDistance = float.PositiveInfinity;
		
		for (int i = 0; i < targets.Length; i ++){
			// Squared distance ranks targets the same as true distance, without a square root.
			float d = Vector3.SqrMagnitude(targets[i].position - character.position);
			if (d < closestDistance){
				closestDistance = d;
				closestIndex = i;
			}
		}
		
		return targets[closestIndex];
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.H)){
			aimIK.enabled = !aimIK.enabled;

			aimIK.solver.target = GetClosestTarget(targets,character);
			aimIK.solver.IKPositionWeight = Mathf.MoveTowards (aimIK.solver.IKPositionWeight,1,Time.deltaTime * 3);

			puppetMaster.muscleWeight = 0.1f;
		}
	}
}
