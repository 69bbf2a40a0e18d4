/*
 * Follows the player's current target every frame until a combo can start or the target is gone.
 * Unlike the auto battle variant it does not complete after moving, so Move is issued again on
 * each Update toward the target's pivot or position.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Player_Tracking_Target
//	Update		: 2012.02.15
//====================================================================================
internal class ACS_Player_Tracking_Target : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Player_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Same key as the other tracking states; the controller's dictionary holds one per key.
		return "acs_tracking_target";
	}
	
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		// Entry only runs the base behavior.
		base.OnEnterState( i_listParams );
	}
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		// target 없으면 idle로..
		if( null == m_avatarController.avatar.targetAvatar )
		{
			// Without a target the state ends and the controller moves on.
			m_isComplete = true;
			return;
		}
		
		// 콤보에티택 들어갈 수 잇을 대..
		if( true == m_avatarController.avatar.Check_ComboAttack( 0, m_avatarController.avatar.targetAvatar ) )
		{
			// Combo range reached: tracking ends so the combo state can take over.
			m_isComplete = true;
			return;
		}
		
		// 움직이..
		// NullReferecne debug 처리
		if( null != m_avatarController.avatar.targetAvatar.figure && null != m_avatarController.avatar.targetAvatar.figure.transform )
		{
		    // Issued each frame, so the destination follows a moving target.
		    m_avatarController.avatar.Move( m_avatarController.avatar.targetAvatar.figure.targetingPivotTransform.position );
		}
		else
		{
		    // Fallback target point when there is no figure.
		    m_avatarController.avatar.Move( m_avatarController.avatar.targetAvatar.transform.position );
		}
	}
}
