namespace UnityEngine.UI{
	public class DoubleTapInput : InputField{
		public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
		{
			// Editing starts only on the second click of a double click.
			if(eventData.clickCount == 2){
				MonoBehaviour.print("double click");
				ActivateInputField();
			}
		}
		public override void OnSelect(UnityEngine.EventSystems.BaseEventData eventData)
		{
			//don't call base because it will selecte base on single click
		}
	}
}
