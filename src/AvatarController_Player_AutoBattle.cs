/*
 * Player controller variant for automatic battle. It keeps the touch handling and input hook from
 * the player base, then replaces the state set with auto-battle idle, tracking, move and combo
 * states, alongside the shared hit-level-object and skill states.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_Player_AutoBattle : AvatarController_Player
{
	///////////////////////////////////////////////////////
	// public
	public AvatarController_Player_AutoBattle() {}

	public override void InitializeAvatarController(Avatar i_avatar)
	{
		base.InitializeAvatarController(i_avatar);

		// 탭 설정
		this.avatar.gameObject.tag = "Unit";
		
		// 레이
		this.avatar.gameObject.layer = LayerMask.NameToLayer("Player");
		
		// 상태
		m_dictionaryState.Clear();
		
		AvatarControllerState state = null;
				
		state = new ACS_Player_AutoBattle_Idle(this, 0, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_AutoBattle_Tracking_Target(this, 100, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_AutoBattle_Move(this, 150, true);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_HitLevelObject(this, 200, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_AutoBattle_Combo(this, 300, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Player_Skill(this, 400, false);
		m_dictionaryState[state.ToString()] = state;
	}
	
	/// <summary>
	/// Left empty, so taking damage never changes the target as it does in the player base.
	/// </summary>
	public override void OnDamage(Avatar i_avatarCaster)
	{
	}
}
