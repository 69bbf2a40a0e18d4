/*
 * Idle state for tutorial units that issues no commands. It registers under "acs_idle" like the
 * other idle states, but its Update has an empty body, so while it is current the unit neither
 * casts, attacks nor moves on its own, and the state never sets itself complete.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_TutorialUnit_Idle
//	Update		: 2012.11.16
//	Description	: tutorial unit idle
//====================================================================================
public class ACS_TutorialUnit_Idle : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_TutorialUnit_Idle( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Key shared with the other idle states.
		return "acs_idle";
	}
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
	}
}
