/*
 * Places bouncer, upward bouncer and ramp prefabs at fixed points above the world origin, each
 * under its own slot object. Clearing a slot destroys all of that slot's children.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour {


	public GameObject Bouncer;
	public GameObject BouncherSlot;

	public GameObject BouncerUP;
	public GameObject BouncherUPSlot;

	public GameObject Ramp;
	public GameObject RampSlot;



	

	public void SpawnBouncher () {

		GameObject bouncer = Instantiate(Bouncer, new Vector3(0, 0.75f, 0), Quaternion.identity);
		// Setting the parent keeps the world position, so the object stays 0.75 above the origin
		// whatever the slot's transform.
		bouncer.transform.parent = BouncherSlot.transform;

	}

		public void DestroyBouncer(){

		foreach (Transform child in BouncherSlot.transform)
		{
			// Destroy takes effect at frame end, so the loop still visits every child. It removes
			// any child of the slot, whether spawned here or not.
			GameObject.Destroy(child.gameObject);
		}
	}


	public void SpawnBouncherUP () {

		GameObject bouncerUP = Instantiate(BouncerUP, new Vector3(0, 0.75f, 0), Quaternion.identity);
		bouncerUP.transform.parent = BouncherUPSlot.transform;

	}

	public void DestroyBouncerUP(){

		foreach (Transform child in BouncherUPSlot.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
	}

	public void SpawnRamp () {

		GameObject ramp = Instantiate(Ramp, new Vector3(0, 0.34f, 0), Quaternion.identity);
		ramp.transform.parent = RampSlot.transform;

	}

	public void DestroyRamp(){

		foreach (Transform child in RampSlot.transform)
		{
			GameObject.Destroy(child.gameObject);
		}
	}

}
