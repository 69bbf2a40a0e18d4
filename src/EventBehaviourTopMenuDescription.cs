/*
 * Event behaviour "TopMenuDescription" that shows the top menu description panel with TextKey
 * localized. Begin does not advance; the panel's OnButtonClick hides it and calls NextStep.
 */
using UnityEngine;

class EventBehaviourTopMenuDescription : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "TopMenuDescription";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourTopMenuDescription behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourTopMenuDescription>( node );
		return behaviour;
	}

	public void Begin() {
		PanelRoot.Show<UIPanel_TopMenuDescription>().SetText( TextKey );
	}
	#endregion

	#region Xml serialize parameters
	public string TextKey = string.Empty;
	#endregion
}
