/*
 * Replays the scale and alpha tweens of each direct child whenever the object is enabled, and
 * zeroes the alpha of each child sprite when it is disabled. Start calls OnDisable so the children
 * begin invisible until the tweens run. OnFinish plays sound_Mix as a one-shot through
 * AudioManager.
 */
using UnityEngine;


public class UIMixEvent : MonoBehaviour
{
	public string				sound_Mix			= string.Empty;

	
	void Start()
	{
		OnDisable();
	}
	
	void Update()
	{
		
	}
	
	void OnEnable()
	{
		int iChildCount = this.gameObject.transform.childCount;
		if( iChildCount <= 0 ) return;
		
		for( int i=0; i<iChildCount; ++i )
		{
			Transform tm = this.gameObject.transform.GetChild(i);
			if( null == tm ) continue;
			
			GameObject obj = tm.gameObject;
			if( null == obj ) continue;
			
			TweenScale ts = obj.GetComponent<TweenScale>();
			if( null != ts )
			{
				// Reset comes before Play so a tween that already finished starts again from its
				// beginning.
				ts.Reset();
				ts.Play(true);
			}
			
			TweenAlpha ta = obj.GetComponent<TweenAlpha>();
			if( null != ta )
			{
				ta.Reset();
				ta.Play(true);
			}
		}
	}
	
	void OnDisable()
	{
		int iChildCount = this.gameObject.transform.childCount;
		if( iChildCount <= 0 ) return;
		
		for( int i=0; i<iChildCount; ++i )
		{
			Transform tm = this.gameObject.transform.GetChild(i);
			if( null == tm ) continue;
			
			GameObject obj = tm.gameObject;
			if( null == obj ) continue;
			
			UISprite sp = obj.GetComponent<UISprite>();
			if( null != sp )
			{
				sp.alpha = 0.0f;
			}
		}
	}
	
	void OnFinish()
	{
		AudioManager.instance.PlayOneShot(2, sound_Mix, true);
	}
}
