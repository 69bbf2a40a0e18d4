/*
 * Slides the settings button between a rest point at y 50 and a shown point at y -49 using its
 * TweenPosition. Start places it at the rest point.
 */
using UnityEngine;

public class UITopMenu_Setting : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.localPosition = new Vector3(602, 50, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// The 0.9 s opening delay staggers it after the other top-menu pieces; closing has no delay.
	/// Setting position first fixes where each 0.5 s tween starts.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(602, 50, 0);	
			tweenPosition.delay			= 0.9f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(602, -49, 0));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(602, -49, 0);	
			tweenPosition.delay			= 0.0f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(602, 50, 0));	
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
