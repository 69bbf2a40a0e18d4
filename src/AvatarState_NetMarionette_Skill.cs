/*
 * Runs a data-driven skill for a networked avatar. OnEnterState takes the skill index, the caster
 * and an optional local flag from its parameters. It loads the skill record, restarts
 * Coroutine_Action and reports CastSkillStart to master, and OnExitState reports DoneSkill. The
 * coroutine aims with LookAt and then plays each Action_Info's animation in order. Animation
 * events reaching OnFigureEvent_Animation start and stop movement, activate the action, fire
 * remote effects, shake the camera, and toggle targeting and rotation locks. Activation during the
 * last action sets m_isActivate and calls OnActivate_Skill; completion or cancellation sets
 * m_isComplete.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AvatarState_NetMarionette_Skill : AvatarState_NetMarionette
{
	protected Record_Skill_Info m_recordSkillInfo;

	/// <summary>
	/// Holds the action being played; LookAt and both event handlers read its move, target and
	/// remote data.
	/// </summary>
	protected Action_Info m_skillActionCurrent;

	protected Avatar m_avatarCaster;

	/// <summary>
	/// When set, GetAnimationSpeed uses the formula's attack speed instead of 1.
	/// </summary>
	protected bool useFormulaAttackSpeed;

	/// <summary>
	/// Chooses Local_Action_Activate over Action_Activate when the action activates; it is read
	/// from the optional third entry parameter.
	/// </summary>
	protected bool localSkill;

	/// <summary>
	/// Set by every event call, including calls with unknown or null event names.
	/// </summary>
	protected bool skillDone;

	/// <summary>
	/// These tables map event names to switch cases. They are built on first use and shared by all
	/// instances. Names must match exactly to be handled, and unknown names are ignored.
	/// </summary>
	private static Dictionary<string, int> s_eventIndexTable;

	private static Dictionary<string, int> s_singleEventIndexTable;

	public AvatarState_NetMarionette_Skill()
	{
	}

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

	/// <summary>
	/// Cleared on entry and assigned only by LookAt's two search cases.
	/// </summary>
	public Avatar AvatarTarget
	{
		get;
		protected set;
	}

	public override string ToString()
	{
		return "Skill";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState(i_listParams);
		this.AvatarTarget = null;
		ParamReader paramReader = new ParamReader(i_listParams);
		this.currentSkillIndex = paramReader.GetValue<int>(0, 0);
		this.m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", this.currentSkillIndex);
		// On an unknown index the state completes without a coroutine or CastSkillStart, yet
		// OnExitState still reports DoneSkill for that index.
		if (this.m_recordSkillInfo == null)
		{
			Debug.Log(string.Concat(new object[]
			{
				"AvatarState_Unit_Skill - Invalid skill index!! ",
				i_listParams.GetValue(0).ToString(),
				" ",
				this.ToString()
			}));
			this.m_isComplete = true;
			return;
		}
		this.skillDone = false;
		this.localSkill = false;
		if (i_listParams.Length > 2)
		{
			this.localSkill = (bool)i_listParams.GetValue(2);
		}
		this.m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		// Stopping old coroutines keeps a re-entry from running two action lists at once.
		base.StopAllCoroutines();
		base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
		// StartCoroutine runs the first action up to its first yield before this report is made.
		this.master.CastSkillStart(this.currentSkillIndex);
	}

	public override void OnExitState()
	{
		base.OnExitState();
		this.master.DoneSkill(this.currentSkillIndex);
	}

	protected void LookAt(Action_Info.eLookAt i_eLookAt)
	{
		// The default touch position is two units in front of the avatar; it is replaced by the
		// target's position when a target is found.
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
			this.m_avatar.transform.forward = -this.m_avatar.transform.forward;
			break;
		default:
			if (i_eLookAt != Action_Info.eLookAt.none)
			{
				Debug.LogWarning(string.Concat(new object[] { "Skill : ", this.m_recordSkillInfo.Index, " Invalid LookAt : ", i_eLookAt }));
			}
			break;
		}
		// AvatarTarget is not cleared here, so a target found by an earlier action is faced again
		// after the caster, flip or none cases.
		if (null != this.AvatarTarget)
		{
			this.m_avatar.LookAt(this.AvatarTarget);
			this.m_avatar.skillTouchPosition = this.AvatarTarget.transform.position;
		}
	}

	protected virtual float GetAnimationSpeed()
	{
		if (this.useFormulaAttackSpeed)
		{
			return this.m_avatar.formula.currentStatus.attackSpeed;
		}
		return 1f;
	}

	/// <summary>
	/// For each action it stops all running avatar actions, aims and, if the action asks for it,
	/// thrusts at once. It then either fires the activate event directly and waits one frame, or
	/// plays the animation and polls it every frame. If StartAction returns null, the next action
	/// starts without waiting; an empty list completes at once.
	/// </summary>
	protected virtual IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		int actionInfoIndex = 0;
		while (actionInfoIndex < i_skillActionList.Length)
		{
			Action_Info skillAction = i_skillActionList[actionInfoIndex];
			this.m_skillActionCurrent = skillAction;
			this.m_avatar.StopActionAll();
			this.LookAt(this.m_skillActionCurrent.LookAt);
			if (skillAction.ImmediatelyStartMove)
			{
				this.ImmediatelyStartMove();
			}
			if (skillAction.AnimationName == null)
			{
				this.OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
			else
			{
				AvatarAction avatarAction = this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteSkillAnimation), new AvatarAction.delegateOnCancel(this.OnCancelSkillAnimation), new object[] { skillAction.AnimationName, this.GetAnimationSpeed(), (float)skillAction.ExitTime, 0f, true });
				if (avatarAction != null)
				{
					while (!avatarAction.isComplete)
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}
			actionInfoIndex++;
		}
		this.OnComplete_Skill();
	}

	public virtual void OnComplete_Skill()
	{
		this.m_isComplete = true;
	}

	public virtual void OnCompleteSkillAnimation(AvatarAction action)
	{
	}

	public virtual void OnCancelSkillAnimation()
	{
		this.m_isComplete = true;
	}

	protected virtual void OnActivate_Skill(List<Avatar> i_targetAvatarList)
	{
		// Vibration fires only for the player's avatar casting one of its hero, tag or leader
		// skills.
		if (AvatarManager.instance.IsPlayer(this.m_avatar) && (this.m_avatar.IsHeroSkill((int)this.m_recordSkillInfo.Index) || this.m_avatar.IsTagSkill((int)this.m_recordSkillInfo.Index) || this.m_avatar.IsLeaderSkill((int)this.m_recordSkillInfo.Index)))
		{
			VibrateFacade.VibrateBattle(0.1f);
		}
		if (this.m_avatar.formula.currentStatus.isTypeSkillCast)
		{
			FormulaManager.Action_ActivateForTypeSkill(this.m_avatar, this.m_skillActionCurrent, i_targetAvatarList);
		}
	}

	public virtual void ImmediatelyStartMove()
	{
		// The five parameters are the current action's direction, time, length, factor and
		// pass-unit setting, the same values the startmove event sends.
		this.m_avatar.StartAction("ThrustToPosition", null, new object[]
		{
			this.m_skillActionCurrent.MoveDirection,
			(float)this.m_skillActionCurrent.MoveTime,
			(float)this.m_skillActionCurrent.MoveLength,
			(float)this.m_skillActionCurrent.MoveFactor,
			this.m_skillActionCurrent.MovePassUnit
		});
	}

	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		this.skillDone = true;
		int remoteIndex;
		int randomMin;
		int randomMax;
		int randomIndex;
		float shakeParam1;
		float shakeParam2;
		// The first string is the event name; remote, random and shake events read their arguments
		// from the strings that follow.
		string eventName = i_stringEvents[0];
		if (eventName != null)
		{
			if (AvatarState_NetMarionette_Skill.s_eventIndexTable == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(14);
				dictionary.Add("transition", 0);
				dictionary.Add("startmove", 1);
				dictionary.Add("stopmove", 2);
				dictionary.Add("targetgoaround", 3);
				dictionary.Add("targetgoaroundstop", 4);
				dictionary.Add("activate", 5);
				dictionary.Add("activate_remote", 6);
				dictionary.Add("activate_remote_random", 7);
				dictionary.Add("shakecamera", 8);
				dictionary.Add("targetsearch_on", 9);
				dictionary.Add("targetsearch_off", 10);
				dictionary.Add("rotation_lock", 11);
				dictionary.Add("rotation_unlock", 12);
				dictionary.Add("rotain_zeroLock", 13);
				AvatarState_NetMarionette_Skill.s_eventIndexTable = dictionary;
			}
			int eventIndex;
			if (AvatarState_NetMarionette_Skill.s_eventIndexTable.TryGetValue(eventName, out eventIndex))
			{
				switch (eventIndex)
				{
				case 0:
					this.m_isTransition = true;
					break;
				case 1:
					// Returns early when the action already thrust at its start, so the move is
					// not started twice.
					if (this.m_skillActionCurrent.ImmediatelyStartMove)
					{
						return;
					}
					this.m_avatar.StartAction("ThrustToPosition", null, new object[]
					{
						this.m_skillActionCurrent.MoveDirection,
						(float)this.m_skillActionCurrent.MoveTime,
						(float)this.m_skillActionCurrent.MoveLength,
						(float)this.m_skillActionCurrent.MoveFactor,
						this.m_skillActionCurrent.MovePassUnit
					});
					break;
				case 2:
					this.m_avatar.StopAction("ThrustToPosition");
					break;
				case 3:
					this.m_avatar.StartAction("TargetGoAround", null, new object[] { (float)this.m_skillActionCurrent.MoveLength, (float)this.m_skillActionCurrent.MoveTime });
					break;
				case 4:
					this.m_avatar.StopAction("TargetGoAround");
					break;
				case 5:
					if (this.m_skillActionCurrent != null)
					{
						this.LookAt(this.m_skillActionCurrent.ActivateLookAt);
						List<Avatar> targetAvatarList = null;
						if (this.localSkill)
						{
							targetAvatarList = FormulaManager.Local_Action_Activate(this.m_avatar, this.m_skillActionCurrent);
						}
						else
						{
							targetAvatarList = FormulaManager.Action_Activate(this.m_avatar, this.m_skillActionCurrent);
						}
						// Only activation during the last action, compared by reference, sets
						// m_isActivate and calls OnActivate_Skill. With three actions, activating
						// in the first two only runs the activation call and returns targets that
						// go unused.
						if (this.m_skillActionCurrent == this.m_recordSkillInfo.ActionList[this.m_recordSkillInfo.ActionList.Length - 1])
						{
							this.m_isActivate = true;
							this.OnActivate_Skill(targetAvatarList);
						}
					}
					break;
				case 6:
					remoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
					// An index past the end of RemoteList is ignored.
					if (this.m_skillActionCurrent.RemoteList != null && this.m_skillActionCurrent.RemoteList.Length > remoteIndex)
					{
						FormulaManager.Remote_Activate(this.m_avatar, this.m_skillActionCurrent, this.m_skillActionCurrent.RemoteList[remoteIndex]);
					}
					break;
				case 7:
					// Needs the event name plus a minimum and a maximum string.
					if (i_stringEvents.Length <= 2)
					{
						return;
					}
					randomMin = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
					// One is added because integer Random.Range excludes its upper bound:
					// arguments 0 and 2 give Range(0, 3), which picks 0, 1 or 2.
					randomMax = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
					randomIndex = UnityEngine.Random.Range(randomMin, randomMax);
					if (this.m_skillActionCurrent.RemoteList != null && this.m_skillActionCurrent.RemoteList.Length > randomIndex)
					{
						FormulaManager.Remote_Activate(this.m_avatar, this.m_skillActionCurrent, this.m_skillActionCurrent.RemoteList[randomIndex]);
					}
					break;
				case 8:
					// Both shake values are parsed as floats and passed to the level's main camera
					// controller.
					shakeParam1 = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
					shakeParam2 = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
					SceneState_Level.instance.mainCameraController.Shake(shakeParam1, shakeParam2);
					break;
				case 9:
					this.m_avatar.excludingTargetBySearch = false;
					break;
				case 10:
					this.m_avatar.excludingTargetBySearch = true;
					break;
				case 11:
					this.m_avatar.rotationLock = true;
					break;
				case 12:
					this.m_avatar.rotationLock = false;
					break;
				case 13:
					this.m_avatar.rotationLock = true;
					// Locks rotation and sets the last target position ten units along world
					// negative Z from the avatar.
					this.m_avatar.lastTargetPosition = this.m_avatar.transform.position + -Vector3.forward * 10f;
					break;
				}
			}
		}
	}

	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		this.skillDone = true;
		string eventName = i_stringEvent;
		if (eventName != null)
		{
			if (AvatarState_NetMarionette_Skill.s_singleEventIndexTable == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(9);
				dictionary.Add("transition", 0);
				dictionary.Add("startmove", 1);
				dictionary.Add("stopmove", 2);
				dictionary.Add("activate", 3);
				dictionary.Add("targetsearch_on", 4);
				dictionary.Add("targetsearch_off", 5);
				dictionary.Add("rotation_lock", 6);
				dictionary.Add("rotation_unlock", 7);
				dictionary.Add("rotaoin_zeroLock", 8);
				AvatarState_NetMarionette_Skill.s_singleEventIndexTable = dictionary;
			}
			int eventIndex;
			if (AvatarState_NetMarionette_Skill.s_singleEventIndexTable.TryGetValue(eventName, out eventIndex))
			{
				switch (eventIndex)
				{
				case 0:
					this.m_isTransition = true;
					break;
				case 1:
					if (this.m_skillActionCurrent.ImmediatelyStartMove)
					{
						return;
					}
					this.m_avatar.StartAction("ThrustToPosition", null, new object[]
					{
						this.m_skillActionCurrent.MoveDirection,
						(float)this.m_skillActionCurrent.MoveTime,
						(float)this.m_skillActionCurrent.MoveLength,
						(float)this.m_skillActionCurrent.MoveFactor,
						this.m_skillActionCurrent.MovePassUnit
					});
					break;
				case 2:
					this.m_avatar.StopAction("ThrustToPosition");
					break;
				case 3:
					if (this.m_skillActionCurrent != null)
					{
						this.LookAt(this.m_skillActionCurrent.ActivateLookAt);
						List<Avatar> targetAvatarList = null;
						if (this.localSkill)
						{
							targetAvatarList = FormulaManager.Local_Action_Activate(this.m_avatar, this.m_skillActionCurrent);
						}
						else
						{
							targetAvatarList = FormulaManager.Action_Activate(this.m_avatar, this.m_skillActionCurrent);
						}
						if (this.m_skillActionCurrent == this.m_recordSkillInfo.ActionList[this.m_recordSkillInfo.ActionList.Length - 1])
						{
							this.m_isActivate = true;
							this.OnActivate_Skill(targetAvatarList);
						}
					}
					break;
				case 4:
					this.m_avatar.excludingTargetBySearch = false;
					break;
				case 5:
					this.m_avatar.excludingTargetBySearch = true;
					break;
				case 6:
					this.m_avatar.rotationLock = true;
					break;
				case 7:
					this.m_avatar.rotationLock = false;
					break;
				case 8:
					this.m_avatar.rotationLock = true;
					this.m_avatar.lastTargetPosition = this.m_avatar.transform.position + -Vector3.forward * 10f;
					break;
				}
			}
		}
	}
}
