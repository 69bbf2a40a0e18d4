using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Remote_Activate : Remote
{
	public 		float			activateTime;
	public		int				hitCount;
	public		int				activateCount				= 1;

	// Use this for initialization
	public override void InitializeRemote()
	{
		base.InitializeRemote();


		StartCoroutine( Coroutine_Remote_Activate() );
	}
	
	
	protected virtual IEnumerator Coroutine_Remote_Activate()
	{
		// 현재 원격에서 시작 시간 적용 여부가 등록되어 있는지 체크.
		if( m_avatarRemote.startDelayTime > Utils.Epsilon )
		{
			// 유지 시간 딜레이만큼 대기 한다.
			yield return new WaitForSeconds( m_avatarRemote.startDelayTime );
		}
		
		
		float			fActivateTime				= activateTime;
		float			iActivateCount				= activateCount;
		
		float			iHitCount					= 0;

		// 반복 업데이트 시작.		
		while( iActivateCount > 0 )
		{
			// Activate returns the count of the last action's targets. It returns 0 when paused or
			// destroyed.
			iHitCount								+= m_avatarRemote.Activate();
			
			--iActivateCount;
			
			// A hitCount of 0 means no hit limit; only activateCount ends the loop.
			if( hitCount != 0 && iHitCount >= hitCount )
			{
				break;
			}
			
			// The wait comes after the last hit as well, which delays completion by one
			// activateTime.
			yield return new WaitForSeconds( fActivateTime );
		}

		m_avatarRemote.OnComplete_Activate();
	}
}


public class Remote_ActivateFixed : Remote_Activate
{
	protected override IEnumerator Coroutine_Remote_Activate()
	{
		// 현재 원격에서 시작 시간 적용 여부가 등록되어 있는지 체크.
		if( m_avatarRemote.startDelayTime > Utils.Epsilon )
		{
			// 유지 시간 딜레이만큼 대기 한다.
			yield return new WaitForSeconds( m_avatarRemote.startDelayTime );
		}
		
		
		float			fActivateTime				= 0;
		float			iActivateCount				= activateCount;
		
		float			iHitCount					= 0;

		// 반복 업데이트 시작.		
		while( iActivateCount > 0 )
		{
			// The timer starts at 0, so the first hit lands on the first fixed step.
			fActivateTime							-= Time.fixedDeltaTime;

			if( fActivateTime > Utils.Epsilon )
			{
				yield return new WaitForFixedUpdate();
			}
			else
			{
				iHitCount							+= m_avatarRemote.Activate();
			
				--iActivateCount;
			
				if( hitCount != 0 && iHitCount >= hitCount )
				{
					break;
				}

				// Later hits come every activateTime seconds of fixed-step time.
				fActivateTime						= activateTime;

				yield return new WaitForFixedUpdate();
			}
		}

		m_avatarRemote.OnComplete_Activate();
	}
}
