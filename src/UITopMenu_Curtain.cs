/*
 * Slides a top-menu curtain between a rest point at y 40 and a shown point at y -39, using the
 * TweenPosition on the same object. Start places it at the rest point.
 */
using UnityEngine;

public class UITopMenu_Curtain : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		this.gameObject.transform.localPosition = new Vector3(328, 40, 0);
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}

	void OnEnable()
	{	
	}

	/// <summary>
	/// true waits 0.3 s and then eases down over 0.5 s; false starts at once and slides back up.
	/// Setting position first makes each tween start from its fixed end point rather than wherever
	/// the object is.
	/// </summary>
	void MoveTweenPosition(bool i_bActive)
	{
		TweenPosition	tweenPosition	= this.gameObject.GetComponent<TweenPosition>();

		if(i_bActive)
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position		= new Vector3(328, 40, 0);	
			tweenPosition.delay			= 0.3f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(328, -39, 0));	
		}
		else
		{
			tweenPosition.method 		= UITweener.Method.EaseInOut; 
			tweenPosition.position 		= new Vector3(328, -39, 0);	
			tweenPosition.delay			= 0.0f;

			TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(328, 40, 0));	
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
