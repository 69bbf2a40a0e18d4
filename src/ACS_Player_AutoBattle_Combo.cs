/*
 * Drives the player's combo chain while auto battle runs, keeping the avatar's own "ComboAttack"
 * state fed with the next combo index. Entry resets or keeps the chain count, checks the target
 * and casts the first or next hit. Update then waits for the avatar state to finish or transition
 * before casting again. The chain ends when the player touches to move, the target is lost, the
 * next hit is not possible, or auto skill picks a skill. m_fLastComboTime lets a quick re-entry
 * continue the chain instead of starting over.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Player_AutoBattle_Combo
//	Update		: 2012.06.12
//	Description	: player가 오토배틀 상태일 때..
//====================================================================================
public class ACS_Player_AutoBattle_Combo : AvatarControllerState
{
	/// <summary>
	/// Index of the next combo hit to cast; it is incremented after each CastComboAttack and reset
	/// to 0 when the chain restarts.
	/// </summary>
	protected int					m_iCombo				= 0;
	/// <summary>
	/// Real time at which the chain last ended without an interrupting move, read on entry to
	/// decide whether the chain may continue.
	/// </summary>
	protected float					m_fLastComboTime		= 0f;
	/// <summary>
	/// Window in real seconds for continuing a chain: with an end at 10.00 s, entering again at
	/// 10.15 s keeps m_iCombo, entering at 10.25 s resets it to 0.
	/// </summary>
	protected float					m_fCheckComboTime		= 0.2f;
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Player_AutoBattle_Combo( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Name used as the dictionary key and state name; it is the same as
		// ACS_Unit_ComboAttack's, so a controller can hold only one of the two.
		return "acs_comboattack";
	}
	//--------------------------------------------------------------------------
	//	상태 초기화..
	//--------------------------------------------------------------------------
	public override void OnEnterState(params object[] i_listParams)			// 상태시작시 호출.
	{
		// Clears both flags first, so leftovers from a previous run of this state cannot end it at
		// once.
		m_isComplete	= false;
		m_isTransition	= false;
		
		// Realtime is used, so the continuation window is not affected by Time.timeScale.
		if( Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime )
			m_iCombo = 0;
		
		// target 없으면 idle로..
		if( null == m_avatarController.avatar.targetAvatar )
		{
			// Without a target the state ends at once and casts nothing, leaving m_iCombo
			// unchanged.
			m_isComplete = true;
			return;
		}
		
		// 콤보에티택 들어갈 수 잇을 대..
		if( false == m_avatarController.avatar.Check_ComboAttack( m_iCombo, m_avatarController.avatar.targetAvatar ) )
		{
			m_isComplete = true;
			return;
		}
		
		// Casts the current index and then advances it, so the next cast in Update uses the
		// following hit.
		m_avatarController.CastComboAttack( m_iCombo ++ );		// 콤보에티택 들어갈 수 잇을 대..
	}
	
	/// <summary>
	/// Parameterless overload with the same body as the params version, so either entry path starts
	/// the chain the same way.
	/// </summary>
	public override void OnEnterState()						// 상태시작시 호출.
	{
		m_isComplete	= false;
		m_isTransition	= false;
		
		if( Time.realtimeSinceStartup - m_fLastComboTime >= m_fCheckComboTime )
			m_iCombo = 0;
		
		// target 없으면 idle로..
		if( null == m_avatarController.avatar.targetAvatar )
		{
			m_isComplete = true;
			return;
		}
		
		// 콤보에티택 들어갈 수 잇을 대..
		if( false == m_avatarController.avatar.Check_ComboAttack( m_iCombo, m_avatarController.avatar.targetAvatar ) )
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
		// No extra cleanup: m_iCombo and m_fLastComboTime survive exit so the continuation window
		// can work.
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
			// The avatar has no running state, so there is no attack to follow up and control goes
			// back.
			m_isComplete = true;
			return;
		}

		// 아바타의 타캥트 스테이트가 콤보어택이 아니면 종료..
		if( "ComboAttack" != m_avatarController.avatar.stateCurrent.ToString() )
		{
			// Compares the avatar state's name as a string; any other state, such as a hit
			// reaction, ends the chain.
			m_isComplete = true;
			return;
		}
		
		if( m_avatarController.touchState == AvatarController.eTouchState.move )
		{
			// A move touch interrupts the chain: the count is reset, and flagging the avatar state
			// as transitioning lets it hand over at once.
			m_iCombo = 0;
			
			m_isComplete = true;
			m_avatarController.avatar.stateCurrent.isTransition = true;
			return;
		}
		
		// Waits until the current hit finishes or allows a transition before doing anything else,
		// so hits are never cast over each other.
		if( true == m_avatarController.avatar.stateCurrent.isTransition 
			|| true == m_avatarController.avatar.stateCurrent.isComplete )
		{
			// target 없으면 idle로..
			if( null == m_avatarController.avatar.targetAvatar )
			{
				m_isComplete = true;
				m_avatarController.avatar.stateCurrent.isTransition = true;
				
				// Recording the end time lets a re-entry within m_fCheckComboTime continue from
				// m_iCombo.
				m_fLastComboTime = Time.realtimeSinceStartup;
				return;
			}
			
			if( false == m_avatarController.avatar.Check_ComboAttack( m_iCombo, m_avatarController.avatar.targetAvatar ) )
			{
				// Unlike the no-target case, the avatar state is not forced into transition here;
				// it finishes on its own.
				m_isComplete = true;
				
				m_fLastComboTime = Time.realtimeSinceStartup;
				return;
			}
			
			if( GameOption.autoSkill )
			{
				// Only checks whether a skill slot would be chosen; the slot is discarded here and
				// the chain simply ends.
				Avatar.eSkillSlot eSkillSlot = m_avatarController.avatar.SelectHeroSkill( 90 );
				
				if( eSkillSlot != Avatar.eSkillSlot.HeroSkill_Max )
				{
					m_isComplete = true;
				
					m_fLastComboTime = Time.realtimeSinceStartup;
					return;
				}
			}
			
			// Next hit of the chain; m_iCombo grows by one each time until a check above ends the
			// chain.
			m_avatarController.CastComboAttack( m_iCombo ++ );		// 콤보에티택 들어갈 수 잇을 대..
		}
	}
}
