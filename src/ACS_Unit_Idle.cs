/*
 * Picks an AI unit's next action while idle, in a fixed order: a skill if the check interval has
 * passed and a slot is chosen, then a combo if a target is in range for the first hit, then
 * tracking a target found by the tracking search. If nothing applies, the unit stays idle and the
 * checks run again next frame.
 */
using UnityEngine;

//====================================================================================
//	Class		: ACS_Unit_Idle
//	Update		: 2011.09.30
//====================================================================================
public class ACS_Unit_Idle : AvatarControllerState
{
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public ACS_Unit_Idle( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false):base( i_avatarController, i_priority, i_isOverrideSameState )
	{
	}
	//--------------------------------------------------------------------------
	//	스트링.
	//--------------------------------------------------------------------------
	public override string ToString()
	{
		// Shares the "acs_idle" key with the other idle states.
		return "acs_idle";
	}
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		// 스킬캐스팅
		if( m_avatarController.skillCastTimeAI >= m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.SkillCastCheckTime )
		{
			// Reset on every check, whether or not a skill is chosen, so skills are considered
			// once per SkillCastCheckTime.
			m_avatarController.skillCastTimeAI = 0f;
			// The hero record's SkillCastPercent is cast to int and passed to the skill selection;
			// HeroSkill_Max means no slot was picked.
			Avatar.eSkillSlot eSkillSlot = m_avatarController.avatar.SelectHeroSkill( (int)m_avatarController.avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIInfo.SkillCastPercent );
			if( eSkillSlot != Avatar.eSkillSlot.HeroSkill_Max )
			{
				m_avatarController.CastSkill( eSkillSlot );
				return;
			}
		}
		
	//  target질
		Avatar 	selectedAvatar = m_avatarController.avatar.SelectTargetAvatar_ComboAttack( 0 );
		
		if( null != selectedAvatar )
		{
			// A target for hit 0 exists, so the combo state starts; the target itself is not
			// passed along here.
			m_avatarController.StartComboAttack();								// combo 어텍으로..
			return;
		}
		
		// Only reached when no combo target was found.
		selectedAvatar = m_avatarController.avatar.SelectTargetAvatar_Tracking();
		if( null != selectedAvatar )
		{
			// When no tracking target exists either, nothing is called and idle continues.
			m_avatarController.Tracking_Target( selectedAvatar );
		}
	}
}
