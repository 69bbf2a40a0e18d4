/*
 * Plays a damage reaction that ends with the unit's removal. Entering runs the skill record's
 * actions one after another through its own Coroutine_Action, waiting on each animation. When the
 * sequence finishes or an animation is cancelled, Coroutine_WaitDestroy removes the avatar three
 * seconds later if isDestroyAvatarOnDead is set. Leaving the state removes it at once under the
 * same flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

internal class AvatarState_NetUnit_DamageDead : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_DamageDead()
	{
	}
	
	public override string ToString()
	{
		return "DemageDead";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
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
	
	public override void OnEnterState ()
	{
		// Calls the base class's parameter version with an empty array, not this class's override,
		// and then marks the state complete straight away.
		base.OnEnterState (new object[0]);
		
		m_isComplete = true;
	}
	
	protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		Action_Info skillAction = null;
		
		for(int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; skillActionIndex++)
		{
			skillAction = i_skillActionList[skillActionIndex];
			
			m_skillActionCurrent = skillAction;
			m_avatar.StopActionAll();
			LookAt(m_skillActionCurrent.LookAt);

			// An action with an animation is polled at each end of frame until that animation
			// completes, and a cancel starts the delayed destroy. An action without one fires
			// "activate" through the event handler directly and waits a single frame.
			if(skillAction.AnimationName != null)
			{
				AvatarAction actionAnimation = m_avatar.StartAction("Animation", null, new AvatarAction.delegateOnCancel(OnComplete_Skill), skillAction.AnimationName, 
					GetAnimationSpeed(), (float)skillAction.ExitTime, 0f, true);
				if(actionAnimation != null)
				{
					while(actionAnimation.isComplete == false)
					{
						yield return new WaitForEndOfFrame();
					}
				}
			}
			else 
			{
				OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}
		
		// Runs after the whole list, so an empty ActionList goes straight to the delayed destroy.
		OnComplete_Skill();
	}
	
	public override void OnExitState()
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}

	public override void OnComplete_Skill()
	{
		StartCoroutine(Coroutine_WaitDestroy());
	}
	public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
	{
		StartCoroutine(Coroutine_WaitDestroy());
	}
	
	IEnumerator Coroutine_WaitDestroy()
	{
		// The three-second delay gives the death pose time on screen; the removal check is made
		// only after the wait.
		yield return new WaitForSeconds(3f);
		
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(gameObject);
		}
	}
}
