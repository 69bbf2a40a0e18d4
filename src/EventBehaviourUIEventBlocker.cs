/*
 * Event behaviour "UIEventBlocker" that shows the blocker panel when EventBlock is true and hides
 * it when false, then advances immediately. EventBlock starts as true from its field initializer.
 */
using UnityEngine;

class EventBehaviourUIEventBlocker : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "UIEventBlocker";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourUIEventBlocker behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourUIEventBlocker>( node );
		return behaviour;
	}

	public void Begin() {
		if( EventBlock )
			PanelRoot.Show<UIPanel_UIEventBlocker>();
		else
			PanelRoot.Hide<UIPanel_UIEventBlocker>();

		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
	#endregion

	#region Xml serialize parameters
	public bool EventBlock = true;
	#endregion
}
