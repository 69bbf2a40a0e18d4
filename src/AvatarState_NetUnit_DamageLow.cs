/*
 * Plays a networked unit's light damage reaction with the same event handling as the plain damage
 * state, minus the moving check. Entering resolves a Table_Skill_Info record from the first
 * parameter, records the caster from the second, and runs the record's ActionList in a coroutine.
 * Animation events apply formulas, fire remote entries, shake the camera and set target-search and
 * rotation flags; startmove and stopmove do nothing. Exiting stops the coroutine and every avatar
 * action.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarState_NetUnit_DamageLow : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_DamageLow()
	{
	}
	
	public override string ToString()
	{
		return "damagelow";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		// No moving check precedes this, so the reaction plays even while the unit moves.
		InitEnterState();
		
		ParamReader par = new ParamReader(i_listParams);
		
		int index = par.GetValue<int>(0, 0);
		
		m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", index);		
		if(m_recordSkillInfo == null)
		{
			// A missing record logs and ends the state as complete; no actions start and the
			// caster is left unassigned.
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();
		// Starting fresh after StopAllCoroutines means a repeated hit restarts the sequence
		// instead of running two at once.
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
	}

	public override void OnExitState()
	{
		this.StopAllCoroutines();
		m_avatar.StopActionAll();
	}

	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		switch(i_stringEvents[0])
		{
		case "transition":
			m_isTransition = true;
			break;
		case "startmove":
			// 밀려나기는 처리가 다르다.
			break;
		case "stopmove":
			// 밀려나기는 처리가 다르다.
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
				// Local skills go through Local_Action_Activate, others through Action_Activate;
				// only the last action uses the returned list.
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
					// The skill counts as activated only on the reference-equal last ActionList
					// entry; earlier entries just apply their formulas.
					m_isActivate = true;
					OnActivate_Skill(list);
				}
			}
			break;
		case "activate_remote":
			{
				// The index comes from token 1 and is used only when below RemoteList's length.
				int index = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > index)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[index]);
				}
			}
			break;
		case "activate_remote_random":
			{
				// At least a start and an end token must follow the event name.
				if(i_stringEvents.Length <= 2)
					return;
				
				int startIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				// Random.Range with ints excludes its max, so adding one makes the range
				// inclusive: tokens 2 and 4 give Range(2, 5).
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
				// Time and power are parsed as floats from tokens 1 and 2 for the camera shake.
				float time = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float power = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
				SceneState_Level.instance.mainCameraController.Shake(time, power);
			}
			break;
		case "targetsearch_on":
			// Inverted flag: search on sets excludingTargetBySearch to false.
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
			// Locks rotation and stores a remembered target 10 units toward world -Z from the
			// avatar.
			m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10 );
			break;
		default:
			break;
		}		
	}
	
	/// <summary>
	/// Covers only events without arguments; remote, camera and target-go-around events reach the
	/// array overload only.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		switch(i_stringEvent)
		{
		case "transition":
			m_isTransition = true;
			break;
		case "startmove":
			// 밀려나기는 처리가 다르다.
			break;
		case "stopmove":
			// 밀려나기는 처리가 다르다.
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
