/*
 * Event behaviour "TutorialDialog" that shows the tutorial dialog panel with DialogKey and an
 * optional Delay in seconds before it appears. The panel's click handler, not Begin, advances the
 * sequence.
 */
using UnityEngine;

class EventBehaviourTutorialDialog : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "TutorialDialog";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourTutorialDialog behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourTutorialDialog>( node );
		return behaviour;
	}

	public void Begin() {
		PanelRoot.Show<UIPanel_TutorialDialog>().SetText( DialogKey, Delay );
	}
	#endregion

	#region Xml serialize parameters
	public float Delay;
	public string DialogKey = string.Empty;
	#endregion
}
