/*
 * Network-side avatar setup and state switching. Initialization rebuilds the state and action
 * tables: each AvatarState component is keyed by its ToString name, initialized and disabled. Four
 * actions, including the net thrust, are registered by name. A net HUD is created only when a
 * Level exists, the hero is tagged, and netFormula is cast from formula. Net_ChangeState switches
 * states by name; it is ignored while stateLock is set, when isChangeState refuses, or when the
 * name is unknown.
 */
using UnityEngine;
using System;
using GameKernel;

public class Avatar_Net : Avatar_Unit
{
    public const int ignoreGap = 1500;

    public SecureLong user_no = 0;
    public NetFormula netFormula;

    public static float ignoreGapDuration = 0.0f;

    public bool LocalControlNetUnit
    {
        get;
        protected set;
    }

    public override void InitializeAvatar()
    {
        stateLock = false;
        m_dictionaryState.Clear();
        m_dictionaryAction.Clear();
        m_dictionaryCurrentActions.Clear();

        AvatarState[] avts = gameObject.GetComponents<AvatarState>();
        AvatarState avt = null;

        for (int i = 0; i < avts.Length; i++)
        {
            avt = avts[i];

            // Add throws on a repeated name, so every state component on the object needs a
            // distinct ToString.
            m_dictionaryState.Add(avt.ToString(), avt);

            avt.InitializeAvatarState();

            // States stay disabled until a state change selects one.
            avt.enabled = false;
        }

        seeker = GetComponent<Seeker>();

        //--- Avatar Action Add From Here
        AvatarAction action;

        action = new AvatarAction_Animation();
        action.InitializeAvatarAction(this);
        // The indexer overwrites any action already registered under the same name.
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_ThrustToPosition();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        action = new AvatarAction_TargetGoAround();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        //Add Net Action
        action = new AvatarAction_NetThrustToPosition();
        action.InitializeAvatarAction(this);
        m_dictionaryAction[action.ToString()] = action;

        if (null != Level.instance)
        {
            avatarHUD = UI_HUD_Facade.Create_UI_AvatarHUD("Prefabs/UI/UI_NetAvatarHUD", this);
            (avatarHUD as UI_NetAvatarHUD).avatarNet = this;
        }

        TagHero(formula.currentStatus.playHeroInfo, false);
        
        // The as-cast leaves netFormula null when formula is not a NetFormula.
        netFormula = formula as NetFormula;
    }

    public virtual void Net_ChangeState(string i_stringState)
    {
        if (stateLock == true)
            return;

        if (!isChangeState(i_stringState))
            return;

        AvatarState avt = null;
        if (!m_dictionaryState.TryGetValue(i_stringState, out avt))
            return;

        // Unity's object bool test also treats a destroyed state component as absent.
        if(m_stateCurrent)
        {
            m_stateCurrent.OnExitState();
            m_stateCurrent.enabled = false;
        }
        m_stateCurrent = avt;
        // This overload uses the parameterless entry, which for skill-based states ends the state
        // immediately.
        m_stateCurrent.OnEnterState();

        // The new state is enabled only after its entry code has run.
        m_stateCurrent.enabled = true;
    }

    public virtual void Net_ChangeState(string i_stringState, params System.Object[] i_listParams)
    {
        if (stateLock == true)
            return;

        if (!isChangeState(i_stringState))
            return;
        
        AvatarState avt = null;

        if (!m_dictionaryState.TryGetValue(i_stringState, out avt))
            return;
        
        if (m_stateCurrent)
        {
            m_stateCurrent.OnExitState();
            m_stateCurrent.enabled = false;
        }

        m_stateCurrent = avt;
        m_stateCurrent.OnEnterState(i_listParams);

        m_stateCurrent.enabled = true;
    }
}
