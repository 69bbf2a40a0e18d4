/*
 * Controller for friendly AI companions. After the base setup it clears the state dictionary and
 * registers exactly six states: friend idle, unit move, unit tracking, friend combo, player
 * tracking and unit skill, with priorities 0 to 400. Tracking_Player switches to the player
 * tracking state by name.
 */
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_Friend
//	Update		: 2012.10.10
//====================================================================================
public class AvatarController_Friend : AvatarController_Unit
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_Friend() : base()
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
		
		// Clearing drops every state the base registered, so only the six below exist afterwards.
		m_dictionaryState.Clear();
		
		AvatarControllerState avatarControllerState;
		avatarControllerState = new ACS_Friend_Idle( this, 0 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Move( this, 50 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Tracking_Target( this, 100 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Friend_ComboAttack( this, 200 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		// Registered so the "acs_tracking_player" name used by Tracking_Player can be found.
		avatarControllerState = new ACS_Friend_Tracking_Player( this, 300 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		// The skill state gets the highest priority, 400, here.
		avatarControllerState = new ACS_Unit_Skill( this, 400 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
	
	public override void Tracking_Player()
	{
		// Switches by key; it relies on the state registered above under that name.
		ChangeState( "acs_tracking_player" );
	}
}
