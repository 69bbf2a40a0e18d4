/*
 * Unit controller for tutorial units. After the unit base registers its states, it adds a tutorial
 * idle state and a combo attack state.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_TutorialUnit : AvatarController_Unit
{
	///////////////////////////////////////////////////////
	// public
	public AvatarController_TutorialUnit() {}

	public override void InitializeAvatarController(Avatar i_avatar)
	{
		base.InitializeAvatarController(i_avatar);

		// 탭 설정
		this.avatar.gameObject.tag = "Unit";
		
		// 레이
		this.avatar.gameObject.layer = LayerMask.NameToLayer("Unit");
	
		// 상태
		AvatarControllerState state = new ACS_TutorialUnit_Idle(this, 0, false);
		// The dictionary is not cleared, so these entries join the base states and replace any
		// entry with an equal key.
		m_dictionaryState[state.ToString()] = state;

		state = new ACS_Unit_ComboAttack(this, 200, false);
		m_dictionaryState[state.ToString()] = state;
	}
}
