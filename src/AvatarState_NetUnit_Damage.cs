/*
 * Plays a networked unit's damage reaction as a skill. Entering looks up a Table_Skill_Info record
 * by the int in the first parameter, keeps the second parameter as the caster, and plays the
 * record's ActionList through Coroutine_Action. Animation events raised during playback then do
 * the work by name: "activate" applies the current action through FormulaManager, the remote
 * events fire RemoteList entries, and the rest shake the camera or toggle target search and
 * rotation lock. Knockback start and stop events do nothing in this state, and exiting stops the
 * coroutine and every running avatar action.
 */
using UnityEngine;
using System.Collections.Generic;

public class AvatarState_NetUnit_Damage : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_Damage()
	{
	}
	
	public override string ToString()
	{
		return "damage";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		// A unit that is already moving skips the damage reaction and drops to Idle; this return
		// comes before InitEnterState, so no skill state is reset for it.
		if(master.IsMoving() == true)
		{
			master.SetState("Idle");
			return;
		}
		
		InitEnterState();
		
		ParamReader par = new ParamReader(i_listParams);
		
		int index = par.GetValue<int>(0, 0);
		
		m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", index);		
		// An unknown index logs and marks the state complete without starting any action;
		// m_avatarCaster is not assigned on this path.
		if(m_recordSkillInfo == null)
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		
		// Stopping first keeps only one action sequence running on this component when damage
		// re-enters during a previous one.
		StopAllCoroutines();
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
				// localSkill picks the formula path, Local_Action_Activate or Action_Activate; the
				// returned avatar list is used only when the last action completes.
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
					// Reached only for the last entry of ActionList, compared by reference: with
					// three actions, the first two activate events apply their formulas only, and
					// the third also sets m_isActivate and hands the list to OnActivate_Skill.
					m_isActivate = true;
					OnActivate_Skill(list);
				}
			}
			break;
		case "activate_remote":
			{
				// Token 1 is the RemoteList index; the entry fires only when the list exists and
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
				// A start token and an end token must follow the event name; with fewer, the
				// handler returns without firing anything.
				if(i_stringEvents.Length <= 2)
					return;
				
				int startIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				// The +1 makes the end token inclusive, since Random.Range with ints excludes its
				// maximum: tokens 0 and 2 give Range(0, 3), which picks 0, 1 or 2.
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
				// Tokens 1 and 2 are converted to float and passed as the shake time and power.
				float time = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float power = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
				SceneState_Level.instance.mainCameraController.Shake(time, power);
			}
			break;
		case "targetsearch_on":
			// The flag is inverted: turning search on clears excludingTargetBySearch.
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
			// Besides locking rotation, stores a remembered target 10 units toward world -Z from
			// the avatar.
			m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10 );
			break;
		default:
			break;
		}		
	}
	
	/// <summary>
	/// Single-token events carry no arguments, so this overload handles only the flag and activate
	/// events; target-go-around, remote and camera events reach only the array overload.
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
