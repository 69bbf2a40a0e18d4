/*
 * Runs a giant boss through AI phases read from the "Table_AIPhase_Info" table. Initialization
 * registers idle and skill states and picks the first phase from the hero record, using an
 * alternate index when exactly two or three support players are present. Each Update falls back to
 * idle when needed and calls CheckAIPhase, which counts down the skill cooldown and moves to
 * another phase on a random jump, global time, HP percentage, HP loss or phase time. CastNowSkill
 * walks the phase's skill list in order, and ChangeAIPhase resets the per-phase counters on every
 * switch.
 */
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

//====================================================================================
//	Class		: AvatarController_GiantBoss
//	Update		: 2012.08.16
//====================================================================================
public class	AvatarController_GiantBoss : AvatarController_Unit
{
	/// <summary>
	/// Phase table looked up once at initialization; GetAIPhaseInfoRecord returns null while it is
	/// unset.
	/// </summary>
	protected	TableBase						aiPhaseTable			= null;
	/// <summary>
	/// Active phase record; while null, CastNowSkill and CheckAIPhase return at once.
	/// </summary>
	protected	Record_AIPhase_Info				currentAIPhaseInfoRecord= null;
	/// <summary>
	/// Entry most recently cast; its NextSkillDelay and random jump settings drive the cooldown and
	/// the jump roll.
	/// </summary>
	protected	Record_AIPhase_Info.SkillCast 	currentSkillCast		= null;
	
	/// <summary>
	/// Position in the phase's SkillCastInfo list; it wraps to 0 at the end and is reset on each
	/// phase change.
	/// </summary>
	public		int								aIPhaseProgressIndex	= 0;

	/// <summary>
	/// Seconds before the next skill may be cast; only counted down while the avatar is not in its
	/// "Skill" state.
	/// </summary>
	public 		float							skillCool				= 0f;
	
	/// <summary>
	/// Time spent in the current phase, used by the phase time condition.
	/// </summary>
	protected	float							aiPhaseAccTime			= 0f;
	/// <summary>
	/// HP at the moment the phase began, the baseline for the HP loss condition.
	/// </summary>
	protected	int								savedAIPhaseHp			= 0;
	
	/// <summary>
	/// Set once the random jump has been rolled after a cast, so it is rolled only once per cast.
	/// </summary>
	protected 	bool							checkRandomJump			= false;
	
	/// <summary>
	/// Time counted across phases; it is reset only when the global time condition changes the
	/// phase.
	/// </summary>
	protected	float							aiPhaseGlobalAccTime	= 0f;
	
	//--------------------------------------------------------------------------
	//	생성자
	//--------------------------------------------------------------------------
	public AvatarController_GiantBoss() : base()
	{
	}
	
