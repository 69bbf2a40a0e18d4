/*
 * Slides the party HP dialog between y 68 and y -68 through the object's TweenPosition. Start
 * places it at (-131.5, 70), so the first tween snaps it to x -137.
 */
using UnityEngine;

public class UITopMenu_PartyHpInfoDialog : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
			this.gameObject.transform.localPosition = new Vector3(-131.5f, 70f, -2);
	}

	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// Opening waits 0.2 s and then eases down over 0.5 s; closing starts at once. Each side first
	/// sets position so the tween begins from the fixed opposite point.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(-137, 68, -2);	
			tweenPosition.delay			= 0.2f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(-137, -68, -2));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(-137, -68, -2);	
			tweenPosition.delay			= 0.0f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(-137, 68, -2));	
			tweenPosition.onFinished	= new UITweener.OnFinished(OnFinished);
		}
	}

	void OnFinished(UITweener tween)
	{	
	}

	public void SetUIInOut(bool i_flag)
	{
		MoveTweenPosition(i_flag);
	}
	
}
