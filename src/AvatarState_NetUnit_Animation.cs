/*
 * Plays the animation named by the first entry parameter once and completes when it finishes or is
 * cancelled; with no parameter, or entered without parameters, it completes at once.
 */
using UnityEngine;

internal class AvatarState_NetUnit_Animation : AvatarState_NetUnit
{
	public override string ToString()
	{
		return "Animation";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		// An empty list has no animation name, so the state finishes immediately.
		if (i_listParams.Length > 0)
		{
			this.m_avatar.StartAction("Animation", new AvatarAction.delegateOnComplete(this.OnCompleteAnimation), new AvatarAction.delegateOnCancel(this.OnCancelAnimation), new object[]
			{
				i_listParams[0],
				1f,
				0f,
				0.3f,
				false
			});
		}
		else
		{
			this.m_isComplete = true;
		}
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		this.m_isComplete = true;
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

	private void OnCompleteAnimation(AvatarAction i_avatarAction)
	{
		this.m_isComplete = true;
	}

	private void OnCancelAnimation()
	{
		this.m_isComplete = true;
	}
}
