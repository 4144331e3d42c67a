/*
 * While the pointer is over this element, ManagerScript on Manager is disabled and the four input
 * fields become editable. Leaving the element reverses both.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UidisbaleTextfieldinteraction : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {

	public GameObject TheCamera;
	public GameObject Manager;
	public InputField RedWith;
	public InputField RedHeight;
	public InputField BluedWith;
	public InputField BlueHeight;

	void Awake()
	{
		// The object found by name here replaces any camera assigned in the inspector.
		TheCamera = GameObject.Find("Main Camera");
	}

	public void OnPointerEnter(PointerEventData eventData) 
	{
		Manager.GetComponent<ManagerScript>().enabled = false;
		RedWith.interactable = true;
		RedHeight.interactable = true;
		BluedWith.interactable = true;
		BlueHeight.interactable = true;
	}

	public void OnPointerExit(PointerEventData eventData) 
	{
		Manager.GetComponent<ManagerScript>().enabled = true;
		RedWith.interactable = false;
		RedHeight.interactable = false;
		BluedWith.interactable = false;
		BlueHeight.interactable = false;
	}
}
