/*
 * Starts an idle animation when a networked avatar enters Idle: battleAnimName while a Level
 * instance exists and idleAnimName otherwise. Both entry overloads do the same.
 */
using UnityEngine;

internal class AvatarState_NetMarionette_Idle : AvatarState_NetMarionette
{
	public string idleAnimName = "IDLE001";

	public string battleAnimName = "IDLE002";

	public float battleAnimTime = 3f;

	public AvatarState_NetMarionette_Idle()
	{
	}

	public override string ToString()
	{
		return "Idle";
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		// Unity's overloaded null comparison is used, so a destroyed Level object counts as
		// absent.
		if (null != Level.instance)
		{
			this.m_avatar.StartAction("Animation", null, new object[] { this.battleAnimName, 1f, 0f, 0.2f, false });
		}
		else
		{
			this.m_avatar.StartAction("Animation", null, new object[] { this.idleAnimName, 1f, 0f, 0.2f, false });
		}
	}

	public override void OnEnterState()
	{
		base.OnEnterState();
		if (null != Level.instance)
		{
			this.m_avatar.StartAction("Animation", null, new object[] { this.battleAnimName, 1f, 0f, 0.2f, false });
		}
		else
		{
			this.m_avatar.StartAction("Animation", null, new object[] { this.idleAnimName, 1f, 0f, 0.2f, false });
		}
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}

	/// <summary>
	/// Cross-fades to idleAnimName over 0.5 seconds and stops every other clip; its signature
	/// matches an AvatarAction completion callback.
	/// </summary>
	private void OnCompleteBattleAnim(AvatarAction i_avatarAction)
	{
		this.m_avatar.figure.animation.CrossFade(this.idleAnimName, 0.5f, PlayMode.StopAll);
	}
}
