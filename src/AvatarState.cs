/*
 * Base component for avatar states: holds the state's priority and override setting, its complete,
 * transition and activate flags, and the Avatar on the same GameObject. InitializeAvatarState must
 * run before OnExitState, which stops all actions on that avatar as well as this component's
 * coroutines. Both OnEnterState overloads reset the three flags. The figure animation event hooks
 * do nothing here and are left for subclasses.
 */
using UnityEngine;

public class AvatarState : MonoBehaviour
{
    public int priority = 0;
    public bool overrideSameState = false;

    /// <summary>
    /// Subclasses set this when their work ends; every entry resets it to false.
    /// </summary>
    protected bool m_isComplete = false;
    protected bool m_isTransition = false;
    protected bool m_isActivate = false;

    protected Avatar m_avatar;

    //-------------------------------------------------------------//
    //--- Properties.
    //-------------------------------------------------------------//
    public bool isComplete {
        get { return m_isComplete; }
    }
    /// <summary>
    /// Of the three flags, only isTransition can be set from outside the class hierarchy.
    /// </summary>
    public bool isTransition {
        get { return m_isTransition; }
        set { m_isTransition = value; }
    }
    public bool isActivate {
        get { return m_isActivate; }
    }

    //-------------------------------------------------------------//
    //--- Initialize
    //-------------------------------------------------------------//
    public virtual void InitializeAvatarState()
    {
        m_avatar = GetComponent<Avatar>();
    }

    //-------------------------------------------------------------//
    //--- State Method
    //-------------------------------------------------------------//
    public virtual void OnEnterState(params object[] i_listParams)
    {
        m_isComplete = false;
        m_isTransition = false;
        m_isActivate = false;
    }

    public virtual void OnEnterState()
    {
        m_isComplete = false;
        m_isTransition = false;
        m_isActivate = false;
    }

    public virtual void OnExitState()
    {
        StopAllCoroutines();
        m_avatar.StopActionAll();
    }

    public virtual void OnFigureEvent_Animation(string[] i_stringEvents)
    {
    }

    public virtual void OnFigureEvent_Animation(string i_stringEvent)
    {
    }
}
