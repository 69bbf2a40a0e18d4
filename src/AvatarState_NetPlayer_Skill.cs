/*
 * Runs a skill as an avatar state: entry looks up the skill record, then a coroutine steps through
 * its action list, orienting the avatar, optionally thrusting it, and playing each action's
 * animation until it finishes. Animation events reach the two OnFigureEvent_Animation overloads,
 * which read the shared m_skillActionCurrent to move the avatar, apply activation formulas, fire
 * remote effects and toggle targeting and rotation flags. The state completes after the last
 * action, on a cancelled animation or on a missing record, and leaving reports DoneSkill only if
 * an event fired.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarState_NetPlayer_Skill : AvatarState_NetPlayer
{
    /// <summary>
    /// Found in Table_Skill_Info by index on entry; when the lookup fails it is null and the state
    /// completes without running actions.
    /// </summary>
    protected Record_Skill_Info	m_recordSkillInfo;

	/// <summary>
	/// Action being played by Coroutine_Action; LookAt, the move events and every activation read
	/// their radius, move and remote data from it.
	/// </summary>
	protected Action_Info		m_skillActionCurrent;

	protected Avatar			m_avatarCaster;

	protected bool useFormulaAttackSpeed;

	/// <summary>
	/// Read from the optional third parameter and false without it; true selects the local
	/// activation formula and skips the CastSkillStart call.
	/// </summary>
	protected bool localSkill;

	/// <summary>
	/// Set by every animation event, even an unrecognised one; OnExitState sends DoneSkill only
	/// when it is true.
	/// </summary>
	protected bool skillDone;

	public bool UseFormulaAttackSpeed
	{
		get
		{
			return this.useFormulaAttackSpeed;
		}
		set
		{
			this.useFormulaAttackSpeed = value;
		}
	}

	public int currentSkillIndex
	{
		get;
		protected set;
	}

	public override string ToString()
	{
		return "Skill";
	}

	public Avatar AvatarTarget
	{
		get;
		protected set;
	}

	/// <summary>
	/// Parameters are [skill index, caster Avatar, optional bool local], and a missing index reads
	/// as 0. StartCoroutine runs the first action up to its first yield before CastSkillStart is
	/// reported.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState(i_listParams);
		this.AvatarTarget = null;
		ParamReader paramReader = new ParamReader(i_listParams);
		this.currentSkillIndex = paramReader.GetValue<int>(0, 0);
		this.m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", this.currentSkillIndex);
		if (this.m_recordSkillInfo == null)
		{
			UnityEngine.Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + this.ToString());
			this.m_isComplete = true;
		}
		else
		{
			this.skillDone = false;
			this.localSkill = false;
			if (i_listParams.Length > 2)
			{
				this.localSkill = (bool)i_listParams.GetValue(2);
			}
			this.m_avatarCaster = (Avatar)i_listParams.GetValue(1);
			base.StopAllCoroutines();
			base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
			if (!this.localSkill)
			{
				this.master.CastSkillStart(this.currentSkillIndex);
			}
		}
	}

	public override void OnExitState()
	{
		base.OnExitState();
		if (this.skillDone)
		{
			this.master.DoneSkill(this.currentSkillIndex);
		}
	}

	/// <summary>
	/// Defaults the touch position to 2 units ahead, then turns by mode. Only the two select modes
	/// assign AvatarTarget; a found target is faced and becomes the touch position. Example: at
	/// (0,0,0) facing +z with no target, the touch position is (0,0,2).
	/// </summary>
	protected void LookAt(Action_Info.eLookAt i_eLookAt)
	{
		this.m_avatar.skillTouchPosition = this.m_avatar.transform.position + this.m_avatar.transform.forward.normalized * 2f;
		switch (i_eLookAt)
		{
		case Action_Info.eLookAt.comboattacktarget:
			this.AvatarTarget = this.m_avatar.SelectTargetAvatar((float)this.m_skillActionCurrent.TargetSelectRadius, Action_Info.eGroup.enemy);
			break;
		case Action_Info.eLookAt.nearest:
			this.AvatarTarget = this.m_avatar.SelectTargetAvatar((float)this.m_skillActionCurrent.TargetSelectRadius, this.m_skillActionCurrent.TargetSelectGroup);
			break;
		case Action_Info.eLookAt.caster:
			this.m_avatar.LookAt(this.m_avatarCaster);
			break;
		case Action_Info.eLookAt.invtouchposition:
			// The touch position was fixed before this flip, so it now lies 2 units behind the new
			// facing.
			this.m_avatar.transform.forward = -this.m_avatar.transform.forward;
			break;
		default:
			if (i_eLookAt != Action_Info.eLookAt.none)
			{
				UnityEngine.Debug.LogWarning(string.Concat(new object[]
				{
					"Skill : ",
					this.m_recordSkillInfo.Index,
					" Invalid LookAt : ",
					i_eLookAt
				}));
			}
			break;
		}
		// AvatarTarget is cleared only on entry, so in the caster, flip and none modes a target
		// chosen by an earlier action is still faced here.
		if (this.AvatarTarget != null)
		{
			this.m_avatar.LookAt(this.AvatarTarget);
			this.m_avatar.skillTouchPosition = this.AvatarTarget.transform.position;
		}
	}

	protected virtual float GetAnimationSpeed()
	{
		// Normal speed unless UseFormulaAttackSpeed is set; then the avatar's current attack speed
		// is passed as the animation speed.
		return (!this.useFormulaAttackSpeed) ? 1f : this.m_avatar.formula.currentStatus.attackSpeed;
	}

	/// <summary>
	/// Each action stops running avatar actions, orients the avatar, may thrust at once, then is
	/// polled every frame until its animation completes. After the last action, the overridable
	/// OnComplete_Skill runs.
	/// </summary>
	protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		for (int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; actionInfoIndex++)
		{
			Action_Info skillAction = i_skillActionList[actionInfoIndex];
			this.m_skillActionCurrent = skillAction;
			this.m_avatar.StopActionAll();
			this.LookAt(this.m_skillActionCurrent.LookAt);
			if (skillAction.ImmediatelyStartMove)
			{
				this.ImmediatelyStartMove();
			}
			if (skillAction.AnimationName != null)
			{
				AvatarAction actionAnimation = this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSkillAnimation), new AvatarAction.delegateOnCancel(this.OnCancelSkillAnimation), new object[]
				{
					skillAction.AnimationName,
					this.GetAnimationSpeed(),
					(float)skillAction.ExitTime,
					0f,
					true
				});
				// When StartAction returns null, there is no wait and the loop goes on to the next
				// action.
				if (actionAnimation != null)
				{
					while (!actionAnimation.isComplete)
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}
			else
			{
				// An action without an animation activates straight through the string handler,
				// which also sets skillDone, then yields one frame.
				this.OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}
		this.OnComplete_Skill();
		yield break;
	}

	public virtual void OnComplete_Skill()
	{
		this.m_isComplete = true;
	}

	public virtual void OnCompleteSkillAnimation(AvatarAction action)
	{
	}

	/// <summary>
	/// A cancelled animation ends the whole state, not just the current action.
	/// </summary>
	public virtual void OnCancelSkillAnimation()
	{
		this.m_isComplete = true;
	}

	/// <summary>
	/// Runs after the final action's activation: a short vibration for the player's own hero, tag
	/// or leader skill, then the type-skill formula on the activated targets when that status flag
	/// is on.
	/// </summary>
	protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
	{
		if (AvatarManager.instance.IsPlayer(this.m_avatar))
		{
			int recordIndex = (int)this.m_recordSkillInfo.Index;
			if (this.m_avatar.IsHeroSkill(recordIndex) || this.m_avatar.IsTagSkill(recordIndex) || this.m_avatar.IsLeaderSkill(recordIndex))
			{
				VibrateFacade.VibrateBattle(0.1f);
			}
		}
		if (this.m_avatar.formula.currentStatus.isTypeSkillCast)
		{
			FormulaManager.Action_ActivateForTypeSkill(this.m_avatar, this.m_skillActionCurrent, i_targetAvatarList);
		}
	}

	/// <summary>
	/// The startmove event checks the same ImmediatelyStartMove flag, so the thrust is not started
	/// twice.
	/// </summary>
	public virtual void ImmediatelyStartMove()
	{
		this.m_avatar.StartAction("ThrustToPosition", null, new object[]
		{
			this.m_skillActionCurrent.MoveDirection,
			(float)this.m_skillActionCurrent.MoveTime,
			(float)this.m_skillActionCurrent.MoveLength,
			(float)this.m_skillActionCurrent.MoveFactor,
			this.m_skillActionCurrent.MovePassUnit
		});
	}

	/// <summary>
	/// The first token names the event and later tokens carry its arguments.
	/// </summary>
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		this.skillDone = true;
		switch (i_stringEvents[0])
		{
		case "transition":
			this.m_isTransition = true;
			break;
		case "startmove":
			if (!this.m_skillActionCurrent.ImmediatelyStartMove)
			{
				this.m_avatar.StartAction("ThrustToPosition", null, new object[]
				{
					this.m_skillActionCurrent.MoveDirection,
					(float)this.m_skillActionCurrent.MoveTime,
					(float)this.m_skillActionCurrent.MoveLength,
					(float)this.m_skillActionCurrent.MoveFactor,
					this.m_skillActionCurrent.MovePassUnit
				});
			}
			break;
		case "stopmove":
			this.m_avatar.StopAction("ThrustToPosition");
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
			// Reference check against the last ActionList entry: with three actions only the third
			// one's activation sets m_isActivate and runs OnActivate_Skill.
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
			// Needs both a minimum and a maximum token; with fewer the event is dropped.
			if (i_stringEvents.Length <= 2)
			{
				return;
			}
			int min = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
			// Integer Random.Range excludes its upper bound, hence the +1: tokens 0 and 2 call
			// Range(0, 3) and pick 0, 1 or 2.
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
			// Inverted flag: turning search on clears the exclusion.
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
		case "rotain_zeroLock":
			this.m_avatar.rotationLock = true;
			// Locks rotation and aims 10 units along world -z: an avatar at (3,0,5) gets (3,0,-5).
			this.m_avatar.lastTargetPosition = this.m_avatar.transform.position + -Vector3.forward * 10f;
			break;
		}
	}

	/// <summary>
	/// Single-token form, also called by the coroutine; target go-around, remote activation and
	/// camera shake are recognised only by the array form.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		this.skillDone = true;
		switch (i_stringEvent)
		{
		case "transition":
			this.m_isTransition = true;
			break;
		case "startmove":
			if (!this.m_skillActionCurrent.ImmediatelyStartMove)
			{
				this.m_avatar.StartAction("ThrustToPosition", null, new object[]
				{
					this.m_skillActionCurrent.MoveDirection,
					(float)this.m_skillActionCurrent.MoveTime,
					(float)this.m_skillActionCurrent.MoveLength,
					(float)this.m_skillActionCurrent.MoveFactor,
					this.m_skillActionCurrent.MovePassUnit
				});
			}
			break;
		case "stopmove":
			this.m_avatar.StopAction("ThrustToPosition");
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
