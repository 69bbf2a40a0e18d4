/*
 * Event behaviour "CallEvent" whose EventKey is read from an XML node's attributes. Begin asks the
 * EventManager to try executing that key, with false as the second argument, then advances to the
 * next step at once.
 */
using UnityEngine;

class EventBehaviourCallEventKey : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "CallEvent";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		return GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourCallEventKey>( node );
	}

	public void Begin() {
		GameKernel.Document.GetClass<EventManager>().TryExecute( EventKey, false );
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
	#endregion

	#region Xml serialize parameters
	public string EventKey = string.Empty;
	#endregion
}
