/*
 * Moves the player avatar to a given position and stays active only while the avatar is in its
 * "MoveToPosition" state. The destination comes in as the first entry parameter, and the state
 * ends as soon as the avatar's own state is missing or changes to anything else, for example on
 * arrival.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Player_AutoBattle_Move
//	Update		: 2012.02.15
//====================================================================================
public class ACS_Player_AutoBattle_Move : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Player_AutoBattle_Move( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Shares the key "acs_move" with ACS_Unit_Move.
		return "acs_move";
	}
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		base.OnEnterState( i_listParams );
		// The first parameter must be a boxed Vector3; an empty list or another type throws here
		// before any movement starts.
		Vector3 v3Target = (Vector3)i_listParams[0];
		// Runs after base.OnEnterState, so the base's entry work is done before the move begins.
		m_avatarController.avatar.Move( v3Target );
	}
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		// 아바타의 타캥트 스테이트가 없으면 idle로..
		if( null == m_avatarController.avatar.stateCurrent )
		{
			// No avatar state means nothing is moving, so the controller state ends.
			m_isComplete = true;
			return;
		}

		// 아바타의 타캥트 스테이트가 이동스테이트가 아니면 종료..
		if( "MoveToPosition" != m_avatarController.avatar.stateCurrent.ToString() )
		{
			// Any state name other than "MoveToPosition" ends this state, including the avatar
			// stopping after it arrives.
			m_isComplete = true;
			return;
		}
	}
}
