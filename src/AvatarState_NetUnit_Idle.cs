/*
 * Keeps an idle animation playing on a networked unit. It picks battleAnimName when a Level
 * instance exists and idleAnimName otherwise. Both entry overloads start the same clip and ignore
 * any parameters. Update restarts the clip when the unit has stopped moving but MOVE001 is still
 * playing.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Idle : AvatarState_NetUnit
{
	public string idleAnimName = "IDLE001";
	public string battleAnimName = "IDLE002";
	public float battleAnimTime = 3.0f;

	public AvatarState_NetUnit_Idle() {}
	public override string ToString() { return "Idle"; }
	
	public override void OnEnterState( params object[] i_listParams )
	{
		base.OnEnterState();

		if( null != Level.instance )
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
		else
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
	}
	
	public override void OnEnterState() 
	{
		base.OnEnterState();

		if( null != Level.instance )
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
		else
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
	}

	void Update()
	{
		// Only a unit that is standing still with MOVE001 still playing gets its idle clip
		// restarted. This check covers the first half of that condition.
		if( true == master.IsMoving() ) return;
		if( false == m_avatar.figure.animation.IsPlaying("MOVE001") ) return;

		// Same choice as on entry: the battle clip inside a level, the plain idle clip outside
		// one.
		if( null != Level.instance )
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { battleAnimName, 1.0f, 0.0f, 0.2f, false });
		else
			m_avatar.StartAction("Animation", (AvatarAction.delegateOnComplete)null, new object[] { idleAnimName, 1.0f, 0.0f, 0.2f, false });
	}
	
	public override void OnExitState()
	{
		base.OnExitState();
	}

	void OnCompleteBattleAnim(AvatarAction i_avatarAction)
	{
		// Cross-fades over 0.5 seconds and stops every other clip on the figure
		// (PlayMode.StopAll).
		m_avatar.figure.animation.CrossFade(idleAnimName, 0.5f, PlayMode.StopAll);
	}
}
