/*
 * Slides a panel's local position between showPosition and hidePosition. Show and Hide only set
 * the target flag showNow and enable the component. Update then compares that flag with showing
 * and starts the matching coroutine after stopping any running one. Each coroutine sets showing at
 * once and moves over the remaining share of moveTime. It then disables the component so Update
 * stops polling. Hiding may instead destroy the GameObject, or it disables the UIPanel.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UIPanel))]
public class ShowHideMovePanel : MonoBehaviour {
	
	[SerializeField]
	private bool beginShow = false;
	
	[SerializeField]
	private Vector3 showPosition = new Vector3(0, 0, 0);
	
	[SerializeField]
	private Vector3 hidePosition = new Vector3(0, 0, 0);
	
	private UIPanel panel;
	
	[SerializeField]
	private float moveTime = 0.3f;
	
	private bool showing = true;
	
	[SerializeField]
	private bool autoDestroy = false;
	
	[SerializeField]
	private bool showNow = true;

	// Use this for initialization
	void Awake () {
		this.panel = this.GetComponent<UIPanel>();
		// Both targets take the current z, so the slide only moves in x and y.
		this.showPosition.z = this.transform.localPosition.z;
		this.hidePosition.z = this.transform.localPosition.z;
	}
	
	void Start () {
		if(this.beginShow == true)
		{
			this.transform.localPosition = this.showPosition;
			if(moveTime <= 0)
			{
				NGUITools.SetActive(gameObject, true);
			}
		}
		else
		{
			this.transform.localPosition = this.hidePosition;
		}
		
		this.showing = this.beginShow;
		// Making showNow equal showing means Update does nothing until Show or Hide is called.
		this.showNow = this.showing;
	}
	
	void Update()
	{
		if(this.showNow == this.showing)
			return;
		
		if(this.showNow)
			show();
		else
			hide();
	}
	
	public void Show()
	{
		this.showNow = true;
		this.enabled = true;
	}
	
	private void show()
	{		
		StopAllCoroutines();
		StartCoroutine(Coroutine_Show());
	}
	
	public void Hide()
	{
		this.showNow = false;
		this.enabled = true;
	}
	
	private void hide()
	{		
		StopAllCoroutines();
		StartCoroutine(Coroutine_Hide());
	}
	
	private IEnumerator Coroutine_Show()
	{
		this.showing = true;
		
		if(this.panel != null)
		{
			this.panel.enabled = true;
		}
		
		Vector3 position = this.transform.localPosition;
		
		Vector3 movement = this.showPosition - this.hidePosition;
		float distance = movement.magnitude;
		float current = (position - this.hidePosition).magnitude;
		// Scales moveTime by the share of the path still left; e.g. distance 100, already 40 from
		// hidePosition and moveTime 0.3 gives 60/100*0.3 = 0.18 seconds.
		float playtime = (distance - current) / distance * this.moveTime;
		float time = 0;
		
		while(time < playtime)
		{
			// The square root eases the move: it starts fast and slows near showPosition, while
			// hiding uses a linear factor.
			float factor = Mathf.Sqrt(time/playtime);
			
			// Interpolates from the position captured at the start, so a move that interrupts
			// another continues smoothly.
			this.transform.localPosition = this.showPosition * factor + position * (1 - factor);
			
			time += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
		
		// Snaps to the exact target, since the loop ends before factor reaches 1.
		this.transform.localPosition = this.showPosition;
		
		this.enabled = false;
	}
	
	private IEnumerator Coroutine_Hide()
	{
		this.showing = false;
		
		Vector3 position = this.transform.localPosition;
		
		Vector3 movement = this.hidePosition - this.showPosition;
		float distance = movement.magnitude;
		float current = (position - this.showPosition).magnitude;
		float playtime = (distance - current) / distance * this.moveTime;
		float time = 0;
		
		while(time < playtime)
		{
			float factor = (time/playtime);
			
			this.transform.localPosition = this.hidePosition * factor + position * (1 - factor);
			
			time += Time.deltaTime;
			
			yield return new WaitForEndOfFrame();
		}
		
		this.transform.localPosition = this.hidePosition;
		
		if(this.autoDestroy)
		{
			NGUITools.Destroy(gameObject);
		}
		else
		{
			this.enabled = false;
			if(this.panel != null)
			{
				this.panel.enabled = false;
			}
		}
	}
}
