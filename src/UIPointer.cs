/*
 * Component on the spawned pointer that relays input to the widget it covers. UIPanel_PointerCover
 * sets the target through SetTargetWidget. Drags and presses are forwarded with SendMessage. A
 * click is forwarded once, through the widget's UIButtonMessage target and function or as a plain
 * OnClick. After that, the widget's UIWaiterClick ends the wait.
 */
using UnityEngine;

class UIPointer : MonoBehaviour {

	public interface UIPointerReceiver {
		void OnDrag( Vector2 delta );
		void OnPress( bool pressed );
		void OnClick();
	}

	public void SetTargetWidget( GameObject widget ) {
		targetWidget = widget;
	}

	void OnDrag( Vector2 delta ) {
		if( null == targetWidget )
			return;

		targetWidget.gameObject.SendMessage( "OnDrag", delta, SendMessageOptions.DontRequireReceiver );
	}

	void OnPress( bool pressed ) {
		if( null == targetWidget )
			return;

		targetWidget.gameObject.SendMessage( "OnPress", pressed, SendMessageOptions.DontRequireReceiver );
	}

	void OnClick() {
		// A click is ignored while another touch lock is held; the lock is only probed and then
		// released at once.
		if(!UITouchBlocker.TryLock()) {
			return;
		}
		UITouchBlocker.Unlock();


		if( null == targetWidget )
			return;

		// Only the first click on this pointer is forwarded; later clicks return here.
		if(isUsed)
			return;

		isUsed = true;

		UIButtonMessage buttonReciever = targetWidget.GetComponent<UIButtonMessage>();
		if(null == buttonReciever) {
			targetWidget.gameObject.SendMessage( "OnClick", SendMessageOptions.DontRequireReceiver );
			var uiWaiter = targetWidget.GetComponent<UIWaiterClick>();
			if( null != uiWaiter )
				uiWaiter.OnWaitEnd();
            return;
		}
		
		// Follows UIButtonMessage's setup: a null target falls back to the widget itself, and an
		// empty functionName falls back to "OnClick".
		GameObject targetObject = buttonReciever.target;
		if(null == targetObject) {
			targetObject = targetWidget.gameObject;
		}
		
		string methodName = !string.IsNullOrEmpty(buttonReciever.functionName) ? buttonReciever.functionName : "OnClick";
		targetObject.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);

		var uiWaiter2 = targetWidget.GetComponent<UIWaiterClick>();
		if( null != uiWaiter2 )
			uiWaiter2.OnWaitEnd();
	}

	void Awake() {
	}

	#region Inspector
	[SerializeField]
	GameObject targetWidget;
	#endregion
	bool isUsed;
}
