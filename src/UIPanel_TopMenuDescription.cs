/*
 * Top-anchored panel registered with PanelRoot that shows a localized text, or clears it for an
 * empty key. Clicking it hides the panel and advances the EventManager sequence.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/Lobby/Panel_TopMenuDescription", "Anchor_Top" )]
class UIPanel_TopMenuDescription : MonoBehaviour {

	#region Inspector
	[SerializeField]
	UILabel labelText;
	#endregion

	void Awake() {
		PanelRoot.Register( this, null );
	}

	public void SetText( string textKey ) {
		if(string.IsNullOrEmpty(textKey)){
			labelText.text = string.Empty;
		}else{
			labelText.text = LocaleString.Find( textKey );
		}
	}

	void OnButtonClick() {
		PanelRoot.Hide( this );
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
}
