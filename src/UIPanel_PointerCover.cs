/*
 * Full-screen cover that points at one widget of another panel during a tutorial step.
 * SetParameter or RescanWidget starts Coroutine_Begin, which waits for the touch blocker, sets the
 * message and dark back, finds the panel and the dotted widget path, then calls SetTarget.
 * SetTarget spawns a pointer child sized like the widget's collider and adds UIWaiterClick to the
 * widget. LateUpdate keeps the pointer on the widget, and Coroutine_ShowTarget shrinks it into
 * place. A failed panel or widget lookup cancels all events and hides both the blocker and this
 * cover.
 */
using UnityEngine;
using System;
using System.Collections;
[UIPanelPrefab( "Prefabs/UI/PAnel_PointerCover", "Anchor_Center" )]
class UIPanel_PointerCover : MonoBehaviour {

	#region Inspector
	[SerializeField]
	GameObject prefabPointer;
	[SerializeField]
	UIFramedLabel labelMessage;
	[SerializeField]
	GameObject defaultDarkBack;
	[SerializeField]
	float scaleBegin = 3f;
	[SerializeField]
	float showDuration = 0.3f;
    #endregion

    #region Members
    GameObject targetObject;
	GameObject pointerObject;

	/// <summary>
	/// Last parameters given to Coroutine_Begin, kept so RescanWidget can search again with the
	/// same panel, widget path, text and arrow.
	/// </summary>
	string panelName;
	string widgetFullName;
	string textKey;
	string arrowKey;
	#endregion

	#region Mono methods
	void Awake() {
		PanelRoot.Register( this, null );
	}
	

	/// <summary>
	/// Objects are translated and/or rotated during Update functions,
	/// use LateUpdate to follow them exactly.
	/// </summary>
	void LateUpdate () {
		if( null == targetObject )
			return;

		if( null == pointerObject )
			return;

		// Copying the world position and then zeroing local z tracks the widget in x and y while
		// keeping the pointer in this panel's plane.
		pointerObject.transform.position = targetObject.transform.position;

		var localPosition = pointerObject.transform.localPosition;
		localPosition.z = 0f;
		pointerObject.transform.localPosition = localPosition;
	}
	#endregion

	public void RescanWidget() {
		StartCoroutine( Coroutine_Begin( panelName, widgetFullName, textKey, arrowKey ) );
	}

	public void SetParameter( string panel, string widget, string textKey, string arrowKey ) {
		StartCoroutine( Coroutine_Begin( panel, widget, textKey, arrowKey ) );
	}

	IEnumerator Coroutine_Begin( string panelName, string widgetFullName, string textKey, string arrowKey ) {

		// Polls each frame until TryLock succeeds and releases the lock at once, so the search
		// starts only while no other touch lock is held.
		while( !UITouchBlocker.TryLock(string.Empty) ) {
			yield return new WaitForEndOfFrame();
		}
		
		UITouchBlocker.Unlock();

		this.panelName = panelName;
		this.widgetFullName = widgetFullName;
		this.textKey = textKey;
		this.arrowKey = arrowKey;

		SetTargetText( this.textKey );

		NGUITools.SetActive( defaultDarkBack, true );

        // Panels may be instantiated copies, so a missing name is retried with Unity's "(Clone)"
        // suffix.
        GameObject panel = GameObject.Find(panelName);
        if (null == panel)
            panel = GameObject.Find(panelName + "(Clone)");

		if( null == panel ) {
			Debug.LogError( "* cannot find " + panelName );
			GameKernel.Document.GetClass<EventManager>().CancelAll();
			PanelRoot.Hide<UIPanel_UIEventBlocker>();
			PanelRoot.Hide( this );
			yield break;
		}

		// The widget path is dot-separated from the panel root: "Right.Button_Start" means child
		// Right, then its child Button_Start.
		string[] widgets = widgetFullName.Split( '.' );

		if( widgets.Length <= 0 ) {
			Debug.LogError( "* need widget " + panelName );
			GameKernel.Document.GetClass<EventManager>().CancelAll();
			PanelRoot.Hide<UIPanel_UIEventBlocker>();
			PanelRoot.Hide( this );
			yield break;
		}

		// Retries each frame for widgets that appear late. wait sums Time.deltaTime, so once more
		// than five seconds of frame time pass the step is cancelled.
		float wait = 0f;
		Transform found = findWidget( panel.transform, widgets );
		while( null == found ) {
			if( wait > 5f ) {
				Debug.LogError( "* cannot find " + widgetFullName + " from " + panelName );
				GameKernel.Document.GetClass<EventManager>().CancelAll();
				PanelRoot.Hide<UIPanel_UIEventBlocker>();
				PanelRoot.Hide( this );
				yield break;
			}

			wait += Time.deltaTime;

			yield return new WaitForEndOfFrame();
			found = findWidget( panel.transform, widgets );
		}

		// The dark back is on only while searching and is turned off once the widget is found.
		NGUITools.SetActive( defaultDarkBack, false );

		SetTarget( found.gameObject );

		StartCoroutine( Coroutine_ShowTarget() );
	}

