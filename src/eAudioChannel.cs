/// <summary>
/// AudioManager's channels, one AudioSource each: background music first.
/// </summary>
public enum eAudioChannel
{
	BackGround = 0,
	Channel_1 = 1,
	Channel_2 = 2
}

// The same channels by the names the levels and panels use (0 background music, 1 effects, 2 voices).
public enum eAudioIndex { BackAmbience = 0 }					// music
public enum Audio_ChannelType { BGSound = 0 }					// music
public enum eAudioType { CrossfadeBGM = 0, Voice = 2 }			// music and voices
public enum AudioChannel { BGM = 0, Effect = 1 }				// music and effects
public enum AUDIO { BGM = 0 }									// music
public enum AUDIO_TYPE { OBJECT = 1 }							// effects
public enum AudioInstanceId { SystemER = 1 }					// effects
public enum AudioType { EFFECT = 1 }							// effects
public enum AudioMixer { Occasion = 1 }							// effects
public enum enSoundType { enSoundType_ENCHANT_EVOLUTION = 1 }	// effects
public static class DefaultAudio { public enum erDefaultAudio { Sfx = 1 } }	// effects
