/*
 * Sets up a guild member as an AI unit controller. After the base setup it tags the avatar with
 * the "Unit" tag and layer and registers guild idle, unit move, arena tracking, friend combo, unit
 * skill and guild player tracking states with priorities 0 to 400. Tracking_Player switches to the
 * player tracking state by its name.
 */
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_GuildMember
//	Update		: 2013.9.17
//====================================================================================
public class AvatarController_GuildMember : AvatarController_Unit
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_GuildMember() : base()
	{
	}
	
	//--------------------------------------------------------------------------
	//	state 등록..
	//--------------------------------------------------------------------------
	public override void InitializeAvatarController( Avatar i_avatar )
	{
		base.InitializeAvatarController(i_avatar);
		m_avatar.gameObject.tag		= "Unit";
		m_avatar.gameObject.layer	= LayerMask.NameToLayer( "Unit" );
		
		// Each state is stored under its ToString name; unlike the friend controller, the
		// dictionary is not cleared first.
		AvatarControllerState avatarControllerState;
		avatarControllerState = new ACS_GuildMember_Idle( this, 0 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Move( this, 50 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_ArenaUnit_Tracking_Target( this, 100 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Friend_ComboAttack( this, 200 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Skill( this, 300 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		// Registered last with priority 400, so "acs_tracking_player" exists for Tracking_Player.
		avatarControllerState = new ACS_GuildMember_Tracking_Player( this, 400 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
	
	public override void Tracking_Player()
	{
		// Switches by key to the guild member's player tracking state registered above.
		ChangeState( "acs_tracking_player" );
	}
}
