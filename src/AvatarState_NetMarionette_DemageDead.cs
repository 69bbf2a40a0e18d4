/*
 * Plays a skill's action list as a networked avatar's death sequence, then removes the avatar.
 * OnEnterState reads a skill index and the caster from its parameters, loads the skill record and
 * restarts Coroutine_Action, which plays each action's animation in order. When the list ends or
 * an animation is cancelled, OnComplete_Skill starts a three-second wait. After it, the avatar is
 * destroyed if isDestroyAvatarOnDead is set. Leaving the state destroys it at once under the same
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class AvatarState_NetMarionette_DemageDead : AvatarState_NetMarionette_Skill
{
	public AvatarState_NetMarionette_DemageDead()
	{
	}

	public override string ToString()
	{
		return "DemageDead";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		this.InitEnterState();
		ParamReader paramReader = new ParamReader(i_listParams);
		int value = paramReader.GetValue<int>(0, 0);
		this.m_recordSkillInfo = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", value);
		// An unknown skill index logs and marks the state complete without starting any coroutine.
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
		this.m_avatarCaster = (Avatar)i_listParams.GetValue(1);
		// Stopping coroutines first keeps a re-entry from running two action sequences or keeping
		// a leftover destroy timer.
		base.StopAllCoroutines();
		base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
	}

	public override void OnEnterState()
	{
		base.OnEnterState(new object[0]);
		this.m_isComplete = true;
	}

	protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		Action_Info skillAction = null;
		int skillActionIndex = 0;
		Action_Info[] skillActionList = i_skillActionList;
		while (skillActionIndex < skillActionList.Length)
		{
			skillAction = skillActionList[skillActionIndex];
			this.m_skillActionCurrent = skillAction;
			this.m_avatar.StopActionAll();
			this.LookAt(this.m_skillActionCurrent.LookAt);
			if (skillAction.AnimationName == null)
			{
				this.OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
			else
			{
				// No complete callback is passed; the cancel callback OnComplete_Skill starts the
				// destroy wait, and this loop also skips the base version's immediate thrust.
				AvatarAction avatarAction = this.m_avatar.StartAction("Animation", null, new AvatarAction.delegateOnCancel(this.OnComplete_Skill), new object[] { skillAction.AnimationName, this.GetAnimationSpeed(), (float)skillAction.ExitTime, 0f, true });
				if (avatarAction != null)
				{
					while (!avatarAction.isComplete)
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}
			skillActionIndex++;
		}
		this.OnComplete_Skill();
	}

	public override void OnExitState()
	{
		if (this.m_avatar.isDestroyAvatarOnDead)
		{
			AvatarManager.instance.DestroyAvatar(base.gameObject);
		}
	}

	public override void OnComplete_Skill()
	{
		base.StartCoroutine(this.Coroutine_WaitDestroy());
	}

	public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
	{
		base.StartCoroutine(this.Coroutine_WaitDestroy());
	}

	private IEnumerator Coroutine_WaitDestroy()
	{
		yield return new WaitForSeconds(3f);
		if (this.m_avatar.isDestroyAvatarOnDead)
		{
			AvatarManager.instance.DestroyAvatar(base.gameObject);
		}
	}
}