	IEnumerator Coroutine_ShowTarget() {
		if( null == pointerObject )
			yield break;

		// Scales the pointer linearly from scaleBegin down to 1 over showDuration. With the
		// defaults 3 and 0.3, factor 0.5 gives scale 2. The null check covers the pointer being
		// destroyed mid-animation.
		foreach( float factor in RealTimeLoops.LinearFactor( showDuration ) ) {
			Vector3 scale = Vector3.Lerp( Vector3.one * scaleBegin, Vector3.one, factor );
			if( null != pointerObject )
				pointerObject.transform.localScale = scale;
			yield return new WaitForEndOfFrame();
		}

		pointerObject.transform.localScale = Vector3.one;
	}

	Transform findWidget( Transform parent, string[] widgets ) {

		// Walks one path segment per level from the panel, trying the exact child name and then
		// the "(Clone)" name. It returns null as soon as a segment is missing.
		Transform found = parent;
		for( int i = 0; i < widgets.Length; ++i ) {
			string widgetName = widgets[i];
			Transform foundTransform = found;
			found = foundTransform.transform.FindChild( widgetName );
			if( null == found ) {
				found = foundTransform.transform.FindChild( widgetName + "(Clone)" );
			}
			if( null == found )
				return null;
		}

		return found;
	}

	public void SetTargetText( string textKey ) {

		if(string.IsNullOrEmpty(textKey)) {
			labelMessage.Label.text = string.Empty;
		} else {
			labelMessage.Label.text = LocaleString.Find( textKey );
		}
	}

	public void SetTarget( GameObject targetObject ) {
		this.targetObject = targetObject;

		// A null target removes any existing pointer rather than leaving it over the previous
		// widget.
		if( null == this.targetObject ) {
			if( null != pointerObject ) {
				NGUITools.Destroy( pointerObject );
				pointerObject = null;
			}
			Debug.Log( "- null target" );
			return;
		}

		// The pointer is created once and reused, so later SetParameter or RescanWidget calls move
		// the same pointer.
		if( null == pointerObject ) {
			pointerObject = NGUITools.AddChild( this.gameObject, prefabPointer );
		}

		pointerObject.transform.position = this.targetObject.transform.position;

		var localPosition = pointerObject.transform.localPosition;
		localPosition.z = 0f;
		pointerObject.transform.localPosition = localPosition;

		// UIPointer forwards drag, press and click from the pointer to this widget.
		UIPointer uiPointer = pointerObject.GetComponent<UIPointer>();
		uiPointer.SetTargetWidget( targetObject );

		BoxCollider collider = targetObject.GetComponent<BoxCollider>();
		// Without a BoxCollider the method returns before adding UIWaiterClick, so a click still
		// reaches the widget but does not end the wait through UIWaiterClick.
		if( null == collider ) {
			Debug.Log( "- null collider" );
			return;
		}

		Vector3 center = collider.center;
		Vector3 size = collider.size;

		// The pointer's collider copies the widget collider's size and center, with center z set
		// to -1, so its touch area covers the widget's rectangle.
		BoxCollider pointerCollider = pointerObject.GetComponent<BoxCollider>();
	
		pointerCollider.size = size;
		center.z = -1f;
		pointerCollider.center = center;

		// Added only when missing. UIPointer.OnClick calls its OnWaitEnd, which hides this cover
		// and advances the event sequence.
		var uiWaiter = targetObject.GetComponent<UIWaiterClick>();
		if( null == uiWaiter )
			targetObject.AddComponent<UIWaiterClick>();
	}
}
