/*
 * Bottom-anchored tutorial dialog that shows a localized line and advances the event sequence when
 * clicked. SetText may come before or after Start: Start applies the stored delay on first show,
 * and later SetText calls with a positive delay restart the delayed show. clickAvailable blocks
 * clicks during a delay and while the exit confirmation is open. The stop button asks whether to
 * exit; confirming saves each tutorial condition key plus end markers and cancels all events.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab( "Prefabs/UI/Panel_TutorialDialog", "Anchor_Bottom" )]
class UIPanel_TutorialDialog : MonoBehaviour {

	#region Inspector
	[SerializeField]
	UILabel labelText;
	#endregion

	float delay;
	bool started;
	bool clickAvailable = true;

	void Awake() {
		PanelRoot.Register( this, null );
	}

	void Start() {
		// A zero or negative delay shows the dialog at once; otherwise Start hands off to the
		// delayed show.
		if (delay <= 0f) {
			started = true;
			return;
		}

		StartCoroutine(Coroutine_DelayedShow(delay));
	}

	IEnumerator Coroutine_DelayedShow(float showDelay) {
		clickAvailable = false;
		// Disabling the UIPanel component hides its widgets for showDelay seconds of scaled time,
		// and clicks are refused until it is re-enabled.
		var panel = GetComponent<UIPanel>();
		panel.enabled = false;
		yield return new WaitForSeconds(showDelay);
		panel.enabled = true;
		
		clickAvailable = true;
		started = true;
	}

	public void SetText( string dialogKey, float showDelay = 0f ) {

		labelText.text = LocaleString.Find( dialogKey );
		delay = showDelay;

		// Before Start runs, only the text and delay are stored, and Start applies the delay. Once
		// started, a new positive delay stops any running delay and hides the dialog again for
		// that long.
		if (!started)
			return;

		if (showDelay <= 0f)
			return;

		StopAllCoroutines();
		StartCoroutine(Coroutine_DelayedShow(showDelay));
	}

	void OnButtonClick() {
		if( !clickAvailable )
			return;

		if( null == UICamera.currentTouch )
			return;

		if( null == UICamera.currentTouch.current )
			return;

		// The touched child tells the stop button apart from a click elsewhere on the dialog.
		GameObject target = UICamera.currentTouch.current;

		if( target.name == "Button_StopTutorial" ) {
			string messageText = string.Empty;

			if (GameKernel.Document.GetClass<EventManager>().HasHistory("EndRuneSetting")) {
				//룬장착까지 진행이 되었으면
				messageText = LocaleString.Find( "Tutorial.Exit.Message_End" );
			} else {
				messageText = LocaleString.Find( "Tutorial.Exit.Message" );
			}

			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( messageText, 
				exitTutorial, continueTutorial, LocaleString.Find( "Tutorial.Exit.Button.Yes" ), LocaleString.Find( "Tutorial.Exit.Button.No" ) );
			// Clicks stay blocked until the No callback, continueTutorial, turns them back on.
			clickAvailable = false;
		} else {
			// The panel is not hidden when the next step is another TutorialDialog; any other next
			// behaviour hides it before NextStep.
			string nextBehaviour = GameKernel.Document.GetClass<EventManager>().GetNextStepBehaviourName();
			if( nextBehaviour != "TutorialDialog" )
				PanelRoot.Hide<UIPanel_TutorialDialog>();

			GameKernel.Document.GetClass<EventManager>().NextStep();
		}
	}

	void exitTutorial() {
		//export exist key and replace end tutorial
		var hashSet = new System.Collections.Generic.HashSet<string>();
		GameKernel.TableBase tableObj = GameKernel.GameDatabase.FindTable("Table_TutorialStep");
		foreach(GameKernel.IRecord record in tableObj.Values) {
			Record_TutorialStep tutorialStep = record as Record_TutorialStep;
			if( ! string.IsNullOrEmpty(tutorialStep.CheckTrue))
				hashSet.Add( tutorialStep.CheckTrue );
			if( ! string.IsNullOrEmpty(tutorialStep.CheckFalse))
				hashSet.Add( tutorialStep.CheckFalse );
		}
		hashSet.Add("CloseStrengthenResult");
		hashSet.Add("EndTutorial");

		var eventKeys = new System.Collections.Generic.List<string>();
		foreach(var key in hashSet)
			eventKeys.Add(key);

		GameKernel.Document.GetClass<EventManager>().SaveEventKey( eventKeys.ToArray() );

		// Pending reservations and all running events are dropped, then the dialog and the input
		// blocker are hidden.
		GameKernel.Document.GetClass<EventManager>().ClearReservations();
		GameKernel.Document.GetClass<EventManager>().CancelAll();

		PanelRoot.Hide<UIPanel_TutorialDialog>();
		PanelRoot.Hide<UIPanel_UIEventBlocker>();

	}

	public void continueTutorial() {
		clickAvailable = true;
	}
}
