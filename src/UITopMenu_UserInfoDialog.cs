/*
 * Slides the user info dialog between y 140 at z 0 and y -42 at z -2 with a 0.3 s TweenPosition.
 * Start places it at the upper point.
 */
using UnityEngine;

public class UITopMenu_UserInfoDialog : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{	
		this.gameObject.transform.localPosition = new Vector3(-475f, 140f, 0);
	}

	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// Unlike the other top-menu pieces, this never sets delay, so any delay already on the
	/// component carries over to both directions. Position is set first so each tween starts from
	/// the opposite end.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(-475f, 140f, 0);	
			
			TweenPosition.Begin(this.gameObject, 0.3f, new Vector3(-475f, -42, -2));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(-475f, -42, -2);	
			
			TweenPosition.Begin(this.gameObject, 0.3f, new Vector3(-475f, 140f, 0));	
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