	//--------------------------------------------------------------------------
	//	state 등록..
	//--------------------------------------------------------------------------
	public override void InitializeAvatarController( Avatar i_avatar )
	{
		base.InitializeAvatarController(i_avatar);
		
		// Settings on the boss avatar applied before its states are registered.
		m_avatar.useSelectedMark	= false;
		m_avatar.rotateMesh			= true;
		
		m_avatar.gameObject.tag		= "Unit";
		m_avatar.gameObject.layer	= LayerMask.NameToLayer( "Unit" );
		
		AvatarControllerState avatarControllerState;
		avatarControllerState = new ACS_GiantBoss_Idle( this, 0 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		avatarControllerState = new ACS_GiantBoss_Skill( this, 300 );
		m_dictionaryState[avatarControllerState.ToString()] = avatarControllerState;
		
		aiPhaseTable = GameDatabase.FindTable( "Table_AIPhase_Info" );
		
		// With no phase list no phase is set, so the boss never casts phase skills or changes
		// phase.
		if( m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIPhaseList.Length == 0 )
			return;
		
		AI_Phase_Info		resultAIPhaseInfo	= m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.AIPhaseList[0];
		
		int supportPlayerCount = 0;
		// Counts support jobs among the player's formula statuses.
		Dictionary<Play_Hero_Info, Formula_Status>.Enumerator statusEnumerator = AvatarManager.instance.avatarPlayer.formula.statusEnumerator;
		while( statusEnumerator.MoveNext() )
		{
			if( statusEnumerator.Current.Value.playHeroInfo.recordHeroInfo.HeroFormulaInfo.Job == Hero_Formula_Info.eJob.Support )
				supportPlayerCount ++;
		}
		
		int resultAIPhaseIndex = (int)resultAIPhaseInfo.Index;
		// With 2 supports and TwoSupportIndex 12 the boss starts in phase 12; with 1 support, or a
		// zero alternate index, it uses Index.
		if( resultAIPhaseInfo.TwoSupportIndex > 0 && supportPlayerCount == 2 )
			resultAIPhaseIndex = (int)resultAIPhaseInfo.TwoSupportIndex;
		else if( resultAIPhaseInfo.ThreeSupportIndex > 0 && supportPlayerCount == 3 )
			resultAIPhaseIndex = (int)resultAIPhaseInfo.ThreeSupportIndex;
		
		// If the chosen index is not in the table, ChangeAIPhase returns false and the boss stays
		// without a phase.
		ChangeAIPhase( resultAIPhaseIndex );
	}
	
	//--------------------------------------------------------------------------
	//	Update.
	//--------------------------------------------------------------------------
	public override void Update()
	{
		base.Update();

		aiPhaseGlobalAccTime += Time.deltaTime;
		
		// Whenever the state ends or is missing, the boss goes back to idle before the phase
		// checks.
		if( null == stateCurrent || stateCurrent.isComplete )
			SetState( "acs_idle" );
		
		CheckAIPhase();
	}
	
	//--------------------------------------------------------------------------
	//	보스가 스킬을 캐스팅한다.
	//--------------------------------------------------------------------------
	public virtual void CastNowSkill()
	{
		if( currentAIPhaseInfoRecord == null )
			return;
		
		if( currentAIPhaseInfoRecord.SkillCastInfo.Length == 0 )
			return;
		
		if( skillCool > 0f )
			return;
		
		// Allows the random jump roll again after this cast.
		checkRandomJump = false;
		
		// Makes six attempts, starting at the current progress index, to find a skill whose first
		// action has targets in range.
		for( int i=5; i>=0; --i )
		{
			// Each attempt overwrites currentSkillCast, so if none finds targets, the entry
			// examined on the sixth attempt is the one cast.
			currentSkillCast = currentAIPhaseInfoRecord.SkillCastInfo[aIPhaseProgressIndex];

			Record_Skill_Info skillInfoRecord = GameDatabase.FindRecord( "Table_Skill_Info", currentAIPhaseInfoRecord.SkillCastInfo[aIPhaseProgressIndex].SkillIndex ) as Record_Skill_Info;
		
			// Skills with no actions are skipped by advancing the index.
			if( 0 < skillInfoRecord.ActionList.Length )
			{
				List<Avatar>	listAvatar				= avatar.CollectTargetAvatar( (float)skillInfoRecord.ActionList[0].TargetSelectRadius, skillInfoRecord.ActionList[0].TargetSelectGroup );
				if( 0 < listAvatar.Count )
				{
					// On a hit the index still advances, so the next call starts from the
					// following entry: with 3 entries and index 2, entry 2 is cast and the index
					// wraps to 0.
					aIPhaseProgressIndex ++;
					if( aIPhaseProgressIndex >= currentAIPhaseInfoRecord.SkillCastInfo.Length )
						aIPhaseProgressIndex = 0;
					break;
				}
			}

			aIPhaseProgressIndex ++;
			if( aIPhaseProgressIndex >= currentAIPhaseInfoRecord.SkillCastInfo.Length )
				aIPhaseProgressIndex = 0;
		}

		// Cooldown is the entry's delay plus up to 0.2 s either way, clamped to 0..1000: a delay
		// of 3 gives 2.8 to 3.2 seconds.
		skillCool = Mathf.Clamp( currentSkillCast.NextSkillDelay 
		                           + Random.Range( -0.2f, 0.2f ), 0f, 1000f );
		
		// The boss casts on itself as target, then the controller moves to "acs_skill" with the
		// skill index.
		m_avatar.CastSkill( (int)currentSkillCast.SkillIndex, m_avatar );
		ChangeState( "acs_skill", (int)currentSkillCast.SkillIndex );
	}
	
	//--------------------------------------------------------------------------
	//	보스의 AIPhase를 체크..
	//--------------------------------------------------------------------------
	public virtual void CheckAIPhase()
	{
		if( currentAIPhaseInfoRecord == null )
			return;
		
		if( null == m_avatar || null == m_avatar.stateCurrent )
			return ;
		
		// Case-insensitive match: while a skill plays, the cooldown, jump roll and phase timers
		// are all paused.
		if( 0 == string.Compare( m_avatar.stateCurrent.ToString(), "Skill", true ) )
			return ;
		
		if( skillCool > 0f )
			skillCool -= Time.deltaTime;
		
		if( false == checkRandomJump )
		{
			checkRandomJump = true;
			// An entry with RandomJumpPhaseIndex 0 never jumps, and after a phase change
			// currentSkillCast is null so no jump is rolled.
			if( null != currentSkillCast && currentSkillCast.RandomJumpPhaseIndex != 0 )
			{
				// Random.Range with int bounds excludes the upper bound, giving 0..100; with
				// RandomJumpPercentage 30, rolls 0 to 30 jump, 31 of 101 outcomes.
				int randNum = Random.Range( 0,  101);
				if( randNum <= currentSkillCast.RandomJumpPercentage )
				{
					if( ChangeAIPhase( (int)currentSkillCast.RandomJumpPhaseIndex ) )
						return ;
				}
			}
		}
		
		aiPhaseAccTime += Time.deltaTime;
		
		// An index of -1 turns this condition off; the conditions are tried in this order and the
		// first successful change ends the check.
		if( -1 != currentAIPhaseInfoRecord.NextPhaseIndexByGlobalTimeCondition
			&& currentAIPhaseInfoRecord.GlobalTimeConditionValue <= aiPhaseGlobalAccTime )
		{
			if( true == ChangeAIPhase( (int)currentAIPhaseInfoRecord.NextPhaseIndexByGlobalTimeCondition ) )
			{
				// Only this condition resets the global timer; the other phase changes keep it
				// running.
				aiPhaseGlobalAccTime = 0f;
				return ;
			}
		}
		
		// Changes phase once hpRate falls below HpPercentageCondition.
		if( -1 != currentAIPhaseInfoRecord.NextPhaseIndexByHpPercentageCondition
			&& currentAIPhaseInfoRecord.HpPercentageCondition > m_avatar.formula.currentStatus.hpRate )		// 체력이 정해진 %보다 낮으면 페이즈찬지..
		{
			if( true == ChangeAIPhase( (int)currentAIPhaseInfoRecord.NextPhaseIndexByHpPercentageCondition ) )
				return ;
		}
		
		if( -1 != currentAIPhaseInfoRecord.NextPhaseIndexByHpReduceCondition )
		{
			// With 1000 HP saved at phase start and 700 now, diff is 300; a HpReduceCondition of
			// 250 triggers the change.
			int diff = savedAIPhaseHp - m_avatar.formula.currentStatus.hp;
			if( diff > 0
				&& currentAIPhaseInfoRecord.HpReduceCondition <= diff )		// 체력이 정해진 양 이상 줄면 페이즈찬지..
			{
				if( true == ChangeAIPhase( (int)currentAIPhaseInfoRecord.NextPhaseIndexByHpReduceCondition ) )
					return ;
			}
		}
		
		// Time condition for the current phase, measured by aiPhaseAccTime, which ChangeAIPhase
		// resets.
		if( 	-1 != currentAIPhaseInfoRecord.NextPhaseIndexByTimeCondition
			&& currentAIPhaseInfoRecord.TimeConditionValue <= aiPhaseAccTime )
		{
			if( true == ChangeAIPhase( (int)currentAIPhaseInfoRecord.NextPhaseIndexByTimeCondition ) )
				return ;
		}
	}
	
	/// <summary>
	/// Table lookup by index; returns null if the table is missing or the cast to
	/// Record_AIPhase_Info fails.
	/// </summary>
	protected Record_AIPhase_Info GetAIPhaseInfoRecord( int i_iAIPhaseInfoIndex  )
	{
		if( aiPhaseTable == null )
			return null;
		
		Record_AIPhase_Info record	= aiPhaseTable.Find( i_iAIPhaseInfoIndex ) as Record_AIPhase_Info;
		
		return record;
	}
	
	/// <summary>
	/// On a failed lookup it returns false and leaves all state untouched, so callers keep checking
	/// the remaining conditions.
	/// </summary>
	protected bool ChangeAIPhase( int aiPhaseIndex )
	{
		// The local shadows the field; the field is assigned through this below, only after the
		// lookup succeeds.
		Record_AIPhase_Info currentAIPhaseInfoRecord = GetAIPhaseInfoRecord( aiPhaseIndex );
		if( currentAIPhaseInfoRecord == null )
			return false;
		
		AvatarState avatarState = m_avatar.GetState( "Skill" );
		
		if( null != avatarState )
			( avatarState as AvatarState_Unit_Skill ).UseFormulaAttackSpeed = currentAIPhaseInfoRecord.UseFormulaAttackSpeed;
		
		// Clearing it skips the random jump roll until the next cast in the new phase.
		currentSkillCast = null;
		
		this.currentAIPhaseInfoRecord = currentAIPhaseInfoRecord;
		
		aIPhaseProgressIndex = 0;
		aiPhaseAccTime = 0f;
		// New baseline for the HP loss condition.
		savedAIPhaseHp = m_avatar.formula.currentStatus.hp;

		checkRandomJump = false;
		
		return true;
	}
}
