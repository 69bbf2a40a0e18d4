/*
 * Event behaviour "WaitClick" that points the player at one widget and waits for a click on it.
 * Begin starts a root coroutine that hides any existing pointer cover and waits frame by frame
 * until it is gone. It then shows a fresh cover with Panel, Widget, TextKey and Arrow. The step
 * advances later, when UIWaiterClick.OnWaitEnd runs after the pointed widget is clicked.
 */
using UnityEngine;
using System.Collections;

class EventBehaviourWaitClick : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "WaitClick";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourWaitClick behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourWaitClick>( node );
		return behaviour;
	}

	public void Begin() {
		RootScript.StartRootCoroutine( coroutine_showPanel() );
	}
	#endregion

	IEnumerator coroutine_showPanel() {
		if( PanelRoot.Contains<UIPanel_PointerCover>() ) {
			PanelRoot.Hide<UIPanel_PointerCover>();
			while( PanelRoot.Contains<UIPanel_PointerCover>() ) {
				yield return new WaitForEndOfFrame();
			}
		}

		PanelRoot.Show<UIPanel_PointerCover>().SetParameter( Panel, Widget, TextKey, Arrow );

		// Pointing at the stage-info start button also marks the world map's stage as a tutorial
		// stage.
		if( Panel.Equals( "Panel_StageInfo" ) && Widget.Equals( "Right.Button_Start" ) )
			WorldMapManager.instance.IsTutorialStage = true;
	}

	#region Xml serialize parameters
	public string Panel = string.Empty;
	public string Widget = string.Empty;
	public string TextKey = string.Empty;
	public string Arrow = string.Empty;
	#endregion
}
