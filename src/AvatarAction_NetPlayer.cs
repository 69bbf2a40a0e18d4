/*
 * Defines the avatar states a networked player avatar uses: hit reactions (damagehigh, damagelow,
 * knockback, nocancel, DemageDead), death, forced knockback, idle and moving along a path. The
 * skill-based states look up a Record_Skill_Info by the index in the first entry parameter, keep
 * the caster from the second, and run the record's ActionList in a coroutine. Animation events
 * then reach OnFigureEvent_Animation, which reads m_skillActionCurrent and m_recordSkillInfo, so
 * OnEnterState must have found a record first. The states signal progress through the shared
 * m_isComplete and m_isTransition flags, and several end by asking AvatarManager to destroy the
 * avatar's GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#region CONDITION_INFO
/// <summary>
/// Hit reaction that replays a skill record's action list. The stored caster avatar is handed to
/// every NetThrustToPosition action this state starts.
/// </summary>
public class AvatarState_NetPlayer_DamageHigh : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_DamageHigh()
	{
	}

	public override string ToString()
	{
		return "damagehigh";
	}

	/// <summary>
	/// Parameter 0 is the skill index and parameter 1 the caster, cast directly to Avatar. If no
	/// record matches the index, the state is marked complete and no coroutine starts.
	/// </summary>
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();

		ParamReader reader          = new ParamReader(i_listParams);
        int nIndex                  = reader.GetValue<int>(0,0);
		
        m_recordSkillInfo	        = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", nIndex);

		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}

		m_avatarCaster		= (Avatar)i_listParams.GetValue(1);
		
		// Stops any action list still running from an earlier entry, so two lists never drive the
		// avatar at once.
		StopAllCoroutines();		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));		
	}

	public override void OnExitState()
	{
		// Ends the action coroutine and every running avatar action, so thrusts or animations from
		// this reaction do not carry into the next state.
		StopAllCoroutines();
		m_avatar.StopActionAll();
	}

	/// <summary>
	/// Starts the thrust at once with the current action's direction, time, length, factor and
	/// pass-unit values.
	/// </summary>
	public override void ImmediatelyStartMove()
	{
		AvatarAction action = m_avatar.StartAction("NetThrustToPosition", null
														, m_skillActionCurrent.MoveDirection
														, m_avatarCaster
														, (float)m_skillActionCurrent.MoveTime
														, (float)m_skillActionCurrent.MoveLength
														, (float)m_skillActionCurrent.MoveFactor
														, m_skillActionCurrent.MovePassUnit);
		// The knockback is reported to master only while the thrust is still running, and it
		// carries the thrust's predicted end position.
		if( action.isComplete == false )
        {
            long ts = master.user_no;
            master.UnitKnockback(ts, m_skillActionCurrent, ((action as AvatarAction_NetThrustToPosition).predictedPosition));
        }
    }

	/// <summary>
	/// Element 0 is the event name, and later elements are arguments for some events. Any name not
	/// listed here is ignored.
	/// </summary>
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		string strEvent = i_stringEvents[0];

		switch(strEvent)
		{
		case "transition":		
			{
				m_isTransition = true;
			}
			break;
		
		case "startmove":
			{
				// Actions flagged ImmediatelyStartMove do not start their thrust from this event.
				// ImmediatelyStartMove starts the same thrust with the same arguments.
				if(m_skillActionCurrent.ImmediatelyStartMove == true)
					return;

				AvatarAction action = m_avatar.StartAction("NetThrustToPosition", null
													, m_skillActionCurrent.MoveDirection
													, m_avatarCaster
													, (float)m_skillActionCurrent.MoveTime
													, (float)m_skillActionCurrent.MoveLength
													, (float)m_skillActionCurrent.MoveFactor
													, m_skillActionCurrent.MovePassUnit);
				if( action.isComplete == false )
                {
                    long ts = master.user_no;
                    master.UnitKnockback(ts, m_skillActionCurrent, ((action as AvatarAction_NetThrustToPosition).predictedPosition));
                }
            }
			break;

		case "stopmove":
			{
				m_avatar.StopAction("NetThrustToPosition");
			}
			break;

		case "targetgoaround":
			{
				m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
			}
			break;

		case "targetgoaroundstop":
			{
				m_avatar.StopAction("TargetGoAround");
			}
			break;

		case "activate":
			{
				// Targets come from Local_Action_Activate when localSkill is set, otherwise from
				// Action_Activate. Every action's activate event applies its own hit.
				if(m_skillActionCurrent != null)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);

					List<Avatar> listTargets	= null;

					if( localSkill )
					{
						listTargets	= FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						listTargets	= FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}

					// Reference comparison against the last entry of ActionList, so skill
					// activation fires once per skill. With three actions, only the third action's
					// activate sets m_isActivate and calls OnActivate_Skill.
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
					{
						m_isActivate		= true;
						OnActivate_Skill(listTargets);
					}
				}
			}
			break;

		case "activate_remote":
			{
				// The remote index comes from element 1. An index at or beyond RemoteList.Length,
				// or a null RemoteList, makes the event do nothing.
				int nRemoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > nRemoteIndex)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[nRemoteIndex]);
				}
			}
			break;

		case "activate_remote_random":
			{
				// The event needs a minimum and a maximum, so at least three elements.
				if(i_stringEvents.Length <= 2)
					return;

				int nMinRandom    = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				// The maximum is raised by one because the int overload of
				// UnityEngine.Random.Range excludes its upper bound. For "activate_remote_random",
				// "0", "2" this rolls 0, 1 or 2; with a RemoteList of length 2, a roll of 2 fires
				// nothing.
				int nMaxRandom    = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
				int nRemoteIndex  = UnityEngine.Random.Range(nMinRandom, nMaxRandom);
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > nRemoteIndex)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[nRemoteIndex]);
				}
			}
			break;

		case "shakecamera":
			{
				// Swing comes from element 1 and length from element 2, and both go to the main
				// camera controller's Shake.
				float fSwing    = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float fLength   = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
                
                SceneState_Level.instance.mainCameraController.Shake(fSwing, fLength);
			}
			break;

		case "targetsearch_on":
			{
				// The names read inversely to the flag: targetsearch_on clears
				// excludingTargetBySearch, and targetsearch_off sets it.
				m_avatar.excludingTargetBySearch	= false;
			}
			break;

		case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch	= true;
			}
			break;

		case "rotation_lock":
			{
				m_avatar.rotationLock       = true;
			}
			break;

		case "rotation_unlock":
			{
				m_avatar.rotationLock       = false;
			}
			break;

		case "rotaoin_zeroLock":
			{
				// Locks rotation and places lastTargetPosition 10 units along world -Z from the
				// avatar's current position.
				m_avatar.rotationLock       = true;
				m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
			}
			break;
		}
	}

	/// <summary>
	/// Handles events that carry no arguments. The remote, random-remote, shakecamera and
	/// targetgoaround events are not handled here and are ignored.
	/// </summary>
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		string strEvent = i_stringEvent;

		switch(strEvent)
		{
		case "transition":		
			{
				m_isTransition = true;
			}
			break;
		
		case "startmove":
			{
				if(m_skillActionCurrent.ImmediatelyStartMove == true)
					return;

				AvatarAction action = m_avatar.StartAction("NetThrustToPosition", null
													, m_skillActionCurrent.MoveDirection
													, m_avatarCaster
													, (float)m_skillActionCurrent.MoveTime
													, (float)m_skillActionCurrent.MoveLength
													, (float)m_skillActionCurrent.MoveFactor
													, m_skillActionCurrent.MovePassUnit);
				if( action.isComplete == false )
                {
                    long ts = master.user_no;
                    master.UnitKnockback(ts, m_skillActionCurrent, ((action as AvatarAction_NetThrustToPosition).predictedPosition));
                }
            }
			break;

		case "stopmove":
			{
				m_avatar.StopAction("NetThrustToPosition");
			}
			break;

		case "activate":
			{
				if(m_skillActionCurrent != null)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);

					List<Avatar> listTargets	= null;

					if( localSkill )
					{
						listTargets	= FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						listTargets	= FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}

					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
					{
						m_isActivate		= true;
						OnActivate_Skill(listTargets);
					}
				}
			}
			break;

		case "targetsearch_on":
			{
				m_avatar.excludingTargetBySearch	= false;
			}
			break;

		case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch	= true;
			}
			break;

		case "rotation_lock":
			{
				m_avatar.rotationLock       = true;
			}
			break;

		case "rotation_unlock":
			{
				m_avatar.rotationLock       = false;
			}
			break;

		case "rotaoin_zeroLock":
			{
				m_avatar.rotationLock       = true;
				m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
			}
			break;
		}
	}
}

/// <summary>
/// Same skill-record entry and activation logic as damagehigh. However, startmove and stopmove are
/// accepted and do nothing, so this reaction never starts a NetThrustToPosition movement.
/// </summary>
public class AvatarState_NetPlayer_DamageLow : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_DamageLow()
	{
	}
	
	public override string ToString()
	{
		return "damagelow";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();
		
		ParamReader reader				= new ParamReader(i_listParams);
		int nIndex						= reader.GetValue<int>(0,0);
		
		m_recordSkillInfo				= (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", nIndex);
		
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster		            = (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));		
	}
	
	public override void OnExitState()
	{
		StopAllCoroutines();
		m_avatar.StopActionAll();
	}
	
	public override void OnFigureEvent_Animation(string[] i_stringEvents)
	{
		string strEvent = i_stringEvents[0];
		
		switch(strEvent)
		{
		case "transition":		
			{
				m_isTransition = true;
			}
			break;
			
		// Listed explicitly so these events are consumed without starting or stopping a thrust.
		case "startmove":
            break;
			
		case "stopmove":
            break;
			
		case "targetgoaround":
			{
				m_avatar.StartAction("TargetGoAround", null, (float)m_skillActionCurrent.MoveLength, (float)m_skillActionCurrent.MoveTime);
			}
			break;
			
		case "targetgoaroundstop":
			{
				m_avatar.StopAction("TargetGoAround");
			}
			break;
			
		case "activate":
			{
				if(m_skillActionCurrent != null)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> listTargets	= null;
					
					if( localSkill )
					{
						listTargets	= FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						listTargets	= FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}
					
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
					{
						m_isActivate		= true;
						OnActivate_Skill(listTargets);
					}
				}
			}
			break;
			
		case "activate_remote":
			{
				int nRemoteIndex = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > nRemoteIndex)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[nRemoteIndex]);
				}
			}
			break;
			
		case "activate_remote_random":
			{
				if(i_stringEvents.Length <= 2)
					return;
				
				int nMinRandom    = (int)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(int));
				int nMaxRandom    = (int)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(int)) + 1;
				int nRemoteIndex  = UnityEngine.Random.Range(nMinRandom, nMaxRandom);
				if(m_skillActionCurrent.RemoteList != null && m_skillActionCurrent.RemoteList.Length > nRemoteIndex)
				{
					FormulaManager.Remote_Activate(m_avatar, m_skillActionCurrent, m_skillActionCurrent.RemoteList[nRemoteIndex]);
				}
			}
			break;
			
		case "shakecamera":
			{
				float fSwing    = (float)GameKernel.TextConverter.Convert(i_stringEvents[1], typeof(float));
				float fLength   = (float)GameKernel.TextConverter.Convert(i_stringEvents[2], typeof(float));
				
				SceneState_Level.instance.mainCameraController.Shake(fSwing, fLength);
			}
			break;
			
		case "targetsearch_on":
			{
				m_avatar.excludingTargetBySearch	= false;
			}
			break;
			
		case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch	= true;
			}
			break;
			
		case "rotation_lock":
			{
				m_avatar.rotationLock       = true;
			}
			break;
			
		case "rotation_unlock":
			{
				m_avatar.rotationLock       = false;
			}
			break;
			
		case "rotaoin_zeroLock":
			{
				m_avatar.rotationLock       = true;
				m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
			}
			break;
		}
	}
	
	public override void OnFigureEvent_Animation(string i_stringEvent)
	{
		string strEvent = i_stringEvent;
		
		switch(strEvent)
		{
		case "transition":		
			{
				m_isTransition = true;
			}
			break;
			
		case "startmove":
			break;
			
		case "stopmove":
			break;
			
		case "activate":
			{
				if(m_skillActionCurrent != null)
				{
					LookAt(m_skillActionCurrent.ActivateLookAt);
					
					List<Avatar> listTargets	= null;
					
					if( localSkill )
					{
						listTargets	= FormulaManager.Local_Action_Activate(m_avatar, m_skillActionCurrent);
					}
					else
					{
						listTargets	= FormulaManager.Action_Activate(m_avatar, m_skillActionCurrent);
					}
					
					if(m_skillActionCurrent == m_recordSkillInfo.ActionList[m_recordSkillInfo.ActionList.Length - 1])
					{
						m_isActivate		= true;
						OnActivate_Skill(listTargets);
					}
				}
			}
			break;
			
		case "targetsearch_on":
			{
				m_avatar.excludingTargetBySearch	= false;
			}
			break;
			
		case "targetsearch_off":
			{
				m_avatar.excludingTargetBySearch	= true;
			}
			break;
			
		case "rotation_lock":
			{
				m_avatar.rotationLock       = true;
			}
			break;
			
		case "rotation_unlock":
			{
				m_avatar.rotationLock       = false;
			}
			break;
			
		case "rotaoin_zeroLock":
			{
				m_avatar.rotationLock       = true;
				m_avatar.lastTargetPosition = m_avatar.transform.position + (-Vector3.forward * 10);
			}
			break;
		}
	}
}
#endregion

#region BASE_INFO
/// <summary>
/// Plays DIE001 on entry, and the entry parameters are ignored. Completion, cancellation and
/// leaving the state each destroy the avatar's GameObject through AvatarManager when
/// isDestroyAvatarOnDead is set.
/// </summary>
internal class AvatarState_NetPlayer_Dead : AvatarState_NetPlayer
{
	public AvatarState_NetPlayer_Dead()
	{
	}

	// Object
	public override string ToString()
	{
		return "Dead";
	}

	// State Event
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();

		m_avatar.StartAction("Animation", 
								OnCompleteAction, 
								OnCancel,
								"DIE001",
								1.0f,
								3.0f,
								0.0f,
                                false);
	}
	
	public override void OnEnterState()
	{
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", 
		                     OnCompleteAction, 
		                     OnCancel,
		                     "DIE001",
		                     1.0f,
		                     3.0f,
		                     0.0f,
                             false);
	}

	public override void OnExitState()
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(this.gameObject);
		}
	}

	protected void OnCompleteAction(AvatarAction i_avatarAction)
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(this.gameObject);
		}
	}

	protected void OnCancel()
	{
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(this.gameObject);
		}
	}
}
#endregion

#region CONDITION_INFO
/// <summary>
/// Death reached through a skill record. It runs the record's actions with its own coroutine and,
/// after the last one, waits three seconds before the optional destroy.
/// </summary>
internal class AvatarState_NetPlayer_DemageDead : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_DemageDead()
	{
	}
	
	public override string ToString()
	{
		return "DemageDead";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();		
		
		ParamReader reader				= new ParamReader(i_listParams);
        int nIndex						= reader.GetValue<int>(0,0);
		
        m_recordSkillInfo				= (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", nIndex);
		
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster		            = (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));		
	}
	
	/// <summary>
	/// The parameterless entry passes an empty array to the base class's parameter overload, then
	/// marks the state complete without running any action list.
	/// </summary>
	public override void OnEnterState()
	{
		base.OnEnterState( new object[0] );
		
		m_isComplete = true;
	}
	
	/// <summary>
	/// Runs the actions in order, first clearing the previous action's avatar actions and facing
	/// the action's LookAt target. An action with an animation waits, polling once per frame end,
	/// until that animation completes. If StartAction returns null for it, the list moves on to the
	/// next action. An action without an animation fires "activate" directly and waits one frame.
	/// </summary>
	protected override IEnumerator Coroutine_Action(Action_Info[] i_skillActionList)
	{
		Action_Info skillAction							= null;
		
		for(int skillActionIndex = 0; skillActionIndex < i_skillActionList.Length; ++skillActionIndex)
		{
			skillAction									= i_skillActionList[skillActionIndex];
			m_skillActionCurrent						= skillAction;
			
			m_avatar.StopActionAll();
			LookAt(m_skillActionCurrent.LookAt);
			
			if( null != skillAction.AnimationName )
			{
				AvatarAction actionAnimation			= m_avatar.StartAction("Animation", null, OnComplete_Skill,
					                                                               skillAction.AnimationName,
					                                                               GetAnimationSpeed(),
					                                                               (float)skillAction.ExitTime,
					                                                               0.0f,
				                                                                   true);
				
				if( null == actionAnimation )
					continue;
				
				while(actionAnimation.isComplete == false)
				{
					yield return new WaitForEndOfFrame();
				}
			}
			else
			{
				OnFigureEvent_Animation("activate");
				yield return new WaitForEndOfFrame();
			}
		}
		
		// Reached only after every action has run, and it starts the delayed destroy.
		OnComplete_Skill();
	}
	
	public override void OnExitState()
	{
		// Leaving the state destroys the avatar immediately when the flag is set, without the
		// three-second wait.
		if(m_avatar.isDestroyAvatarOnDead == true)
		{
			AvatarManager.instance.DestroyAvatar(this.gameObject);
		}
	}

    /// <summary>
    /// Both overloads only start the delayed destroy, so the avatar stays in place for three more
    /// seconds.
    /// </summary>
    public override void OnComplete_Skill()
    {
        StartCoroutine(Coroutine_WaitDestroy());
    }
    public virtual void OnComplete_Skill(AvatarAction i_avatarAction)
	{
        StartCoroutine(Coroutine_WaitDestroy());
	}

    /// <summary>
    /// WaitForSeconds counts scaled game time. The flag is read after the wait, so a change during
    /// those three seconds still counts.
    /// </summary>
    IEnumerator Coroutine_WaitDestroy()
    {
        yield return new WaitForSeconds(3f);
        if (m_avatar.isDestroyAvatarOnDead == true)
        {
            AvatarManager.instance.DestroyAvatar(this.gameObject);
        }
    }
}
#endregion

/// <summary>
/// Knockback driven entirely by the caller's parameters. It plays DAMAGE001 over the movement and
/// returns the avatar to Idle once the thrust is over.
/// </summary>
public class AvatarState_NetPlayer_ForceKnockback : AvatarState_NetPlayer
{
	public AvatarState_NetPlayer_ForceKnockback()
	{
	}
	
	// Object
	public override string ToString()
	{
		return "forcenetknockback";
	}
	
	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
	}
	
	// State Event
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		
        // The entry parameters are forwarded unchanged to the thrust action, so their layout must
        // match what NetThrustToPosition expects.
        m_avatar.StartAction("NetThrustToPosition", null, i_listParams);
		m_avatar.StartAction("Animation", null,
		                     "DAMAGE001",
		                     1.0f,
		                     0.0f,
		                     0.3f,
                             false);
	}
	
	/// <summary>
	/// Polled every frame until complete. It unforces when the thrust reports complete, and also
	/// when the thrust is not playing at all, for example if it failed to start.
	/// </summary>
	private void Update()
	{
		if(true == m_isComplete)
			return;
		
		bool isComplete = false;
		
		if(true == m_avatar.IsPlayingAction("NetThrustToPosition", out isComplete))
		{
			if(true == isComplete)
			{
				Unforce();
			}
		}
		else
		{
			Unforce();
		}
	}
	
	/// <summary>
	/// m_isComplete also makes Update return early, so the switch to Idle is requested once per
	/// entry.
	/// </summary>
	protected void Unforce()
	{
		m_isComplete	= true;
		m_isTransition	= true;
		m_avatar.SetState("Idle");
	}
}

#region BASE_INFO
/// <summary>
/// Chooses battleAnimName when Level.instance exists and idleAnimName otherwise. Both names are
/// public fields, so they can be changed per instance.
/// </summary>
internal class AvatarState_NetPlayer_Idle : AvatarState_NetPlayer
{
    public string idleAnimName      = "IDLE001";
    public string battleAnimName    = "IDLE002";
    public float  battleAnimTime    = 3.0f;

	public AvatarState_NetPlayer_Idle()
	{
	}

	// Object
	public override string ToString()
	{
		return "Idle";
	}
	
	// State Event
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();

        if(null != Level.instance)
        {
            m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
        else
        {
            m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
	}
	
	public override void OnEnterState()
	{
        base.OnEnterState();

        if(null != Level.instance)
        {
            m_avatar.StartAction("Animation", null, battleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
        else
        {
            m_avatar.StartAction("Animation", null, idleAnimName, 1.0f, 0.0f, 0.2f, false);
        }
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

    private void OnCompleteBattleAnim(AvatarAction i_avatarAction)
    {
        // Cross-fades the figure's animation to idleAnimName over 0.5 seconds and stops all other
        // clips.
        m_avatar.figure.animation.CrossFade(idleAnimName, 0.5f, PlayMode.StopAll);
    }
}
#endregion

#region CONDITION_INFO
/// <summary>
/// Same skill-record entry as the other hit reactions, with action playback and event handling left
/// to the base skill state.
/// </summary>
public class AvatarState_NetPlayer_Knockback : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_Knockback()
	{
	}
	
	public override string ToString()
	{
		return "knockback";
	}
	
	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();
		
		ParamReader reader          = new ParamReader(i_listParams);
        int nIndex                  = reader.GetValue<int>(0,0);
        
        m_recordSkillInfo           = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", nIndex);
		
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster		= (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));		
	}
}
#endregion

/// <summary>
/// Walks the avatar along an A* path to m_avatar.destination. It checks the destination every
/// updatePathTime seconds and replans when it has moved by updatePathLength or more.
/// </summary>
internal class AvatarState_NetPlayer_MoveToPosition : AvatarState_NetPlayer
{
	public float updatePathTime         = 0.5f;
	public float updatePathLength       = 0.5f;
	public float rotateSpeed            = 20.0f;
	
	private Vector3 m_vDestination      = Vector3.zero;
	
	/// <summary>
	/// Holds the waypoints still to walk, with the first one on top.
	/// </summary>
	protected Stack<Vector3> resultPath	= new Stack<Vector3>(32);

	public AvatarState_NetPlayer_MoveToPosition()
	{
	}
	
	// Object
	public override string ToString()
	{
		return "MoveToPosition";
	}

	// State Event
	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();

		// Without a seeker no path can be requested, so the state ends at once.
		if(null == m_avatar.seeker)
		{
			m_isComplete = true;
			return;
		}

		// m_isTransition is set at entry rather than when the walk ends.
		m_isTransition = true;
        StartCoroutine(Coroutine_UpdatePath());
	}
	
	public override void OnEnterState()
	{
		base.OnEnterState();
		
		if(null == m_avatar.seeker)
		{
			m_isComplete = true;
			return;
		}
		
		m_isTransition = true;
		StartCoroutine(Coroutine_UpdatePath());
	}
	
	public override void OnExitState()
	{
        // Stops both the replanning loop and the path-following coroutine started from it.
        StopAllCoroutines();

		base.OnExitState();
	}

    /// <summary>
    /// Example with the default 0.5 values: a destination that drifts 0.4 units between checks
    /// keeps the current path, while one that drifts 0.6 restarts the walk from the avatar's
    /// current position.
    /// </summary>
    IEnumerator Coroutine_UpdatePath()
    {
		m_vDestination = m_avatar.destination;
		
		StartCoroutine("Coroutine_PathfindMove");
		
        while(true)
        {
			yield return new WaitForSeconds(updatePathTime);
			
			Vector3 vDestination = m_avatar.destination;
			
			if(Vector3.Distance(m_vDestination, vDestination) >= updatePathLength)
			{
				m_vDestination = vDestination;
				
				StopCoroutine("Coroutine_PathfindMove");
				// The walk is started by name so that StopCoroutine with the same name can cancel
				// the previous one first.
				StartCoroutine("Coroutine_PathfindMove");
			}
        }
    }

    IEnumerator Coroutine_PathfindMove()
    {
		// The figure's grid blocker is off only while the path is requested. AstarPath.WaitForPath
		// blocks until that path is computed, and the blocker is switched back on straight after.
		if(null != m_avatar.figure)
		{
			m_avatar.figure.EnableGridBlocker(false);
		}
		Pathfinding.Path p = m_avatar.seeker.StartPath(transform.position, m_vDestination);
		AstarPath.WaitForPath(p);
		if(null != m_avatar.figure)
		{
			m_avatar.figure.EnableGridBlocker(true);
		}
		
		// A failed search plays IDLE002 and ends the state in place.
		if(p.error)
		{
			m_avatar.StartAction("Animation", null, "IDLE002", 1.0f, 0.0f, 0.0f, false);

			m_isComplete = true;
			yield break;
		}
		
		ModifyPath_Simple(p.vectorPath);
		
		// Playback speed is the current moveSpeed divided by the hero's base MoveSpeed. A current
		// speed of 6 against a base of 4 plays MOVE001 at 1.5 times speed.
		m_avatar.StartAction("Animation", null, "MOVE001", m_avatar.formula.currentStatus.moveSpeed / (float)m_avatar.formula.currentStatus.playHeroInfo.recordHeroInfo.HeroFormulaInfo.MoveSpeed, 0.0f, 0.1f, false);

		master.MoveReservation(m_vDestination);

		Vector3 vPath = Vector3.zero;
		// Enumerating a Stack yields items from top to bottom without popping them, so the
		// waypoints are walked start first.
		foreach(Vector3 vResultPath in resultPath)
		{
			vPath				   = vResultPath;

			// The facing target ignores height and is computed once per waypoint.
			Vector3 vDestDir	   = vPath - gameObject.transform.position;
			vDestDir.y             = 0.0f;
			vDestDir.Normalize();

			// MoveTowards lands exactly on the waypoint once it is within one step, so this loop
			// ends. With moveSpeed 5 and a fixed step of 0.02 seconds, each step covers 0.1 units.
			while(gameObject.transform.position != vPath)
			{
				yield return new WaitForFixedUpdate();
				
				if(gameObject.transform.forward != vDestDir)
				{
					RotateTowards(vDestDir);
				}

                gameObject.transform.position = Vector3.MoveTowards(gameObject.transform.position, vPath, m_avatar.formula.currentStatus.moveSpeed * Time.fixedDeltaTime);
			}

			// Snaps the facing to the reached waypoint, whatever the gradual rotation achieved.
			m_avatar.LookAt(vPath);
		}

		m_isComplete = true;
    }
	
	/// <summary>
	/// Near-zero directions are skipped because Quaternion.LookRotation cannot use a zero vector.
	/// Each call slerps rotateSpeed times deltaTime of the way, which is 0.4 with the default 20
	/// and a 0.02-second step.
	/// </summary>
	protected virtual void RotateTowards(Vector3 dir)
	{
		if(dir.magnitude < Utils.Epsilon)
			return;
		
		Quaternion q	 = transform.rotation;
		Quaternion q2	 = Quaternion.LookRotation(dir);
        q				 = Quaternion.Slerp(q, q2, rotateSpeed * Time.deltaTime);
        transform.rotation = q;
	}
	
	/// <summary>
	/// Rebuilds resultPath so that popping order runs from the start to the end. Paths shorter than
	/// three points are kept whole.
	/// </summary>
	protected void ModifyPath_Simple(List<Vector3> i_listPath)
	{
		resultPath.Clear();
		
		if(i_listPath.Count < 3)
		{
			for(int nIndex = i_listPath.Count - 1; nIndex >= 0; --nIndex)
			{
				resultPath.Push(i_listPath[nIndex]);
			}
			
			return;
		}
		
		Vector3 vStart = i_listPath[0];
		resultPath.Push(i_listPath[i_listPath.Count - 1]);
		
		Vector3 vEnd = Vector3.zero;

		// Works back from the second-to-last point and stops at the first point with a straight
		// line to the start, dropping the points before it. For P0 to P5, if P3 passes, the stack
		// holds P0, P3, P4, P5 from the top, and P1 and P2 are skipped. If no point passes, every
		// point is kept.
		for(int nIndex = i_listPath.Count - 2; nIndex >= 1; --nIndex)
		{
			vEnd = i_listPath[nIndex];
			
			if(true == IsStraightPath(vEnd, vStart))
			{
				resultPath.Push(vEnd);
				break;
			}

			resultPath.Push(vEnd);
		}

		resultPath.Push(i_listPath[0]);
	}
	
	/// <summary>
	/// Samples the line from i_vStart toward i_vEnd in steps of 0.45 units, and the last step lands
	/// exactly on i_vEnd. For a distance of 1.0 the samples fall at 0.45, 0.9 and 1.0. Each sample
	/// needs a graph node that is walkable or tagged 1.
	/// </summary>
	protected bool IsStraightPath(Vector3 i_vStart, Vector3 i_vEnd)
	{
		Vector3 vNext			= i_vStart;
		Pathfinding.GraphNode gnNext = AstarPath.active.FindNode(vNext);
		
		if(null == gnNext)
			return false;
		
		while(vNext != i_vEnd)
		{
			vNext				= Vector3.MoveTowards(vNext, i_vEnd, 0.45f);
			Pathfinding.GraphNode gnNext2 = AstarPath.active.FindNode(vNext);
			
			if(null == gnNext2)
				return false;
			
			if(gnNext2.Walkable == false && gnNext2.Tag != 1)
				return false;
			
			// Heights are always compared with the node at i_vStart, not the previous sample, so a
			// gradual slope fails once its total rise reaches 0.15.
			if(Mathf.Abs(gnNext.position.y - gnNext2.position.y) >= 0.15f)
				return false;
		}
		
		return true;
	}
}

/// <summary>
/// Hit state with the same skill-record entry as knockback, with playback and events left to the
/// base skill state.
/// </summary>
public class AvatarState_NetPlayer_NoCancel : AvatarState_NetPlayer_Skill
{
	public AvatarState_NetPlayer_NoCancel()
	{
	}

	public override string ToString()
	{
		return "nocancel";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		InitEnterState();
		
		ParamReader reader          = new ParamReader(i_listParams);
        int nIndex                  = reader.GetValue<int>(0,0);
		
        m_recordSkillInfo           = (Record_Skill_Info)GameKernel.GameDatabase.FindRecord("Table_Skill_Info", nIndex);
		
		if( null == m_recordSkillInfo )
		{
			Debug.Log("AvatarState_Unit_Skill - Invalid skill index!! " + i_listParams.GetValue(0).ToString() + " " + ToString());
			m_isComplete = true;
			return;
		}
		
		m_avatarCaster		= (Avatar)i_listParams.GetValue(1);
		
		StopAllCoroutines();		
		StartCoroutine(Coroutine_Action(m_recordSkillInfo.ActionList));		
	}
}
