/*
 * Event behaviour "OpenWorldMap" that sets StartLevel_Info.worldmapOpenMode to true and advances
 * the EventManager sequence at once. It reads no parameters of its own from the XML node.
 */
using UnityEngine;

class EventBehaviourOpenWorldmap : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "OpenWorldMap";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		return GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourOpenWorldmap>( node );
	}

	public void Begin() {
		StartLevel_Info.worldmapOpenMode = true;
		GameKernel.Document.GetClass<EventManager>().NextStep();
	}
	#endregion
}
