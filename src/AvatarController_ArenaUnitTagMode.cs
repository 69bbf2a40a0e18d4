/*
 * Arena controller for tag mode that swaps in its own idle state. It runs the whole ArenaUnit
 * setup first, then sets tag and layer again and registers the tag mode idle with the same move,
 * tracking, combo and skill states at the same priorities. Each new entry overwrites one with the
 * same key from the ArenaUnit setup.
 */
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_ArenaUnitTagMode
//	Update		: 2011.09.30
//====================================================================================
public class AvatarController_ArenaUnitTagMode : AvatarController_ArenaUnit
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_ArenaUnitTagMode() : base()
	{
	}
	
	//--------------------------------------------------------------------------
	//	state 등록..
	//--------------------------------------------------------------------------
	public override void InitializeAvatarController( Avatar i_avatar )
	{
		// ArenaUnit's init already registered its states; this method then replaces entries by
		// key.
		base.InitializeAvatarController(i_avatar);
		m_avatar.gameObject.tag		= "Unit";
		m_avatar.gameObject.layer	= LayerMask.NameToLayer( "Unit" );
		
		AvatarControllerState avatarControllerState;
		// If this idle's name matches the arena idle's, it replaces that entry; otherwise both
		// stay registered.
		avatarControllerState = new ACS_ArenaUnitTagMode_Idle( this, 0 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Move( this, 50 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_ArenaUnit_Tracking_Target( this, 100 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Friend_ComboAttack( this, 200 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_Unit_Skill( this, 300 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
}
