/*
 * Pushes a networked unit with a NetThrustToPosition action while DAMAGE001 plays, keeping it
 * immovable until the thrust finishes. Update polls the action each frame. Unforce sets the
 * completion flags and requests Idle, and OnExitState restores movement.
 */
using UnityEngine;

public class AvatarState_NetUnit_ForceKnockback : AvatarState_NetUnit
{
	public AvatarState_NetUnit_ForceKnockback() {}
	public override string ToString() { return "forcenetknockback"; }	

	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
	}
	
	//! Function of AvatarState
	public override void OnEnterState( params object[] i_listParams )
	{
		// Uses the parameterless base entry; the whole i_listParams array is passed on to the
		// thrust action instead.
		base.OnEnterState();

		master.Immoveable();
		
		AvatarAction action = m_avatar.StartAction("NetThrustToPosition", (AvatarAction.delegateOnComplete)null, i_listParams);
		m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { "DAMAGE001", 1.0f, 0.0f, 0.3f, false });
	}
	
	void Update()
	{
		// This guard stops Unforce from requesting Idle again on later frames.
		if( true == m_isComplete ) return;
		
		bool isComplete = false;
		// A thrust that is not playing at all also counts as finished, so the state still ends if
		// the action never started.
		if( true == m_avatar.IsPlayingAction("NetThrustToPosition", out isComplete) )
		{
			if( true == isComplete )
				Unforce();
		}else
		{
			Unforce();
		}
	}
	
	protected void Unforce()
	{
		m_isComplete = true;
		m_isTransition = true;

		//as protect from state collapse
		m_avatar.SetState("Idle");
	}
	
	public override void OnExitState()
	{
		base.OnExitState();
		master.Moveable();
	}
}
