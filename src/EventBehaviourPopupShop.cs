/*
 * Event behaviour "PopupShop" that fills ShopKey from an XML node's attributes. Begin only logs
 * that key and, unlike CallEvent or SaveEventKey, does not call NextStep itself.
 */
using UnityEngine;

class EventBehaviourPopupShop : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "PopupShop";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourPopupShop behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourPopupShop>( node );
		return behaviour;
	}

	public void Begin() {
		Debug.Log( "--- begin popup shop " + ShopKey );
	}
	#endregion

	#region Xml serialize parameters
	public string ShopKey = string.Empty;
	#endregion
}
