using UnityEngine;

// Token: 0x0200092C RID: 2348
public class ChildAudioObject : BaseAudioObject
{
	// Token: 0x06008607 RID: 34311 RVA: 0x003E4810 File Offset: 0x003E2C10
	public override void SetGachaEventType(BaseAudioObject.eType type)
	{
		// Starts the delay timer. A repeat call restarts the delay before the sound plays.
		if (this.SetEtype == type)
		{
			this.startTime = true;
			this.delaTime = 0f;
		}
	}

	// Token: 0x06008608 RID: 34312 RVA: 0x003E483C File Offset: 0x003E2C3C
	public override void EndGachaEventType(BaseAudioObject.eType type)
	{
		if (this.SetEtype == type)
		{
			// Stops the whole channel, including sounds started by other objects on that channel.
			this.StopSound();
		}
	}

	// Token: 0x06008609 RID: 34313 RVA: 0x003E4854 File Offset: 0x003E2C54
	private void Activate()
	{
		// Looping sounds replace the channel's clip. Others play as a one-shot layered on top.
		if (!string.IsNullOrEmpty(this.AudioName) && this.AudioLoop)
		{
			AudioManager.instance.Play(this.AudioCnannel, this.AudioName, this.AudioLoop);
		}
		else if (!string.IsNullOrEmpty(this.AudioName))
		{
			AudioManager.instance.PlayOneShot(this.AudioCnannel, this.AudioName, true);
		}
	}

	// Token: 0x0600860A RID: 34314 RVA: 0x003E48D0 File Offset: 0x003E2CD0
	private void StopSound()
	{
		if (AudioManager.instance.IsPlaying(this.AudioCnannel))
		{
			AudioManager.instance.Stop(this.AudioCnannel);
		}
	}

	// Token: 0x0600860B RID: 34315 RVA: 0x003E4904 File Offset: 0x003E2D04
	private void Update()
	{
		if (this.startTime)
		{
			this.delaTime += Time.deltaTime;
			// Plays once the accumulated frame time reaches activeTime. With the default 1, the
			// sound starts on the first frame at or past one second.
			if (this.delaTime >= this.activeTime)
			{
				this.Activate();
				this.startTime = false;
			}
		}
	}

	// Token: 0x04003058 RID: 12376
	public BaseAudioObject.eType SetEtype = BaseAudioObject.eType.GachaStart;

	// Token: 0x04003059 RID: 12377
	public string AudioName;

	// Token: 0x0400305A RID: 12378
	public int AudioCnannel = 2;

	// Token: 0x0400305B RID: 12379
	public bool AudioLoop;

	// Token: 0x0400305C RID: 12380
	private float delaTime;

	// Token: 0x0400305D RID: 12381
	public float activeTime = 1f;

	// Token: 0x0400305E RID: 12382
	private bool startTime;
}
