/*
 * Kills the PuppetMaster ragdoll on this object while ManagerScript.Killemall on the Manager is
 * set, and resurrects it while the flag is clear, rechecking every frame. The K, F and R keys
 * kill, freeze or resurrect it directly.
 */
using UnityEngine;
using RootMotion.Dynamics;
using Rewired;
using NodeCanvas.Framework;
using UnityEngine.UI;

public class Killing : MonoBehaviour {

	[Tooltip("Reference to the PuppetMaster component.")]
	private PuppetMaster puppetMaster;
	public GameObject Manager;

	[Tooltip("Settings for killing and freezing the puppet.")]
	public PuppetMaster.StateSettings stateSettings = PuppetMaster.StateSettings.Default;

	// Use this for initialization
	void Awake () {
		// Looked up by name, so the scene needs an object called "Manager" carrying ManagerScript.
		Manager = GameObject.Find ("Manager");
		puppetMaster = GetComponent<PuppetMaster>();
	}
	
	// Update is called once per frame
	void Update () {
		if (puppetMaster != null && Manager.GetComponent<ManagerScript>().Killemall) {
			puppetMaster.Kill (stateSettings);
		}
		if (puppetMaster != null && !Manager.GetComponent<ManagerScript>().Killemall) {
			puppetMaster.Resurrect();
		}
		if (puppetMaster != null) {
			if (Input.GetKeyDown (KeyCode.K)) {
				puppetMaster.Kill (stateSettings);
			}
			if (Input.GetKeyDown (KeyCode.F)) {
				puppetMaster.Freeze (stateSettings);
			}
			if (Input.GetKeyDown (KeyCode.R)) {
				puppetMaster.Resurrect();
			}
		}
	}
}
