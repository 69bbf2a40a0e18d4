/*
 * Tracks touches from device press, release and drag callbacks, forwards each one to the
 * delegateOnPress and delegateOnDrag subscribers, and counts rapid repeated taps. A pressed touch
 * lives in m_dictionaryTouch, keyed by id. On release it moves to m_dictionaryTouchEnd and stays
 * there until Update finds it at least 0.3 s old, so a new press with the same id can chain onto
 * its tapCount. Update must be called regularly to expire those released touches.
 */
using UnityEngine;
using System.Collections.Generic;
public class InputManager
{
	public delegate void OnPress(Touch i_touch, bool i_isPress);
	public delegate void OnDrag(Touch i_touch,Vector2 i_vDelta);

	public class Touch
	{
		public int id;
		public Vector2 position = Vector2.zero;
		public float touchBeginTime;
		public float touchEndTime;
		public int tapCount = 1;
	}
	
	public OnPress delegateOnPress;
	public OnDrag delegateOnDrag;


	/// <summary>
	/// Currently pressed touches by id. A second press for an id already held here makes Add throw.
	/// </summary>
	Dictionary<int,Touch> m_dictionaryTouch = new Dictionary<int, Touch>();
	/// <summary>
	/// Released touches kept so the next press with the same id can count as a repeat tap; Update
	/// prunes them.
	/// </summary>
	Dictionary<int,Touch> m_dictionaryTouchEnd = new Dictionary<int, Touch>();
	/// <summary>
	/// Reused scratch list, so Update removes expired entries after enumerating the dictionary
	/// rather than during it.
	/// </summary>
	List<Touch> listTouch = new List<Touch>();

	public void OnTouchFromDevice( int i_iTouchID, bool i_isPress, Vector2 i_vTouchPosition )
	{
		if( i_isPress )
		{
			Touch touchEnd = null;
			if(m_dictionaryTouchEnd.ContainsKey(i_iTouchID))
			{
				touchEnd = m_dictionaryTouchEnd[i_iTouchID];
				m_dictionaryTouchEnd.Remove(i_iTouchID);
			}

			Touch t = new Touch();
			t.id = i_iTouchID;
			t.position = i_vTouchPosition;
			t.touchBeginTime = Time.realtimeSinceStartup;
			t.touchEndTime = 0f;

			//双击判定，最近的时间内，两次点击位置相近
			const float maxDistanceFromPreTouch = 30f;
			if(touchEnd != null && Vector2.Distance(t.position ,touchEnd.position) <= maxDistanceFromPreTouch)
			{
				// The window is measured from the earlier press's begin time. Example: a touch is
				// released, then pressed again with the same id within 30 units and 0.3 s, giving
				// tapCount 1 + 1 = 2; a third such press gives 3.
				if(Time.realtimeSinceStartup - touchEnd.touchBeginTime <= 0.3f) //快速连续点击
				{
					t.tapCount += touchEnd.tapCount;
				}
			}

			m_dictionaryTouch.Add( t.id, t );
			if( delegateOnPress != null )
			{
				delegateOnPress(t, true);
			}
		}
		else
		{
			// A release for an id with no recorded press is ignored.
			if(false == m_dictionaryTouch.ContainsKey(i_iTouchID))
			{
				return;
			}

			Touch t = m_dictionaryTouch[i_iTouchID];
			m_dictionaryTouch.Remove(i_iTouchID);

			t.touchEndTime = Time.realtimeSinceStartup; 
			m_dictionaryTouchEnd.Add(i_iTouchID, t);

			if( delegateOnPress != null )
			{
				delegateOnPress(t, false);
			}
		}
	}

	public void OnDragFromDevice( int i_iTouchID, Vector2 i_vDelta )
	{
		if(!m_dictionaryTouch.ContainsKey(i_iTouchID))
			return ;

		Touch t = m_dictionaryTouch[i_iTouchID];
		// Drag sets the position from UICamera.currentTouch.pos rather than adding the delta; with
		// no current touch, nothing is forwarded.
		if( UICamera.currentTouch == null ) return;
		t.position = UICamera.currentTouch.pos;
		if( delegateOnDrag != null )
		{
			delegateOnDrag(t, i_vDelta );
		}
	}

	public void Update()
	{
		listTouch.Clear();
		foreach(KeyValuePair<int,Touch> pair in m_dictionaryTouchEnd)
		{
			const float maxKeepTouchDownTime = 0.3f;
			// Entries released at least 0.3 s ago are collected and removed below, which ends
			// their chance to chain taps.
			if(Time.realtimeSinceStartup - pair.Value.touchEndTime >= maxKeepTouchDownTime)
			{
				listTouch.Add(pair.Value);
			}
		}
		for(int index = 0; index < listTouch.Count;index++)
		{
			m_dictionaryTouchEnd.Remove(listTouch[index].id);
		}
	}
}
