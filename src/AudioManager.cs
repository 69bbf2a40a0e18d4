using System.Collections.Generic;
using UnityEngine;

// Token: 0x02000930 RID: 2352
public class AudioManager : MonoBehaviour
{
	// Token: 0x0600864A RID: 34378 RVA: 0x003E666C File Offset: 0x003E4A6C
	private AudioManager()
	{
		// The constructor registers the instance, so instance stays null until Unity creates this
		// component.
		AudioManager._instance = this;
	}

	// Token: 0x170010CB RID: 4299
	// (get) Token: 0x0600864C RID: 34380 RVA: 0x003E669C File Offset: 0x003E4A9C
	public static AudioManager instance
	{
		get
		{
			return AudioManager._instance;
		}
	}

	// Token: 0x170010CC RID: 4300
	// (get) Token: 0x0600864D RID: 34381 RVA: 0x003E66BC File Offset: 0x003E4ABC
	// (set) Token: 0x0600864E RID: 34382 RVA: 0x003E66DC File Offset: 0x003E4ADC
	public float volume
	{
		get
		{
			return AudioListener.volume;
		}
		set
		{
			AudioListener.volume = value;
			// Writes to GameOption as well, so the change is kept with the other options.
			GameOption.volume = value;
		}
	}

	// Token: 0x170010CD RID: 4301
	// (get) Token: 0x0600864F RID: 34383 RVA: 0x003E66FC File Offset: 0x003E4AFC
	// (set) Token: 0x06008650 RID: 34384 RVA: 0x003E671C File Offset: 0x003E4B1C
	public bool mute
	{
		get
		{
			return AudioListener.pause;
		}
		set
		{
			// Mute uses AudioListener.pause, which pauses all audio instead of setting volume to
			// zero.
			AudioListener.pause = value;
			GameOption.mute = value;
		}
	}

	// Token: 0x170010CE RID: 4302
	// (get) Token: 0x06008651 RID: 34385 RVA: 0x003E673C File Offset: 0x003E4B3C
	// (set) Token: 0x06008652 RID: 34386 RVA: 0x003E6758 File Offset: 0x003E4B58
	public bool muteFx
	{
		get
		{
			return GameOption.muteChannelFx;
		}
		set
		{
			GameOption.muteChannelFx = value;
		}
	}

	// Token: 0x170010CF RID: 4303
	// (get) Token: 0x06008653 RID: 34387 RVA: 0x003E6764 File Offset: 0x003E4B64
	// (set) Token: 0x06008654 RID: 34388 RVA: 0x003E6780 File Offset: 0x003E4B80
	public float fxVolume
	{
		get
		{
			return GameOption.volumeChannelFx;
		}
		set
		{
			GameOption.volumeChannelFx = value;
		}
	}

	// Token: 0x170010D0 RID: 4304
	// (get) Token: 0x06008655 RID: 34389 RVA: 0x003E678C File Offset: 0x003E4B8C
	// (set) Token: 0x06008656 RID: 34390 RVA: 0x003E6798 File Offset: 0x003E4B98
	public bool isStarted { get; private set; }

	// Token: 0x06008657 RID: 34391 RVA: 0x003E67A4 File Offset: 0x003E4BA4
	private void Start()
	{
		// One AudioSource per channel. A channel index at or above channelCount is ignored by
		// every channel method.
		for (int i = 0; i < this.channelCount; i++)
		{
			AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
			audioSource.playOnAwake = false;
			this.m_listAudioSource.Add(audioSource);
		}
		this.volume = GameOption.volume;
		// Channel 0 always starts at 0.65, and SetChannelVolume also writes that value into
		// GameOption.volumeChannel0.
		this.SetChannelVolume(0, 0.65f);
		this.SetChannelVolume(1, GameOption.volumeChannel1);
		this.SetChannelVolume(2, GameOption.volumeChannel2);
		// Channel 2 settings take effect only when channelCount is 3 or more, but the default is
		// 2.
		this.fxVolume = GameOption.volumeChannelFx;
		this.mute = GameOption.mute;
		this.MuteChannel(0, GameOption.muteChannel0);
		this.MuteChannel(1, GameOption.muteChannel1);
		this.MuteChannel(2, GameOption.muteChannel2);
		this.muteFx = GameOption.muteChannelFx;
		this.isStarted = true;
	}

