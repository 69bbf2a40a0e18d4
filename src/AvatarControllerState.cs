/*
 * Base state for an avatar controller. It holds the priority and the same-state override that the
 * controller consults before switching, plus complete and transition flags that entering clears
 * and exiting sets. A state with either flag set can be replaced by any other state.
 */
using UnityEngine;

public class AvatarControllerState {

	protected AvatarController		m_avatarController;
	public int							priority;
	public bool							overrideSameState;

	protected bool					m_isComplete;
	protected bool					m_isTransition;

	public AvatarControllerState( AvatarController i_avatarController, int i_priority = 0, bool i_isOverrideSameState = false ) 
	{
		m_avatarController = i_avatarController;

		priority = i_priority;
		overrideSameState = i_isOverrideSameState;
	}

	public bool	isComplete	{get {return m_isComplete;}}
	public bool isTransition {get {return m_isTransition;} set {m_isTransition = value;}}

	// on enter state
	public virtual void	OnEnterState(params object[] i_listParams)
	{
		m_isComplete = false;
		m_isTransition = false;
	}

	// on enter state
	public virtual void	OnEnterState()
	{
		m_isComplete = false;
		m_isTransition = false;
	}
	
	// on exit state
	public virtual void	OnExitState()
	{
		// Exiting sets both flags, so a reference held after the switch reads as finished.
		m_isComplete = true;
		m_isTransition = true;
	}
		
	// on touch screen
	public virtual void	OnTouchScreen( Vector2 i_vPosition )
	{
	}

	// update
	public virtual void	Update()
	{
	}

	public virtual void FixedUpdate()
	{
	}
}
