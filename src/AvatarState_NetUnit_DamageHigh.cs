/*
 * Plays a networked unit's heavy damage reaction, which pushes the unit back. Entering loads the
 * Table_Skill_Info record named by the first parameter, keeps the second as the caster, and plays
 * the record's ActionList through Coroutine_Action; exiting stops that coroutine and every avatar
 * action. The push runs as a NetThrustToPosition action, started by ImmediatelyStartMove or by a
 * startmove event and ended by stopmove. While that push is still running, the local net player
 * reports it with the unit's user_no and the predicted position. Other animation events apply the
 * action formula, fire remote entries, shake the camera and toggle search and rotation flags.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarState_NetUnit_DamageHigh : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_DamageHigh()
	{
	}
	
	public override string ToString()
	{
		return "damagehigh";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		// Unlike the plain damage state, there is no moving check here, so the reaction plays even
		// while the unit moves.
		InitEnterState();
		
		ParamReader par = new ParamReader(i_listParams);
		
		m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", par.GetValue<int>(0, 0));		
		if(m_recordSkillInfo == null)
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
	}

	public override void OnExitState()
	{
		this.StopAllCoroutines();
		m_avatar.StopActionAll();
	}

	/// <summary>
	/// Builds the thrust from the current action's direction, time, length, factor and pass-unit
	/// setting and passes m_avatarCaster. It therefore relies on both being set by OnEnterState and
	/// the running action sequence.
	/// </summary>
	public override void ImmediatelyStartMove()
	{
		// 밀려나기
		AvatarAction moveAction = m_avatar.StartAction("NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster,
			(float)m_skillActionCurrent.MoveTime, 
			(float)m_skillActionCurrent.MoveLength,
			(float)m_skillActionCurrent.MoveFactor,
			m_skillActionCurrent.MovePassUnit);
		
		// The report is sent only while the thrust has not completed and only when the local
		// player avatar is an Avatar_NetPlayer. The cast assumes the "NetThrustToPosition" action
		// is an AvatarAction_NetThrustToPosition.
		if(AvatarManager.instance.avatarPlayer != null && moveAction.isComplete == false)
		{
			Avatar_NetPlayer avatarPlayer = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
			
			if(avatarPlayer != null)
			{
				avatarPlayer.UnitKnockback(
					master.user_no, 
					m_skillActionCurrent,
					(moveAction as AvatarAction_NetThrustToPosition).predictedPosition);
			}
		}
	}
		
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		switch(i_stringEvents[0])
		{
		case "transition":
			m_isTransition = true;
			break;
		case "startmove":
			// Actions flagged ImmediatelyStartMove ignore this event; the same thrust and report
			// are in the ImmediatelyStartMove method.
			if(this.m_skillActionCurrent.ImmediatelyStartMove == true)
			{
				return;
			}
			
			// 밀려나기
			AvatarAction moveAction = m_avatar.StartAction("NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster,
				(float)m_skillActionCurrent.MoveTime, 
				(float)m_skillActionCurrent.MoveLength,
				(float)m_skillActionCurrent.MoveFactor,
				m_skillActionCurrent.MovePassUnit);
			
			if(AvatarManager.instance.avatarPlayer != null && moveAction.isComplete == false)
			{
				Avatar_NetPlayer avatarPlayer = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
				
				if(avatarPlayer != null)
				{
					avatarPlayer.UnitKnockback(
						master.user_no, 
						m_skillActionCurrent,
						(moveAction as AvatarAction_NetThrustToPosition).predictedPosition);
				}
			}
			break;
		case "stopmove":
			// Only stops the local thrust action; nothing is reported from here.
			m_avatar.StopAction("NetThrustToPosition");
			break;
		case "targetgoaround":
			m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
			break;
		case "targetgoaroundstop":
			m_avatar.StopAction("TargetGoAround");
			break;
		case "activate":
			if(m_skillActionCurrent != null)
			{
				LookAt(m_skillActionCurrent.ActivateLookAt);
				List<Avatar> list = null;
				// The formula path follows localSkill; the avatar list it returns matters only for
				// the last action.
				if(localSkill == true)
				{
					list = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
				}
				else
				{
					list = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
				}
				
				// Activate Complete
				if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
				{
					// Reached only when the current action is, by reference, the last one in
					// ActionList. With two actions, the first activate applies its formula alone,
					// and the second also marks activation and calls OnActivate_Skill.
					m_isActivate = true;
					OnActivate_Skill(list);
				}
			}
			break;
		case "activate_remote":
			{
				// Token 1 selects a RemoteList entry, which fires only when the list exists and
				// the index is below its length.
				int index = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > index)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[index]);
				}
			}
			break;
		case "activate_remote_random":
			{
				// Fewer than three tokens means there is no range, and the handler returns.
				if(i_stringEvents.Length <= 2)
					return;
				
				int startIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				// Adding one includes the end token in Random.Range's max-exclusive int range:
				// tokens 1 and 3 pick 1, 2 or 3.
				int endIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
				
				int index = Random.Range(startIndex, endIndex);
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > index)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[index]);
				}
			}
			break;
		case "shakecamera":
			{
				// Shake time and power come from tokens 1 and 2 as floats.
				float time = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float power = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
				SceneState_Level.instance.mainCameraController.Shake(time, power);
			}
			break;
		case "targetsearch_on":
			// Note the inversion: search on clears the excluding flag.
			m_avatar.excludingTargetBySearch = false;
			break;
		case "targetsearch_off":
			m_avatar.excludingTargetBySearch = true;
			break;
		case "rotation_lock":
			m_avatar.rotationLock = true;
			break;
		case "rotation_unlock":
			m_avatar.rotationLock = false;
			break;
		case "rotaoin_zeroLock":
			m_avatar.rotationLock = true;
			// Also stores a remembered target 10 units toward world -Z from the avatar's position.
			m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10 );
			break;
		default:
			break;
		}		
	}
	
	/// <summary>
	/// Handles only argument-free events: transition, the move pair, activate and the flag toggles.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		switch(i_stringEvent)
		{
		case "transition":
			m_isTransition = true;
			break;
		case "startmove":
			if(this.m_skillActionCurrent.ImmediatelyStartMove == true)
			{
				return;
			}
			
			// 밀려나기
			AvatarAction moveAction = m_avatar.StartAction("NetThrustToPosition", null, m_skillActionCurrent.MoveDirection, m_avatarCaster,
				(float)m_skillActionCurrent.MoveTime, 
				(float)m_skillActionCurrent.MoveLength,
				(float)m_skillActionCurrent.MoveFactor,
				m_skillActionCurrent.MovePassUnit);
			
			if(AvatarManager.instance.avatarPlayer != null && moveAction.isComplete == false)
			{
				Avatar_NetPlayer avatarPlayer = AvatarManager.instance.avatarPlayer as Avatar_NetPlayer;
				
				if(avatarPlayer != null)
				{
					avatarPlayer.UnitKnockback(
						master.user_no, 
						m_skillActionCurrent,
						(moveAction as AvatarAction_NetThrustToPosition).predictedPosition);
				}
			}
			break;
		case "stopmove":
			m_avatar.StopAction("NetThrustToPosition");
			break;
		case "activate":
			if(m_skillActionCurrent != null)
			{
				LookAt(m_skillActionCurrent.ActivateLookAt);
				List<Avatar> list = null;
				if(localSkill == true)
				{
					list = FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
				}
				else
				{
					list = FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
				}
				
				// Activate Complete
				if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
				{
					m_isActivate = true;
					OnActivate_Skill(list);
				}
			}
			break;
		case "targetsearch_on":
			m_avatar.excludingTargetBySearch = false;
			break;
		case "targetsearch_off":
			m_avatar.excludingTargetBySearch = true;
			break;
		case "rotation_lock":
			m_avatar.rotationLock = true;
			break;
		case "rotation_unlock":
			m_avatar.rotationLock = false;
			break;
		case "rotaoin_zeroLock":
			m_avatar.rotationLock = true;
			m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10 );
			break;
		default:
			break;
		}		
	}
}