	// Token: 0x06008658 RID: 34392 RVA: 0x00318AA7 File Offset: 0x00316EA7
	private void OnDestroy()
	{
	}

	// Token: 0x06008659 RID: 34393 RVA: 0x003E6880 File Offset: 0x003E4C80
	private void LateUpdate()
	{
		if (null == this.targetObject)
		{
			// Searches by name each frame until an object named Player exists; until then nothing
			// moves.
			this.targetObject = GameObject.Find("Player");
			if (null == this.targetObject)
			{
				return;
			}
		}
		base.transform.position = this.targetObject.transform.position;
		Vector3 zero = Vector3.zero;
		// Only the camera's yaw is copied, so the listener turns with the view but never tilts.
		zero.y = Camera.main.transform.rotation.eulerAngles.y;
		base.transform.rotation = Quaternion.Euler(zero);
	}

	// Token: 0x0600865A RID: 34394 RVA: 0x003E6920 File Offset: 0x003E4D20
	private bool IsPlay(string i_audioInfoName)
	{
		if (this.m_dictionaryPlayAudioInfo.ContainsKey(i_audioInfoName))
		{
			return this.m_dictionaryPlayAudioInfo[i_audioInfoName].IsPlay();
		}
		// The first request for a name is always allowed, and its time is recorded.
		this.m_dictionaryPlayAudioInfo.Add(i_audioInfoName, new AudioManager.PlayAudioInfo(i_audioInfoName));
		return true;
	}

	// Token: 0x0600865B RID: 34395 RVA: 0x003E6970 File Offset: 0x003E4D70
	private string SelectAudioClipName(string i_stringAudioInfoName, string i_stringPermissionLayer)
	{
		if (string.IsNullOrEmpty(i_stringAudioInfoName))
		{
			Debug.LogWarning("LoadAudioClip - i_stringAudioInfoName == null");
			return null;
		}
		// The name may list several records separated by spaces; one is chosen at random.
		string[] array = i_stringAudioInfoName.Split(new char[]
		{
			' '
		});
		int num = Random.Range(0, array.Length);
		Record_Audio_Info record_Audio_Info = GameKernel.GameDatabase.FindRecord("Table_Audio_Info", array[num]) as Record_Audio_Info;
		if (record_Audio_Info == null)
		{
			Debug.LogWarning("LoadAudioClip - Find failed!! Record_Audio_Info : " + array[num]);
			return null;
		}
		// An empty PermissionLayer allows any layer. Otherwise the caller's layer must be listed,
		// and a null layer never matches.
		if (!string.IsNullOrEmpty(record_Audio_Info.PermissionLayer))
		{
			string[] array2 = record_Audio_Info.PermissionLayer.Split(new char[]
			{
				' '
			});
			foreach (string text in array2)
			{
				if (text == i_stringPermissionLayer)
				{
					return record_Audio_Info.AudioClipName;
				}
			}
			return null;
		}
		return record_Audio_Info.AudioClipName;
	}

	// Token: 0x0600865C RID: 34396 RVA: 0x003E6A54 File Offset: 0x003E4E54
	private AudioClip LoadAudioClip(string i_stringAudioClipName, bool i_cachingAudio = true)
	{
		// i_cachingAudio is not passed on, so caching does not depend on it.
		AudioClip audioClip = ResourceManager.instance.CreateObject<AudioClip>(i_stringAudioClipName, null, Vector3.zero);
		if (null == audioClip)
		{
			return null;
		}
		return audioClip;
	}

