/*
 * Event behaviour "SaveEventKey" that passes EventKey, read from the XML node's attributes, to
 * EventManager.SaveEventKey. It then advances to the next step immediately, without waiting for
 * anything.
 */
using UnityEngine;

class EventBehaviourSaveEventKey : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "SaveEventKey";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		return GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourSaveEventKey>( node );
	}

	public void Begin() {
		GameKernel.Document.GetClass<EventManager>().SaveEventKey( EventKey );
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
	#endregion

	#region Xml serialize parameters
	public string EventKey = string.Empty;
	#endregion
}
