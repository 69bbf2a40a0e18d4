/*
 * Runs a skill-table action list for a dying unit, then destroys its game object three seconds
 * after the list ends or an animation is cancelled, if the avatar's isDestroyAvatarOnDead flag is
 * set. Entry reads the skill index from parameter 0 and the caster from parameter 1. OnExitState
 * destroys the object at once under the same flag.
 */
using UnityEngine;
using System.Collections;

internal class AvatarState_NetUnit_DemageDead : AvatarState_NetUnit_Skill
{
	public AvatarState_NetUnit_DemageDead() {}
	public override string ToString() { return "DemageDead"; }

	//! Function of AvatarState
	public override void OnEnterState( params object[] i_listParams )
	{
		// InitEnterState is called instead of base.OnEnterState, so the skill base's Immoveable
		// call and its skillDone and localSkill resets do not happen here.
		InitEnterState();

		ParamReader reader = new ParamReader( i_listParams );

		int index = reader.GetValue<int>(0, 0);
		m_recordSkillInfo = GameKernel.GameDatabase.FindRecord("Table_Skill_Info", index) as Record_Skill_Info;
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());

			// With no record, the state completes straight away and no coroutine is started.
			m_isComplete = true;
		} else
		{
			m_avatarCaster = (Avatar)i_listParams.GetValue(1);

			// Stops whatever is still running on this component, such as an earlier action list or
			// a pending destroy wait, before the new list starts.
			StopAllCoroutines();
			StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));
		}
	}

	public override void OnEnterState() 
	{
		// Enters through the skill base with an empty parameter list, then forces completion
		// whatever the base started.
		base.OnEnterState(new object[] {});
		m_isComplete = true;
	}

	protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		Action_Info skillAction = null;
		for( int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; ++skillActionIndex )
		{
			skillAction = i_skillActionList[skillActionIndex];
			m_skillActionCurrent = skillAction;
			m_avatar.StopActionAll();

			LookAt(m_skillActionCurrent.LookAt);

			if( null != skillAction.AnimationName )
			{
				// There is no completion callback; a cancel goes to OnComplete_Skill, which starts
				// the delayed destroy.
				AvatarAction actionAnimation = m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null,
				                                                    new AvatarAction.delegateOnCancel(OnComplete_Skill),
				                                                    new object[] { skillAction.AnimationName, GetAnimationSpeed(), (float)skillAction.ExitTime, 0.0f, true });
				if( null != actionAnimation )
				{
					while( false == actionAnimation.isComplete )
						yield return new UnityEngine.WaitForEndOfFrame();
				}
			} else
			{
				// An action without an animation fires the activate event directly and waits one
				// frame.
				OnFigureEvent_Animation("activate");
				yield return new UnityEngine.WaitForEndOfFrame();
			}
		}

		// Reaching the end starts the destroy wait. Unlike the base, this does not set
		// m_isComplete.
		OnComplete_Skill();
	}

	public override void OnExitState()
	{
		if( true == m_avatar.isDestroyAvatarOnDead )
			AvatarManager.instance.DestroyAvatar( gameObject );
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
		// WaitForSeconds counts scaled game time.
		yield return new WaitForSeconds(3.0f);
		
		if( true == m_avatar.isDestroyAvatarOnDead )
			AvatarManager.instance.DestroyAvatar( gameObject );
	}
}
