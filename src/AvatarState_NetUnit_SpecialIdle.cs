/*
 * Plays specialIdleAnimName, IDLE003 by default, once when the state is entered through either
 * overload. The state stays incomplete until that animation action's completion callback fires.
 * Any parameters passed on entry are ignored, and exit only defers to the base.
 */
using UnityEngine;

internal class AvatarState_NetUnit_SpecialIdle : AvatarState_NetUnit
{
	public string specialIdleAnimName = "IDLE003";
	
	public AvatarState_NetUnit_SpecialIdle() {}
	public override string ToString() { return "SpecialIdle"; }
	
	public override void OnEnterState( params object[] i_listParams )
	{
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSpecialIdleAnim), new object[] { specialIdleAnimName, 1.0f, 0.0f, 0.3f, false });
	}
	
	public override void OnEnterState() 
	{
		base.OnEnterState();
		
		m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(OnCompleteSpecialIdleAnim), new object[] { specialIdleAnimName, 1.0f, 0.0f, 0.3f, false });
	}
	
	public override void OnExitState()
	{
		base.OnExitState();
	}
	
	void OnCompleteSpecialIdleAnim(AvatarAction i_avatarAction)
	{
		// Only the completion callback marks this state complete.
		m_isComplete = true;
	}
}
