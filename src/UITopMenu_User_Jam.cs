/*
 * Slides the jam display between y 50 and y -53 using its TweenPosition. Start places it at the
 * upper point.
 */
using UnityEngine;

public class UITopMenu_User_Jam : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.localPosition = new Vector3(336.5f, 50f, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// Opening waits 0.7 s, after the gold display's 0.5 s, then eases over 0.5 s; closing starts
	/// at once. Position is set first so each tween starts from the opposite end.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(336.5f, 50, 0);	
			tweenPosition.delay			= 0.7f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(336.5f, -53, 0));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(336.5f, -53, 0);	
			tweenPosition.delay			= 0.0f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(336.5f, 50, 0));	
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
