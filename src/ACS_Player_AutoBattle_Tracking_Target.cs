/*
 * Moves the auto battle player one step toward its current target and hands control back at once.
 * Each Update checks the target, ends if a combo can start, otherwise issues a Move toward the
 * target's pivot or position and completes, so the controller decides again on the next frame.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Player_AutoBattle_Tracking_Target
//	Update		: 2012.02.15
//====================================================================================
internal class ACS_Player_AutoBattle_Tracking_Target : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Player_AutoBattle_Tracking_Target(AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// The same key as the other tracking states, so a controller holds only one of them.
		return "acs_tracking_target";
	}
	
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		// Adds no entry work of its own; the target is read fresh in each Update.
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
			// Losing the target ends tracking with no move issued.
			m_isComplete = true;
			return;
		}
		
		// 콤보에티택 들어갈 수 잇을 대..
		if( true == m_avatarController.avatar.Check_ComboAttack( 0, m_avatarController.avatar.targetAvatar ) )
		{
			// When the first combo hit can start, tracking ends without moving so the controller
			// can switch to the combo.
			m_isComplete = true;
			return;
		}
		
		// 움직이..
		// NullReferecne debug 처리
		if( null != m_avatarController.avatar.targetAvatar.figure && null != m_avatarController.avatar.targetAvatar.figure.targetingPivot )
		{
		    // Aims at the figure's targeting pivot when the figure has one.
		    m_avatarController.avatar.Move( m_avatarController.avatar.targetAvatar.figure.targetingPivotTransform.position );
		}
		else
		{
		    // Without a figure or pivot, falls back to the target's own transform position.
		    m_avatarController.avatar.Move( m_avatarController.avatar.targetAvatar.transform.position );
		}
		
		// Completes even after a move, so tracking lasts exactly one Update and the next step is
		// chosen anew.
		m_isComplete	= true;
	}
}
