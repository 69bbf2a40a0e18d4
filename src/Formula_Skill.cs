/*
 * Tracks the cooldown of the skill in one avatar slot. StartCoolTime sets the remaining time from
 * the record's cooldown scaled by the owner's cooldown rate. Update counts that time down each
 * frame, and isReady turns true again once the remaining time equals zero.
 */
using UnityEngine;

public class Formula_Skill
{
	private ClampValue<float> m_coolTime = new ClampValue<float>( 0f, 0f, 1e+09f );	// 남은 쿨 시간

	public Formula_Skill( Avatar.eSkillSlot i_eSlot, Formula_Status i_formulaStatus, Record_Skill_Info i_recordSkillInfo, int i_iAutoCastWeight )
	{
		skillSlot		= i_eSlot;
		formulaStatus	= i_formulaStatus;
		recordSkillInfo	= i_recordSkillInfo;
		autoCastWeight	= i_iAutoCastWeight;
	}

	public Avatar.eSkillSlot skillSlot			{	get; private set;	}
	public Formula_Status formulaStatus			{	get; private set;	}
	public Record_Skill_Info recordSkillInfo	{	get; private set;	}
	public int autoCastWeight					{	get; private set;	}

	public float coolTime						{	get {	return m_coolTime.value;	}	set {	m_coolTime.value = value;	}	}
	public float maxCoolTime					{	get; private set;	}

	/// <summary>
	/// Requires the skill record to be present.
	/// </summary>
	public bool isValid			{	get {	return (null == recordSkillInfo ? false : true);	}	}
	public bool isReady			{	get
	{
		if ( !isValid )											return false;		// 스킬이 없으면 사용하지 마라
		if ( 0f != coolTime	)									return false;		// 쿨이 돌고 있으면 스킬을 사용하지 마라

		return true;
	}	}

	public void StartCoolTime()
	{
		// The rate is added to 1, so a rate of -0.2 with a record cooldown of 10 gives 10 × 0.8 =
		// 8 seconds. This method reads recordSkillInfo without checking it, so it should only be
		// called when isValid is true.
		float coolTimeRate = 1f + formulaStatus.skillCoolTimeRate;
		maxCoolTime = (float)recordSkillInfo.CoolTime * coolTimeRate;
		coolTime = maxCoolTime;
	}
	public void Update()
	{
		// Counts down only while the remaining time is non-zero, so a finished cooldown stays at
		// zero.
		if ( 0f != coolTime )
			coolTime -= Time.deltaTime;
	}
};
