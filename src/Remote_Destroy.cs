using UnityEngine;
using System.Collections;
using System.Collections.Generic;


// 원격 관리 설정.
public class Remote_Destroy : Remote
{
	public 		float								lifeTime					= 1.0f;						// 원격 유지 시간.

	// Use this for initialization
	public override void InitializeRemote()
	{
		base.InitializeRemote();


		StartCoroutine( Coroutine_Remote_Destroy() );
	}


	// 파괴되는 형식 업데이트.
	protected IEnumerator Coroutine_Remote_Destroy()
	{
		float			fLifeTime						= lifeTime;
		
		
		// 시간이 0이 될때까지 업데이트.
		while( fLifeTime > 0 )
		{
			// Counted in frame time, so the lifetime ends on the first frame that reaches zero.
			fLifeTime								-= Time.deltaTime;
			
			if( 0 >= fLifeTime )
			{
				break;
			}


			yield return new WaitForEndOfFrame();
		}
		
		// Fires even when lifeTime is 0 or less.
		m_avatarRemote.OnComplete_Destroy();
	}
}
