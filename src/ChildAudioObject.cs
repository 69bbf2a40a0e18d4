/*
 * Waits for the start hook to name its SetEtype step; Update then counts frame time and, after
 * activeTime seconds, plays AudioName through AudioManager. The sound loops on the channel when
 * AudioLoop is set and otherwise plays as a one-shot. A repeated start restarts the timer from
 * zero, and the end hook for the same step stops the channel if it is playing.
 */
using UnityEngine;

public class ChildAudioObject : BaseAudioObject
{
	public override void SetGachaEventType(BaseAudioObject.eType type)
	{
		if (this.SetEtype == type)
		{
			this.startTime = true;
			this.delaTime = 0f;
		}
	}

	public override void EndGachaEventType(BaseAudioObject.eType type)
	{
		if (this.SetEtype == type)
		{
			this.StopSound();
		}
	}

	private void Activate()
	{
		if (!string.IsNullOrEmpty(this.AudioName) && this.AudioLoop)
		{
			AudioManager.instance.Play(this.AudioCnannel, this.AudioName, this.AudioLoop);
		}
		else if (!string.IsNullOrEmpty(this.AudioName))
		{
			AudioManager.instance.PlayOneShot(this.AudioCnannel, this.AudioName, true);
		}
	}

	private void StopSound()
	{
		if (AudioManager.instance.IsPlaying(this.AudioCnannel))
		{
			AudioManager.instance.Stop(this.AudioCnannel);
		}
	}

	private void Update()
	{
		if (this.startTime)
		{
			this.delaTime += Time.deltaTime;
			if (this.delaTime >= this.activeTime)
			{
				this.Activate();
				this.startTime = false;
			}
		}
	}

	public BaseAudioObject.eType SetEtype = BaseAudioObject.eType.GachaStart;

	public string AudioName;

	/// <summary>
	/// Channel 2 exists only when AudioManager's channelCount is 3 or more; otherwise calls on it
	/// do nothing.
	/// </summary>
	public int AudioCnannel = 2;

	public bool AudioLoop;

	private float delaTime;

	public float activeTime = 1f;

	private bool startTime;
}
