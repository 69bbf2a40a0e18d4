/*
 * Pushes a networked avatar toward a position while it plays a hit animation, then returns it to
 * Idle. OnEnterState passes its parameters unchanged to the NetThrustToPosition action. Update
 * then polls that action each frame until it finishes or stops playing.
 */
using UnityEngine;

public class AvatarState_NetMarionette_ForceKnockback : AvatarState_NetMarionette
{
	public AvatarState_NetMarionette_ForceKnockback()
	{
	}

	public override string ToString()
	{
		return "forcenetknockback";
	}

	public override void InitializeAvatarState()
	{
		base.InitializeAvatarState();
	}

	public override void OnEnterState(params object[] i_listParams)
	{
		base.OnEnterState();
		this.m_avatar.StartAction("NetThrustToPosition", null, i_listParams);
		this.m_avatar.StartAction("Animation", null, new object[] { "DAMAGE001", 1f, 0f, 0.3f, false });
	}

	private void Update()
	{
		if (this.m_isComplete)
		{
			return;
		}
		bool isFinished;
		if (this.m_avatar.IsPlayingAction("NetThrustToPosition", out isFinished))
		{
			if (isFinished)
			{
				this.Unforce();
			}
		}
		else
		{
			this.Unforce();
		}
	}

	protected void Unforce()
	{
		// The flags are set before SetState so that Update stops calling Unforce.
		this.m_isComplete = true;
		this.m_isTransition = true;
		this.m_avatar.SetState("Idle");
	}

	public override void OnExitState()
	{
		base.OnExitState();
	}
}
