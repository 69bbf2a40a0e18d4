/*
 * Ends a pointer wait by hiding the pointer cover and advancing the event sequence.
 */
using UnityEngine;

class UIWaiterClick : MonoBehaviour {

	public void OnWaitEnd() {
		PanelRoot.Hide<UIPanel_PointerCover>();
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}
