/*
 * Drives an avatar shown in a hero info view. It tags the avatar as a unit, puts it on the Unit
 * layer and registers a single idle state, which it keeps returning to.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_HeroInfo : AvatarController
{
	///////////////////////////////////////////////////////
	// public

	public AvatarController_HeroInfo() {}

	public override void InitializeAvatarController(Avatar i_avatar)
	{
		base.InitializeAvatarController(i_avatar);

		// 탭 설정
		this.avatar.gameObject.tag = "Unit";
		
		// 레이
		this.avatar.gameObject.layer = LayerMask.NameToLayer("Unit");
		
		// 상태
		AvatarControllerState state = new ACS_HeroInfo_Idle(this, 0, false);
		m_dictionaryState[state.ToString()] = state;

	}
	
	public override void Update()
	{
		base.Update();
		
		// Falls back to idle whenever no state is running or the running one has finished.
		if(this.stateCurrent == null || this.stateCurrent.isComplete == true)
		{
			SetState("acs_idle");
		}
	}
}
