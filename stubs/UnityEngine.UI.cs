// Stand-in for the engine's UI and EventSystems packages: the widgets' values and the pointer events.
using UnityEngine.EventSystems;

namespace UnityEngine.UI {
	public class Slider : MonoBehaviour {
		public float value;
	}

	public class Toggle : MonoBehaviour {
		public bool isOn;
	}

	public class InputField : MonoBehaviour, IPointerClickHandler, ISelectHandler {
		public bool interactable = true;
		public bool isFocused;
		public void ActivateInputField() { isFocused = true; }
		// A plain field starts editing on one click.
		public virtual void OnPointerClick(PointerEventData eventData) { ActivateInputField(); }
		public virtual void OnSelect(BaseEventData eventData) { ActivateInputField(); }
	}
}

namespace UnityEngine.EventSystems {
	public class BaseEventData { }

	public class PointerEventData : BaseEventData {
		public int clickCount;
	}

	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
}
