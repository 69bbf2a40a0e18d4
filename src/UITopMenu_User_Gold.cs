/*
 * Slides the gold display between y 50 and y -53 using its TweenPosition. Start places it at the
 * upper point.
 */
using UnityEngine;

public class UITopMenu_User_Gold : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.localPosition = new Vector3(67.9f, 50, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// Opening waits 0.5 s before a 0.5 s ease; closing starts at once. Setting position first
	/// makes each tween start from the opposite fixed point.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(67.9f, 50, 0);	
			tweenPosition.delay			= 0.5f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(67.9f, -53, 0));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(67.9f, -53, 0);	
			tweenPosition.delay			= 0.0f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(67.9f, 50, 0));	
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
