/*
 * Runs an AI unit's combo chain with a cooldown between chains. Entry stops the avatar and starts
 * a new chain only if the hero's ComboAttackCoolTime has passed since the last one ended; then it
 * finds an enemy within 1000 and casts the first hit. Update follows the avatar's "ComboAttack"
 * state and casts the next hit each time the current one finishes, until the count reaches a
 * multiple of the combo list length, which ends the chain and starts the cooldown.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Unit_ComboAttack
//	Update		: 2011.10.07
//====================================================================================
public class ACS_Unit_ComboAttack : AvatarControllerState
{
	/// <summary>
	/// Index of the next hit; also counted against the combo list length to detect the end of a
	/// chain.
	/// </summary>
	private int		m_iCombo						= 0;
	/// <summary>
	/// Real time at which the last full chain ended; it is written only when a chain ends in
	/// Update.
	/// </summary>
	private float	m_fLastComboAttackTime			= 0f;
	
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Unit_ComboAttack( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Same key as the player's auto battle combo state.
		return "acs_comboattack";
	}
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		m_isComplete	= false;
		m_isTransition	= false;
		// Stops movement before the cooldown check, so the avatar halts even when the state ends
		// straight away.
		m_avatarController.avatar.Stop();
		
		// The cooldown is divided by timeScale, clamped to at least 0.001: a cooldown of 2 at
		// timeScale 2 needs 1 real second; at timeScale 0 it becomes 2000 seconds.
		if( Time.realtimeSinceStartup - m_fLastComboAttackTime >= (float)m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.ComboAttackCoolTime / Mathf.Max(0.001f, Time.timeScale) )
			m_iCombo = 0;
		else
		{
			// Still cooling down: the state ends without attacking and the count is left as it
			// was.
			m_isComplete = true;
			return;		
		}
		
		// Search for an enemy within 1000 units.
		Avatar 	findAvatar = m_avatarController.avatar.SelectTargetAvatar( 1000f, Action_Info.eGroup.enemy );
		if( null == findAvatar )
		{
			m_isComplete = true;
			return;
		}
		
		// m_iCombo is always 0 here, so this checks that the first hit can reach the found enemy.
		if( false == m_avatarController.avatar.Check_ComboAttack( m_iCombo, findAvatar ) )
		{
			m_isComplete = true;
			return;
		}
		
		// Casts hit 0 and advances the count to 1.
		m_avatarController.CastComboAttack( m_iCombo ++ );		// 콤보에티택 들어갈 수 잇을 대..
	}
	
	/// <summary>
	/// Parameterless overload with the same body as the params version.
	/// </summary>
	public override void OnEnterState()						// 상태시작시 호출.
	{
		m_isComplete	= false;
		m_isTransition	= false;
		m_avatarController.avatar.Stop();
		
		if( Time.realtimeSinceStartup - m_fLastComboAttackTime >= (float)m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.ComboAttackCoolTime / Mathf.Max(0.001f, Time.timeScale) )
			m_iCombo = 0;
		else
		{
			m_isComplete = true;
			return;		
		}
		
		Avatar 	findAvatar = m_avatarController.avatar.SelectTargetAvatar( 1000f, Action_Info.eGroup.enemy );
		if( null == findAvatar )
		{
			m_isComplete = true;
			return;
		}
		
		if( false == m_avatarController.avatar.Check_ComboAttack( m_iCombo, findAvatar ) )
		{
			m_isComplete = true;
			return;
		}
		
		m_avatarController.CastComboAttack( m_iCombo ++ );		// 콤보에티택 들어갈 수 잇을 대..
	}
	
	//--------------------------------------------------------------------------
	//	상태 종료..
	//--------------------------------------------------------------------------
	public override void OnExitState()
	{
		// Exit keeps m_iCombo and the last chain time so the cooldown carries over to the next
		// entry.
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
			// No avatar state means no attack is running, so the chain is abandoned without
			// starting the cooldown.
			m_isComplete = true;
			return;
		}

		// 아바타의 타캥트 스테이트가 콤보어택이 아니면 종료..
		if( "ComboAttack" != m_avatarController.avatar.stateCurrent.ToString() )
		{
			// If the avatar has left its "ComboAttack" state, the chain ends without recording the
			// end time.
			m_isComplete = true;
			return;
		}
		
		// Acts only once the current hit has finished or allows a transition.
		if( true == m_avatarController.avatar.stateCurrent.isTransition 
			|| true == m_avatarController.avatar.stateCurrent.isComplete )
		{
			// With a list of 3 hits, casts 0, 1 and 2 bring m_iCombo to 3, and 3 % 3 == 0 ends the
			// chain.
			if( m_iCombo % m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.ComboAttackList.Length == 0 )
			{
				m_isComplete = true;
				// Starts the cooldown checked on the next entry.
				m_fLastComboAttackTime = Time.realtimeSinceStartup;
			}
			else
				m_avatarController.CastComboAttack( m_iCombo ++ );		// 콤보에티택 들어갈 수 잇을 대..
		}
	}
}
