/*
 * Serves as the base state for networked unit skills. Entry looks up a Record_Skill_Info by the
 * index in parameter 0, takes the caster from parameter 1 and an optional local flag from
 * parameter 2, locks movement and runs the record's action list in Coroutine_Action. Each action
 * turns the unit by its LookAt rule, may start a thrust and plays its animation to the end. Figure
 * animation events reach the two OnFigureEvent_Animation overloads, which drive movement,
 * FormulaManager activation and lock flags. If no event arrived before exit, the skill is
 * registered as cancelled.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AvatarState_NetUnit_Skill : AvatarState_NetUnit
{
	protected Record_Skill_Info m_recordSkillInfo;
	protected Action_Info m_skillActionCurrent;
	
	protected Avatar m_avatarCaster;
	public override string ToString() { return "Skill"; }

	/// <summary>
	/// Set from parameter 0 even when the lookup fails.
	/// </summary>
	public int currentSkillIndex { get; protected set; }
	
	/// <summary>
	/// When true, skill animations play at the formula's attack speed instead of 1.
	/// </summary>
	protected bool useFormulaAttackSpeed = false;
	public bool UseFormulaAttackSpeed
	{
		get { return useFormulaAttackSpeed; }
		set { useFormulaAttackSpeed = value; }
	}
	
	//! Function of AvatarState
	public override void OnEnterState( params object[] i_listParams )
	{
		base.OnEnterState( i_listParams );

		ParamReader reader = new ParamReader( i_listParams );
		
		currentSkillIndex = reader.GetValue<int>(0, 0);
		m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", currentSkillIndex) as Record_Skill_Info;
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
		} else
		{
			skillDone = false;
			localSkill = false;
			// Parameter 2 is optional. Without it, the activate event goes through Action_Activate
			// rather than Local_Action_Activate.
			if (i_listParams.Length > 2)
				localSkill = (bool)i_listParams.GetValue(2);
		
			m_avatarCaster = (Avatar)i_listParams.GetValue(1);
			
			StopAllCoroutines();
			StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
		}

		// Runs on both branches, including the invalid-record one; the Moveable call in
		// OnExitState releases the lock.
		master.Immoveable();
	}

	public override void OnExitState()
	{
		base.OnExitState();

		master.Moveable();

		// skillDone stays false until the first animation event arrives, so a skill left before
		// any event reached it is reported through RegistCancelSkillInfo.
		if(false == skillDone)
		{
			master.RegistCancelSkillInfo(m_recordSkillInfo);
		}
	}

	protected void LookAt(Action_Info.eLookAt i_eLookAt)
	{
		Avatar target = null;
		// The default touch point is 2 units ahead of the unit. It is kept whenever no target
		// avatar is picked below.
		m_avatar.skillTouchPosition = m_avatar.transform.position + m_avatar.transform.forward.normalized * 2.0f;

		switch( i_eLookAt )
		{
			// comboattacktarget always searches enemies, while nearest uses the action's own
			// TargetSelectGroup; both use TargetSelectRadius.
			case Action_Info.eLookAt.comboattacktarget:
			{
				target = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
			}
			break;
			
			case Action_Info.eLookAt.nearest:
			{
				target = m_avatar.SelectTargetAvatar((float)m_skillActionCurrent.TargetSelectRadius, m_skillActionCurrent.TargetSelectGroup);
			}
			break;
			
			case Action_Info.eLookAt.caster:
			{
				// Turns to face the caster but leaves target null, so skillTouchPosition stays at
				// the default point ahead.
				m_avatar.LookAt(m_avatarCaster);
			}
			break;

			case Action_Info.eLookAt.invtouchposition:
			{
				// Turns the unit around. The touch point set above stays 2 units in front of the
				// old facing, which is now behind the unit.
				m_avatar.transform.forward = -m_avatar.transform.forward;
			}
			break;
			
			default:
				// none is a valid choice and logs nothing; any other value that is not handled
				// here logs a warning.
				if( i_eLookAt != Action_Info.eLookAt.none )
				{
					Debug.LogWarning( "Skill : " + m_recordSkillInfo.Index + " Invalid LookAt : " + i_eLookAt );
				}
				break;
		}
		
		if( null != target )
		{
			m_avatar.LookAt(target);
			m_avatar.skillTouchPosition = target.transform.position;
		}
	}
	
	protected virtual float GetAnimationSpeed()
	{
		// The formula attack speed is used as the animation speed multiplier as it stands, without
		// scaling.
		if( true == useFormulaAttackSpeed )
			return m_avatar.formula.currentStatus.attackSpeed;
		
		return 1.0f;
	}
	
	protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		for( int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; ++actionInfoIndex )
		{
			Action_Info skillAction = i_skillActionList[actionInfoIndex];
			m_skillActionCurrent = skillAction;
			
			// Stops all running actions, such as a thrust from the previous action, before the
			// next action begins.
			m_avatar.StopActionAll();

			LookAt(m_skillActionCurrent.LookAt);
			
			// Actions flagged ImmediatelyStartMove thrust here; the startmove event then returns
			// early for them.
			if( true == m_skillActionCurrent.ImmediatelyStartMove )
			{
				ImmediatelyStartMove();
			}

			if( null != skillAction.AnimationName )
			{
				// On completion, movement is released; on cancel, the state is also marked
				// complete.
				AvatarAction actionAnimation = m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)OnCompleteSkillAnimation,
					new AvatarAction.delegateOnCancel(OnCancelSkillAnimation),
					new object[] { skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true });
				if( null != actionAnimation )
				{
					// Polls once per end of frame until the animation action reports completion.
					while( false == actionAnimation.isComplete )
						yield return new WaitForEndOfFrame();
				}
			} else
			{
				OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}

		// Runs only after every action in the list has finished.
		OnComplete_Skill();
	}
	
	/// <summary>
	/// OnCompleteSkillAnimation already releases movement after each animated action, so in a
	/// multi-action skill the later actions run with movement released.
	/// </summary>
	public virtual void OnComplete_Skill()
	{
		master.Moveable();

		m_isComplete = true;
	}

	public virtual void OnCompleteSkillAnimation(AvatarAction action)
	{
		master.Moveable();
	}
	
	public virtual void OnCancelSkillAnimation()
	{
		master.Moveable();
		
		m_isComplete = true;
	}
	
	protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
	{
		// Vibration is only for the player's own hero, tag or leader skills, and lasts 0.1.
		if( true == AvatarManager.instance.IsPlayer( m_avatar ) )
		{
			if( true == m_avatar.IsHeroSkill( (int)m_recordSkillInfo.Index ) ||
				true == m_avatar.IsTagSkill( (int)m_recordSkillInfo.Index ) ||
				true == m_avatar.IsLeaderSkill( (int)m_recordSkillInfo.Index ) )
			{
				VibrateFacade.VibrateBattle(0.1f);
			}
		}

		// Type-skill casters get an extra FormulaManager pass over the same targets.
		if( true == m_avatar.formula.currentStatus.isTypeSkillCast )
			FormulaManager.Action_ActivateForTypeSkill( m_avatar, m_skillActionCurrent, i_targetAvatarList );
	}

	public virtual void ImmediatelyStartMove()
	{
		m_avatar.StartAction("ThrustToPosition", (AvatarAction.delegateOnComplete)null, new object[] {
			m_skillActionCurrent.MoveDirection,
			(float)m_skillActionCurrent.MoveTime,
			(float)m_skillActionCurrent.MoveLength,
			(float)m_skillActionCurrent.MoveFactor,
			m_skillActionCurrent.MovePassUnit });
		
		// The delay is the move time plus 0.1; for example, a 0.4 move gives 0.5. The stopmove and
		// targetgoaroundstop events reset it to 0.
		master.interpolationThrustDelay = 0.1f + (float)m_skillActionCurrent.MoveTime;
	}
		
	protected bool skillDone = false;
	protected bool localSkill = false;

	/// <summary>
	/// Element 0 is the event name and later elements are its text arguments, converted with
	/// GameKernel.TextConverter. This form also handles targetgoaround, remote activation and
	/// camera shake.
	/// </summary>
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		// Set for every event, including unknown names and cases that return early.
		skillDone = true;
		switch(i_stringEvents[0])
		{
			case "transition":
			{
				m_isTransition = true;
			}
			break;
			case "startmove":
			{
				if( true == m_skillActionCurrent.ImmediatelyStartMove )
					return;

				m_avatar.StartAction("ThrustToPosition", (AvatarAction.delegateOnComplete)null, new object[] {
					m_skillActionCurrent.MoveDirection,
					(float)m_skillActionCurrent.MoveTime,
					(float)m_skillActionCurrent.MoveLength,
					(float)m_skillActionCurrent.MoveFactor,
					m_skillActionCurrent.MovePassUnit });

				master.interpolationThrustDelay = 0.1f + (float)m_skillActionCurrent.MoveTime;
			}
			break;
			case "stopmove":
			{
				m_avatar.StopAction("ThrustToPosition");
				master.interpolationThrustDelay = 0.0f;
			}
			break;
			case "targetgoaround":
			{
				// TargetGoAround takes the action's MoveLength and MoveTime in that order, the
				// reverse of the thrust's MoveTime then MoveLength.
				m_avatar.StartAction("TargetGoAround", (AvatarAction.delegateOnComplete)null, new object[] { (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime });
				master.interpolationThrustDelay = 0.1f + (float)m_skillActionCurrent.MoveTime;
			}
			break;
			case "targetgoaroundstop":
			{
				m_avatar.StopAction("TargetGoAround");
				master.interpolationThrustDelay = 0.0f;
			}
			break;
			case "activate":
			{
				if( null != m_skillActionCurrent )
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> Targets = null;
					if (localSkill)
						Targets = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					else
						Targets = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);

						// Every action applies its effects through FormulaManager. Only the event
						// during the last action of the list sets m_isActivate and calls
						// OnActivate_Skill; the check compares references.
						if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length-1])
						{
							m_isActivate = true;
							OnActivate_Skill(Targets);
						}
				}
			}
			break;
			case "activate_remote":
			{
				// Argument 1 indexes RemoteList. An index past the end, or a null list, is
				// ignored.
				int targetIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				if( m_skillActionCurrent.RemoteList != null
					&& m_skillActionCurrent.RemoteList.Length > targetIndex )
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[targetIndex]);
			}
			break;
			case "activate_remote_random":
			{
				// Needs both a min and a max argument after the name; otherwise the event does
				// nothing beyond setting skillDone.
				if( i_stringEvents.Length <= 2 )
					return;

				int min = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				// Adds 1 because Random.Range(int, int) excludes its upper bound. Arguments 1 and
				// 3 pick 1, 2 or 3.
				int max = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
				int randomNum = UnityEngine.Random.Range(min, max);
				if( m_skillActionCurrent.RemoteList != null
					&& m_skillActionCurrent.RemoteList.Length > randomNum )
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[randomNum]);
			}
			break;
			case "shakecamera":
			{
				// Arguments 1 and 2 are the shake amount and decrease factor, passed to the
				// level's main camera controller.
				float amount = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float decreaseFactor = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
				SceneState_Level.instance.mainCameraController.Shake(amount, decreaseFactor);
			}
			break;
			case "targetsearch_on":
			{
				// The on event clears excludingTargetBySearch and the off event sets it.
				m_avatar.excludingTargetBySearch = false;
				break;
			}
			case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch = true;
				break;
			}
			case "rotation_lock":
			{
				m_avatar.rotationLock = true;
				break;
			}
			case "rotation_unlock":
			{
				m_avatar.rotationLock = false;
				break;
			}
			case "rotain_zeroLock":
			{
				m_avatar.rotationLock = true;
				// Locks rotation and puts lastTargetPosition 10 units along world negative Z from
				// the unit.
				m_avatar.lastTargetPosition = m_avatar.transform.position + Vector3.forward * -10.0f;
				break;
			}
		}
	}
	
	/// <summary>
	/// Handles the events that take no arguments, with the same effects as the array form for each
	/// shared name.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		skillDone = true;
		switch( i_stringEvent )
		{
			case "transition":
			{
				m_isTransition = true;
			}
			break;
			case "startmove":
			{
				if( true == m_skillActionCurrent.ImmediatelyStartMove )
					return;

				m_avatar.StartAction("ThrustToPosition", (AvatarAction.delegateOnComplete)null, new object[] {
					m_skillActionCurrent.MoveDirection,
					(float)m_skillActionCurrent.MoveTime,
					(float)m_skillActionCurrent.MoveLength,
					(float)m_skillActionCurrent.MoveFactor,
					m_skillActionCurrent.MovePassUnit });

				master.interpolationThrustDelay = 0.1f + (float)m_skillActionCurrent.MoveTime;
			}
			break;
			case "stopmove":
			{
				m_avatar.StopAction("ThrustToPosition");
				master.interpolationThrustDelay = 0.0f;
			}
			break;
			case "activate":
			{
				if( null != m_skillActionCurrent )
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> Targets = null;
					if (localSkill)
						Targets = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					else 
						Targets = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					
					// As in the array form, only the last action's activation sets m_isActivate
					// and calls OnActivate_Skill.
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length-1])
					{
						m_isActivate = true;
						OnActivate_Skill(Targets);
					}
				}
			}
			break;

			case "targetsearch_on":
			{
				m_avatar.excludingTargetBySearch = false;
				break;
			}
			case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch = true;
				break;
			}
			case "rotation_lock":
			{
				m_avatar.rotationLock = true;
				break;
			}
			case "rotation_unlock":
			{
				m_avatar.rotationLock = false;
				break;
			}
			case "rotaoin_zeroLock":
			{
				m_avatar.rotationLock = true;
				m_avatar.lastTargetPosition = m_avatar.transform.position + Vector3.forward * -10.0f;
				break;
			}
		}
	}
}
