/*
 * Runs a combo attack aimed at one user: entry reads the skill index, the target's user number and
 * the caster, starts the action coroutine and calls master.Immoveable. Before each action the
 * target is resolved again, as the local player or a unit found by user number, and the avatar
 * faces it before animating at the current attack speed. Leaving stops every coroutine and action.
 */
using System.Collections;
using System.Collections.Generic;
using Swift.Infra;
using UnityEngine;

public class AvatarState_NetUnit_ComboAttack : AvatarState_NetUnit_Skill
{
	protected long targetUserNo;

	public override string ToString()
	{
		return "ComboAttack";
	}

	/// <summary>
	/// Always uses the avatar's current attack speed as the animation speed.
	/// </summary>
	protected override float GetAnimationSpeed()
	{
		return this.m_avatar.formula.currentStatus.attackSpeed;
	}

	/// <summary>
	/// Parameters are [skill index, target user number, caster]; the target is kept as a number and
	/// resolved again for each action.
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
			// Unboxing cast: the boxed value must be exactly a long, or it throws
			// InvalidCastException.
			this.targetUserNo = (long)i_listParams.GetValue(1);
			this.m_avatarCaster = (Avatar)i_listParams.GetValue(2);
			base.StopAllCoroutines();
			base.StartCoroutine(this.Coroutine_Action(this.m_recordSkillInfo.ActionList));
			this.master.Immoveable();
		}
	}

	/// <summary>
	/// Stops coroutines and avatar actions without calling base.OnExitState.
	/// </summary>
	public override void OnExitState()
	{
		base.StopAllCoroutines();
		this.m_avatar.StopActionAll();
	}

	protected override void OnActivate_Skill(List<Avatar> i_targetAvatarList)
	{
		base.OnActivate_Skill(i_targetAvatarList);
	}

	protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		for (int actionInfoIndex = 0; actionInfoIndex < i_skillActionList.Length; actionInfoIndex++)
		{
			Action_Info skillAction = i_skillActionList[actionInfoIndex];
			this.m_skillActionCurrent = skillAction;
			this.m_avatar.StopActionAll();
			Avatar_Net avatar_Net = null;
			// The local player is matched first; any other number goes to the entity logic's unit
			// lookup, and a null result falls through to the fallback below.
			if (this.targetUserNo == (long)(AvatarManager.instance.avatarPlayer as Avatar_Net).user_no)
			{
				avatar_Net = AvatarManager.instance.avatarPlayer as Avatar_Net;
			}
			else
			{
				Avatar_NetUnit unit = Manager.INSTANCE.Entity.Logic.GetUnit(this.targetUserNo);
				avatar_Net = unit;
			}
			if (avatar_Net != null)
			{
				this.m_avatar.LookAt(avatar_Net);
				this.m_avatar.skillTouchPosition = avatar_Net.transform.position;
			}
			else
			{
				// With no matching avatar, the action's own look-at mode is used.
				this.LookAt(this.m_skillActionCurrent.LookAt);
			}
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
				this.OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}
		this.OnComplete_Skill();
		yield break;
	}
}
