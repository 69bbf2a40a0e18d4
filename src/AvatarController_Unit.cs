/*
 * Runs a non-player unit as a name-keyed state machine. Initialization registers idle, move,
 * tracking, combo and skill states, and Update falls back to idle. The movement, tracking, combo
 * and skill calls each switch to the matching state and pass their arguments as an object array.
 */
using UnityEngine;
using Boomlagoon.JSON;
using StringKeyHash = System.UInt32;
using WeaponIndex = System.UInt32;

public class AvatarController_Unit : AvatarController
{
	///////////////////////////////////////////////////////
	// public

	public AvatarController_Unit() {}

	public override void InitializeAvatarController(Avatar i_avatar)
	{
		base.InitializeAvatarController(i_avatar);

		// 탭 설정
		this.avatar.gameObject.tag = "Unit";
		
		// 레이
		this.avatar.gameObject.layer = LayerMask.NameToLayer("Unit");
		
		// 상태
		AvatarControllerState state = null;
		
		state = new ACS_Unit_Idle(this, 0, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Unit_Move(this, 50, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Unit_Tracking_Target(this, 100, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Unit_ComboAttack(this, 200, false);
		m_dictionaryState[state.ToString()] = state;
		
		state = new ACS_Unit_Skill(this, 300, false);
		m_dictionaryState[state.ToString()] = state;

	}

	public override void Update()
	{
		base.Update();
		
		// Returns to idle when no state runs or the current one is complete.
		if(this.stateCurrent == null || this.stateCurrent.isComplete == true)
		{
			SetState("acs_idle");
		}
	}
	
	public override void Tracking_Target(Avatar i_avatarTarget)
	{
		// The target argument is not passed on; the tracking state gets an empty argument array.
		ChangeState("acs_tracking_target", new System.Object[0]);
	}

	public override void Move(Vector3 i_vDestination)
	{
		// The destination travels as the only element of the argument array.
		ChangeState("acs_move", new System.Object[] {i_vDestination} );
	}
	public override void StartComboAttack()
	{
		ChangeState("acs_comboattack", new System.Object[0]);
	}
	public override void CastComboAttack(int i_iComboIndex)
	{
		this.avatar.CastComboAttack(i_iComboIndex);
	}	
	public override void CastSkill(int i_iActivateSkillIndex, Avatar i_avatarCaster)
	{
		this.avatar.CastSkill(i_iActivateSkillIndex,  i_avatarCaster);
	}

	public override Avatar.eSkillCastResult CastSkill(Avatar.eSkillSlot i_eSkillSlot)
	{
		// The skill state starts only if the avatar accepted the cast; any failure result is
		// returned unchanged.
		Avatar.eSkillCastResult eResult = this.avatar.CastSkill(i_eSkillSlot);
		
		if(eResult == Avatar.eSkillCastResult.NoError)
		{
			Formula_Skill formulaSkill = this.avatar.formula.currentStatus.GetSkill(i_eSkillSlot);
			
			// The state receives the record index of the skill in that slot of the current status,
			// cast to int.
			ChangeState("acs_skill", new System.Object[]{(int)formulaSkill.recordSkillInfo.Index});
		}
		
		return eResult;
	}

	public override void Activate(GameObject i_gameObjectTarget)
	{
		Debug.Log("m_avatar.Activate()");
	}
}
