/*
 * Plays a skill's action list as a stun and ends the state on a timer instead of when the actions
 * finish: OnComplete_Skill does nothing, and a second coroutine marks completion after the given
 * duration. Movement events use NetThrustToPosition, which also receives the caster, and while
 * that thrust is still running its predicted position goes to master.UnitKnockback. The event
 * handlers follow the skill base's but never set skillDone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarState_NetPlayer_Stun : AvatarState_NetPlayer_Skill
{
	public override string ToString()
	{
		return "stun";
	}

	/// <summary>
	/// Reads [skill index, caster, stun seconds, default 1]. It calls InitEnterState, not the skill
	/// base's entry, so CastSkillStart and the AvatarTarget, skillDone and localSkill resets are
	/// not run here.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams)
	{
		this.InitEnterState();
		ParamReader paramReader = new ParamReader(i_listParams);
		int num = paramReader.GetValue<int>(0, 0);
		this.m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", num);
		if (this.m_recordSkillInfo == null)
		{
			UnityEngine.Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
			this.m_isComplete = true;
		}
		else
		{
			this.m_avatarCaster = (Avatar)i_listParams.GetValue(1);
			// Also clears an earlier stun timer before both coroutines start.
			base.StopAllCoroutines();
			base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
			float i_fTime = paramReader.GetValue<float>(2, 1f);
			// Example: 1.5 ends the state 1.5 seconds after entry even if actions are still
			// playing.
			base.StartCoroutine(this.Coroutine_CheckStunTime(i_fTime));
		}
	}

	/// <summary>
	/// Calls the skill base's entry, not this class's, with an empty list so the index reads as 0,
	/// then completes at once.
	/// </summary>
	public override void OnEnterState()
	{
        base.OnEnterState(new object[0]);
        this.m_isComplete = true;
	}

	/// <summary>
	/// The normal way the stun ends; a re-entry stops it through StopAllCoroutines.
	/// </summary>
	private IEnumerator Coroutine_CheckStunTime(float i_fTime)
	{
		yield return new WaitForSeconds(i_fTime);
		this.m_isComplete = true;
		yield break;
	}

	/// <summary>
	/// Does nothing, so finishing the action list leaves the stun running until the timer fires.
	/// </summary>
	public override void OnComplete_Skill()
	{
	}

	/// <summary>
	/// The caster is passed along with the move settings; if the thrust has not already completed,
	/// its predicted position is reported through UnitKnockback with this unit's user number.
	/// </summary>
	public override void ImmediatelyStartMove()
	{
		AvatarAction avatarAction = this.m_avatar.StartAction("NetThrustToPosition", null, new object[]
		{
			this.m_skillActionCurrent.MoveDirection,
			this.m_avatarCaster,
			(float)this.m_skillActionCurrent.MoveTime,
			(float)this.m_skillActionCurrent.MoveLength,
			(float)this.m_skillActionCurrent.MoveFactor,
			this.m_skillActionCurrent.MovePassUnit
		});
		if (!avatarAction.isComplete)
		{
			this.master.UnitKnockback((long)this.master.user_no, this.m_skillActionCurrent, (avatarAction as AvatarAction_NetThrustToPosition).predictedPosition);
		}
	}

	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		switch (i_stringEvents[0])
		{
		case "transition":
			this.m_isTransition = true;
			break;
		case "startmove":
		{
			// Returns when the thrust already started at the action's beginning, avoiding a second
			// thrust.
			if (this.m_skillActionCurrent.ImmediatelyStartMove)
			{
				return;
			}
			AvatarAction avatarAction = this.m_avatar.StartAction("NetThrustToPosition", null, new object[]
			{
				this.m_skillActionCurrent.MoveDirection,
				this.m_avatarCaster,
				(float)this.m_skillActionCurrent.MoveTime,
				(float)this.m_skillActionCurrent.MoveLength,
				(float)this.m_skillActionCurrent.MoveFactor,
				this.m_skillActionCurrent.MovePassUnit
			});
			if (!avatarAction.isComplete)
			{
				this.master.UnitKnockback((long)this.master.user_no, this.m_skillActionCurrent, (avatarAction as AvatarAction_NetThrustToPosition).predictedPosition);
			}
			break;
		}
		case "stopmove":
			// Stops only the net thrust started by this class.
			this.m_avatar.StopAction("NetThrustToPosition");
			break;
		case "targetgoaround":
			this.m_avatar.StartAction("TargetGoAround", null, new object[]
			{
				(float)this.m_skillActionCurrent.MoveLength,
				(float)this.m_skillActionCurrent.MoveTime
			});
			break;
		case "targetgoaroundstop":
			this.m_avatar.StopAction("TargetGoAround");
			break;
		case "activate":
		{
			if (this.m_skillActionCurrent == null)
			{
				return;
			}
			this.LookAt(this.m_skillActionCurrent.ActivateLookAt);
			List<Avatar> list = null;
			if (this.localSkill)
			{
				list = FormulaManager.Local_Action_Activate(this.m_avatar, this.m_skillActionCurrent);
			}
			else
			{
				list = FormulaManager.Action_Activate(this.m_avatar, this.m_skillActionCurrent);
			}
			// Only the final action's activation sets m_isActivate and runs OnActivate_Skill.
			if (this.m_skillActionCurrent == this.m_recordSkillInfo.ActionList[this.m_recordSkillInfo.ActionList.Length - 1])
			{
				this.m_isActivate = true;
				this.OnActivate_Skill(list);
			}
			break;
		}
		case "activate_remote":
		{
			int remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
			if (this.m_skillActionCurrent.RemoteList != null)
			{
				if (this.m_skillActionCurrent.RemoteList.Length > remoteIndex)
				{
					FormulaManager.Remote_Activate(this.m_avatar, this.m_skillActionCurrent, this.m_skillActionCurrent.RemoteList[remoteIndex]);
				}
			}
			break;
		}
		case "activate_remote_random":
		{
			if (i_stringEvents.Length <= 2)
			{
				return;
			}
			int min = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
			// Inclusive maximum: Range excludes its upper bound, so 1 is added.
			int max = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
			int randomIndex = UnityEngine.Random.Range(min, max);
			if (this.m_skillActionCurrent.RemoteList != null)
			{
				if (this.m_skillActionCurrent.RemoteList.Length > randomIndex)
				{
					FormulaManager.Remote_Activate(this.m_avatar, this.m_skillActionCurrent, this.m_skillActionCurrent.RemoteList[randomIndex]);
				}
			}
			break;
		}
		case "shakecamera":
		{
			float i_fPower = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
			float i_fTime = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
			SceneState_Level.instance.mainCameraController.Shake(i_fPower, i_fTime);
			break;
		}
		case "targetsearch_on":
			this.m_avatar.excludingTargetBySearch = false;
			break;
		case "targetsearch_off":
			this.m_avatar.excludingTargetBySearch = true;
			break;
		case "rotation_lock":
			this.m_avatar.rotationLock = true;
			break;
		case "rotation_unlock":
			this.m_avatar.rotationLock = false;
			break;
		case "rotaoin_zeroLock":
			this.m_avatar.rotationLock = true;
			this.m_avatar.lastTargetPosition = this.m_avatar.transform.position + -Vector3.forward * 10f;
			break;
		}
	}

	/// <summary>
	/// Single-token counterpart, without the go-around, remote and camera-shake tokens.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		switch (i_stringEvent)
		{
		case "transition":
			this.m_isTransition = true;
			break;
		case "startmove":
		{
			if (this.m_skillActionCurrent.ImmediatelyStartMove)
			{
				return;
			}
			AvatarAction avatarAction = this.m_avatar.StartAction("NetThrustToPosition", null, new object[]
			{
				this.m_skillActionCurrent.MoveDirection,
				this.m_avatarCaster,
				(float)this.m_skillActionCurrent.MoveTime,
				(float)this.m_skillActionCurrent.MoveLength,
				(float)this.m_skillActionCurrent.MoveFactor,
				this.m_skillActionCurrent.MovePassUnit
			});
			if (!avatarAction.isComplete)
			{
				this.master.UnitKnockback((long)this.master.user_no, this.m_skillActionCurrent, (avatarAction as AvatarAction_NetThrustToPosition).predictedPosition);
			}
			break;
		}
		case "stopmove":
			this.m_avatar.StopAction("NetThrustToPosition");
			break;
		case "activate":
		{
			if (this.m_skillActionCurrent == null)
			{
				return;
			}
			this.LookAt(this.m_skillActionCurrent.ActivateLookAt);
			List<Avatar> list = null;
			if (this.localSkill)
			{
				list = FormulaManager.Local_Action_Activate(this.m_avatar, this.m_skillActionCurrent);
			}
			else
			{
				list = FormulaManager.Action_Activate(this.m_avatar, this.m_skillActionCurrent);
			}
			if (this.m_skillActionCurrent == this.m_recordSkillInfo.ActionList[this.m_recordSkillInfo.ActionList.Length - 1])
			{
				this.m_isActivate = true;
				this.OnActivate_Skill(list);
			}
			break;
		}
		case "targetsearch_on":
			this.m_avatar.excludingTargetBySearch = false;
			break;
		case "targetsearch_off":
			this.m_avatar.excludingTargetBySearch = true;
			break;
		case "rotation_lock":
			this.m_avatar.rotationLock = true;
			break;
		case "rotation_unlock":
			this.m_avatar.rotationLock = false;
			break;
		case "rotaoin_zeroLock":
			this.m_avatar.rotationLock = true;
			this.m_avatar.lastTargetPosition = this.m_avatar.transform.position + -Vector3.forward * 10f;
			break;
		}
	}
}