	// Token: 0x0600865D RID: 34397 RVA: 0x003E6A84 File Offset: 0x003E4E84
	public void MuteChannel(int i_iChannel, bool i_isMute)
	{
		if (i_iChannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		switch (i_iChannel)
		{
		case 0:
			GameOption.muteChannel0 = i_isMute;
			break;
		case 1:
			GameOption.muteChannel1 = i_isMute;
			break;
		case 2:
			GameOption.muteChannel2 = i_isMute;
			break;
		}
		// The new mute setting is stored in GameOption before the source is muted.
		this.m_listAudioSource[i_iChannel].mute = i_isMute;
	}

	// Token: 0x0600865E RID: 34398 RVA: 0x003E6AEC File Offset: 0x003E4EEC
	public bool IsMuteChannel(int i_iChannel)
	{
		return i_iChannel < this.m_listAudioSource.Count && this.m_listAudioSource[i_iChannel].mute;
	}

	// Token: 0x0600865F RID: 34399 RVA: 0x003E6B24 File Offset: 0x003E4F24
	public bool IsPlaying(int i_iChannel)
	{
		return i_iChannel < this.m_listAudioSource.Count && this.m_listAudioSource[i_iChannel].isPlaying;
	}

	// Token: 0x06008660 RID: 34400 RVA: 0x003E6B5C File Offset: 0x003E4F5C
	public void SetChannelVolume(int i_iChannel, float i_fVolume)
	{
		if (i_iChannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		switch (i_iChannel)
		{
		case 0:
			GameOption.volumeChannel0 = i_fVolume;
			break;
		case 1:
			GameOption.volumeChannel1 = i_fVolume;
			break;
		case 2:
			GameOption.volumeChannel2 = i_fVolume;
			break;
		}
		this.m_listAudioSource[i_iChannel].volume = i_fVolume;
	}

	// Token: 0x06008661 RID: 34401 RVA: 0x003E6BC4 File Offset: 0x003E4FC4
	public float GetChannelVolume(int i_iChannel)
	{
		return (i_iChannel >= this.m_listAudioSource.Count) ? 0f : this.m_listAudioSource[i_iChannel].volume;
	}

	// Token: 0x06008662 RID: 34402 RVA: 0x003E6BF4 File Offset: 0x003E4FF4
	public void Play(int i_iCnannel, string i_stringAudioInfoName, bool i_isLoop = false)
	{
		if (i_iCnannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		string text = this.SelectAudioClipName(i_stringAudioInfoName, null);
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		AudioClip audioClip = this.LoadAudioClip(text, true);
		if (null == audioClip)
		{
			return;
		}
		this.m_listAudioSource[i_iCnannel].loop = i_isLoop;
		this.m_listAudioSource[i_iCnannel].clip = audioClip;
		this.m_listAudioSource[i_iCnannel].Play();
	}

	// Token: 0x06008663 RID: 34403 RVA: 0x003E6C80 File Offset: 0x003E5080
	public void PlayOneShot(int i_iCnannel, string i_stringAudioInfoName, bool i_cachingPrefab = true)
	{
		if (i_iCnannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		if (string.IsNullOrEmpty(i_stringAudioInfoName))
		{
			return;
		}
		string text = this.SelectAudioClipName(i_stringAudioInfoName, null);
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		AudioClip audioClip = this.LoadAudioClip(text, i_cachingPrefab);
		if (null == audioClip)
		{
			return;
		}
		this.m_listAudioSource[i_iCnannel].PlayOneShot(audioClip);
	}

	// A channel by its number, as UIPanel_StageInfo casts it (eAudioChannel names them).
	public enum eGroupGame { }

	// The channels by the names the levels and panels use (0 background music, 1 effects, 2 voices; see eAudioChannel).
	public enum Channel { UI = 1, Assist_2 = 1 }				// effects
	public enum eChannel { BGM_0 = 0, MainBGM = 0, EffectClip_Voice = 2, Hero = 2 }	// music and voices
	public enum eAudioType { BackgroundMusic = 0, HeroComment = 2 }	// music and voices
	public enum eType { BGM = 0 }								// music
	public enum eTYPE { VOICE = 0, FX_LOOP_3D = 2 }				// music (the win jingle) and voices
	public enum Type { Background = 0, eFX = 1, Effect = 2 }	// music, effects and voices
	public enum SOURCE_INDEX { UI = 1 }							// effects
	public enum ChannelName { SFX = 1 }							// effects
	public enum eSOUND_TYPE { EX = 2 }							// voices
	public enum SoundType { MAIN = 1 }							// effects

	// Any of those names plays on the channel of its number.
	public void Play(System.Enum i_eChannel, string i_stringAudioInfoName, bool i_isLoop = false)
	{
		this.Play(System.Convert.ToInt32(i_eChannel), i_stringAudioInfoName, i_isLoop);
	}

	public void PlayOneShot(System.Enum i_eChannel, string i_stringAudioInfoName, bool i_cachingPrefab = true)
	{
		this.PlayOneShot(System.Convert.ToInt32(i_eChannel), i_stringAudioInfoName, i_cachingPrefab);
	}

	public void Stop(System.Enum i_eChannel)
	{
		this.Stop(System.Convert.ToInt32(i_eChannel));
	}

	// Token: 0x06008664 RID: 34404 RVA: 0x003E6CEC File Offset: 0x003E50EC
	public void PlayFx(string i_stringAudioInfoName, AudioSource i_audioSource, int i_iOwnerLayer)
	{
		if (null == i_audioSource)
		{
			return;
		}
		if (this.muteFx)
		{
			return;
		}
		if (!this.IsPlay(i_stringAudioInfoName))
		{
			return;
		}
		string text = this.SelectAudioClipName(i_stringAudioInfoName, LayerMask.LayerToName(i_iOwnerLayer));
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		AudioClip audioClip = this.LoadAudioClip(text, true);
		if (null == audioClip)
		{
			return;
		}
		// Each call sets the shared source's volume to fxVolume, overwriting its earlier value.
		i_audioSource.volume = this.fxVolume;
		i_audioSource.PlayOneShot(audioClip);
	}

	// Token: 0x06008665 RID: 34405 RVA: 0x003E6D78 File Offset: 0x003E5178
	public void Stop(int i_iCnannel)
	{
		if (i_iCnannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		this.m_listAudioSource[i_iCnannel].Stop();
	}

	private static AudioManager _instance;

	// Token: 0x0400307D RID: 12413
	public GameObject targetObject;

	// Token: 0x0400307F RID: 12415
	public int channelCount = 2;

	// Token: 0x04003080 RID: 12416
	private List<AudioSource> m_listAudioSource = new List<AudioSource>();

	// Token: 0x04003081 RID: 12417
	private Dictionary<string, AudioManager.PlayAudioInfo> m_dictionaryPlayAudioInfo = new Dictionary<string, AudioManager.PlayAudioInfo>();

	// Token: 0x02000E1D RID: 3613
	public class PlayAudioInfo
	{
		// Token: 0x0600A012 RID: 40978 RVA: 0x003E6DCC File Offset: 0x003E51CC
		public PlayAudioInfo(string i_audioInfoName)
		{
			this.audioInfoName = i_audioInfoName;
			// The constructor records a time, so the first IsPlay() within 0.1 s of creation
			// returns false.
			this.lastPlayTime = Time.realtimeSinceStartup;
		}

		// Token: 0x170011BC RID: 4540
		// (get) Token: 0x0600A013 RID: 40979 RVA: 0x003E6DE8 File Offset: 0x003E51E8
		// (set) Token: 0x0600A014 RID: 40980 RVA: 0x003E6DF0 File Offset: 0x003E51F0
		public string audioInfoName { get; protected set; }

		// Token: 0x170011BD RID: 4541
		// (get) Token: 0x0600A015 RID: 40981 RVA: 0x003E6DFC File Offset: 0x003E51FC
		// (set) Token: 0x0600A016 RID: 40982 RVA: 0x003E6E04 File Offset: 0x003E5204
		public float lastPlayTime { get; protected set; }

		// Token: 0x0600A017 RID: 40983 RVA: 0x003E6E10 File Offset: 0x003E5210
		public bool IsPlay()
		{
			// Playing the same name again within 0.1 s is suppressed. A blocked call leaves
			// lastPlayTime unchanged.
			if (Time.realtimeSinceStartup - this.lastPlayTime <= 0.1f)
			{
				return false;
			}
			this.lastPlayTime = Time.realtimeSinceStartup;
			return true;
		}
	}
}
