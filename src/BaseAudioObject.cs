using UnityEngine;

// Token: 0x02000928 RID: 2344
public class BaseAudioObject : MonoBehaviour
{
	/// <summary>
	/// The base version does nothing. Subclasses react only to the event type they are set for.
	/// </summary>
	public virtual void SetGachaEventType(BaseAudioObject.eType type)
	{
	}

	public virtual void EndGachaEventType(BaseAudioObject.eType type)
	{
	}

	// Token: 0x02000DED RID: 3565
	public enum eType
	{
		// Token: 0x040068B9 RID: 26809
		NoPlay,
		// Token: 0x040068BA RID: 26810
		GachaStart,
		// Token: 0x040068BB RID: 26811
		GachaHeroClass4,
		// Token: 0x040068BC RID: 26812
		GachaHeroClass5,
		// Token: 0x040068BD RID: 26813
		GachaPlay_Step2,
		// Token: 0x040068BE RID: 26814
		GachaPlay_Step3_NewHero,
		// Token: 0x040068BF RID: 26815
		GachaPlay_Step3_OldHero,
		// Token: 0x040068C0 RID: 26816
		GachaPlay_Step4,
		// Token: 0x040068C1 RID: 26817
		GachaPlay_Step5,
		// Token: 0x040068C2 RID: 26818
		GachaEnd
	}
}
