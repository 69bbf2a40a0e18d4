using UnityEngine;

//====================================================================================
//	Class		: AvatarController_ArenaNetUnit
//	Update		: 2011.09.30
//====================================================================================
public class AvatarController_ArenaNetUnit : AvatarController_Unit
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_ArenaNetUnit() : base()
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
		
		AvatarControllerState avatarControllerState = new ACS_ArenaNetUnit_Idle( this, 0 );
		// The dictionary indexer replaces any state with the same key, so this idle overrides one
		// with the same name set up by the base.
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
	}
}
