/*
 * MoveNav1 shifts the navigator onto a slot, clamping the index to the slot range. selectNav1
 * replaces the displayed object with a new instance of the chosen prefab at displayAt.
 */
using UnityEngine;

public class SlotSelect : MonoBehaviour {
	public RectTransform navigator1;
	public int nav1Pos;
	public Transform displayAt;
	public GameObject selectedObject;
	public GameObject[] SpawnObjects = new GameObject[12];
	public RectTransform[] slots = new RectTransform[12];
	// Use this for initialization
	void Start () {
		MoveNav1(0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void MoveNav1(int change) {
		if(change > 0) {
			// With 12 slots, position 10 and a change of +3, the sum 13 fails the test and the
			// index clamps to 11.
			if(nav1Pos + change < slots.Length-1) {
				nav1Pos += change;
			}else {
				nav1Pos = slots.Length-1;
			}
		}else {
			if(nav1Pos + change >= 0) {
				nav1Pos += change;
			}else {
				nav1Pos = 0;
			}
		}
		navigator1.position = slots[nav1Pos].position;
	}
	/// <summary>
	/// The parameter hides the field, so the caller's index picks the prefab, not the navigator
	/// position.
	/// </summary>
	public void selectNav1(int nav1Pos) {
		DestroyImmediate(selectedObject, true);
		selectedObject = Instantiate(SpawnObjects[nav1Pos], displayAt.transform.position, displayAt.transform.rotation);
		selectedObject.gameObject.SetActive(true);
	}
}
