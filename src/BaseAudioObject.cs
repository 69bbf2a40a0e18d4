/*
 * Gives components two empty virtual hooks, called with an eType step when it starts or ends;
 * ChildAudioObject overrides both to time and stop its sound.
 */
using UnityEngine;

public class BaseAudioObject : MonoBehaviour
{
	public virtual void SetGachaEventType(BaseAudioObject.eType type)
	{
	}

	public virtual void EndGachaEventType(BaseAudioObject.eType type)
	{
	}

	public enum eType
	{
		NoPlay,
		GachaStart,
		GachaHeroClass4,
		GachaHeroClass5,
		GachaPlay_Step2,
		GachaPlay_Step3_NewHero,
		GachaPlay_Step3_OldHero,
		GachaPlay_Step4,
		GachaPlay_Step5,
		GachaEnd
	}
}
