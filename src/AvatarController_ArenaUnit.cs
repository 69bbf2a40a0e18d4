/*
 * Sets up an AI unit controller for arena fights. It tags the avatar and sets its layer to "Unit",
 * then registers the arena idle, unit move, arena tracking, friend combo and unit skill states
 * with rising priorities 0 to 300. Each state is keyed by its ToString name, so these replace any
 * same-named entries already in the dictionary.
 */
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_ArenaUnit
//	Update		: 2011.09.30
//====================================================================================
public class AvatarController_ArenaUnit : AvatarController_Unit
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_ArenaUnit() : base()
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
		
		// Each state is stored under its own ToString name, which is the key later used to switch
		// states.
		AvatarControllerState avatarControllerState;
		avatarControllerState = new ACS_ArenaUnit_Idle( this, 0 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		// Shared unit move state; OnEnterState expects a Vector3 destination.
		avatarControllerState = new ACS_Unit_Move( this, 50 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_ArenaUnit_Tracking_Target( this, 100 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Friend_ComboAttack( this, 200 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		// Highest priority among these five states.
		avatarControllerState = new ACS_Unit_Skill( this, 300 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
}
