/*
 * Event behaviour "Reward" whose Begin starts a root coroutine. The coroutine calls the mailbox
 * history reward service for the current user through CryptoFacade, after setting the Mailbox
 * service's header value. On success it runs a mail check and then advances the event sequence.
 */
using UnityEngine;
using System.Collections;

class EventBehaviourReward : IEventBehaviour {

	#region IEventBehaviour members
	public string BehaviourName {
		get {
			return "Reward";
		}
	}

	public IEventBehaviour CreateFromNode( System.Xml.XmlNode node ) {
		EventBehaviourReward behaviour = GameKernel.XMLTableLoader.ReadAttributeFromXmlNode<EventBehaviourReward>( node );
		return behaviour;
	}

	public void Begin() {
		RootScript.StartRootCoroutine( coroutine_RequestReward() );
	}
	#endregion

	IEnumerator coroutine_RequestReward() {
		WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		CoroutineExention.Coroutine<o_mailbox_history_reward_c> operation;
		operation = CryptoFacade.EncryptCallServiceEx<o_mailbox_history_reward_c, i_mailbox_history_reward_c, Mailbox>(
			webFacade,
			webFacade.Service.P_MAILBOX_HISTORY_REWARD_C,
			webFacade.Service.BeginSP_CALL_RAW,
			webFacade.Service.EndSP_CALL_RAW,
			new i_mailbox_history_reward_c() { i_user_no = Player_Info.instance.User_no }
			);
		yield return operation.coroutine;

		o_mailbox_history_reward_c output = operation.Value;
		// A nonzero result ends the coroutine without calling NextStep, so the sequence stays on
		// this step. Result 220890003 ends quietly, and any other code goes to the shared
		// web-service error handler first.
		if( 0 != output.o_result ) {
			switch(output.o_result) {
				case 220890003:
					yield break;
				default:
					yield return RootScript.HandleLogicErrorWebService( output );
					yield break;
			}
		}

		// The mail check coroutine is waited on to completion, so NextStep runs only after it
		// finishes.
		yield return RootScript.StartRootCoroutine( MailManager.instance.Coroutine_MailCheck(true,false,false) );

		GameKernel.Document.GetClass<EventManager>().NextStep();
	}

	#region Xml serialize parameters
	public int RewardIndex;
	#endregion
}
