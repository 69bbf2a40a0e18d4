/*
 * Waits for an AI unit's skill to play out on the avatar and ends when it is over. Entry and exit
 * only run the base behavior; the skill itself is started elsewhere before this state is entered.
 * Update ends the state as soon as the avatar's state is missing, complete, transitioning, or not
 * named "Skill".
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Unit_Skill
//	Update		: 2011.10.05
//====================================================================================
public class ACS_Unit_Skill : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Unit_Skill( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Key looked up when switching to the skill state, as the giant boss controller does with
		// "acs_skill".
		return "acs_skill";
	}
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		// Both entry overloads just run the base behavior.
		base.OnEnterState( i_listParams );
	}
	
	public override void OnEnterState()										// 상태시작시 호출.
	{
		base.OnEnterState();
	}
	//--------------------------------------------------------------------------
	//	상태 종료..
	//--------------------------------------------------------------------------
	public override void OnExitState()
	{
		// No extra cleanup on exit.
		base.OnExitState();
	}
	
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		// 아바타의 타캥트 스테이트가 없으면 idle로..
		if( null == m_avatarController.avatar.stateCurrent )
		{
			// No avatar state: nothing to wait for.
			m_isComplete = true;
			return;
		}
		
		// 아바타의 타캥트 스테이트가 콤플릿이면 idle로..
		if( m_avatarController.avatar.stateCurrent.isComplete )
		{
			// The skill has finished playing.
			m_isComplete = true;
			return;
		}
		
		// 아바타의 타캥트 스테이트가 트랜시션이면 종료..
		if( m_avatarController.avatar.stateCurrent.isTransition )
		{
			// A transition lets the next action start before the skill fully ends.
			m_isComplete = true;
			return;
		}
		
		// 아바타의 타캥트 스테이트가 스킬이 아니면 종료..
		if( "Skill" != m_avatarController.avatar.stateCurrent.ToString() )
		{
			// Any other avatar state means the skill was replaced or interrupted.
			m_isComplete = true;
			return;
		}
	}
}
