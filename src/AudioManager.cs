/*
 * Plays sounds on AudioSource channels that Start adds to this object, and writes volume and mute
 * changes through to GameOption. Callers name an audio info entry: SelectAudioClipName picks one
 * of its space-separated names at random, looks it up in Table_Audio_Info and filters it by
 * permission layer. LoadAudioClip then gets the clip from ResourceManager. Channel calls with a
 * number at or above the channel count do nothing, or read as false or zero. PlayFx plays on a
 * caller's AudioSource instead, throttled per name, and LateUpdate keeps this object on the
 * player's position, turned to the camera's yaw.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// Unity constructs the component, so instance stays null until then, and the getter never
	/// creates one.
	/// </summary>
	private AudioManager()
	{
		AudioManager._instance = this;
	}

	public static AudioManager instance
	{
		get
		{
			return AudioManager._instance;
		}
	}

	public float volume
	{
		get
		{
			return AudioListener.volume;
		}
		set
		{
			// Sets the global AudioListener volume, which scales every source, and stores it in
			// GameOption.
			AudioListener.volume = value;
			GameOption.volume = value;
		}
	}

	public bool mute
	{
		get
		{
			return AudioListener.pause;
		}
		set
		{
			// Pausing the AudioListener halts all audio rather than muting one channel.
			AudioListener.pause = value;
			GameOption.mute = value;
		}
	}

	public bool muteFx
	{
		get
		{
			return GameOption.muteChannelFx;
		}
		set
		{
			// Stored only in GameOption: PlayFx reads it on each call, and the channel sources are
			// untouched.
			GameOption.muteChannelFx = value;
		}
	}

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

	public bool isStarted { get; private set; }

	private void Start()
	{
		// channelCount is read only here, so changing it after Start adds no sources.
		for (int i = 0; i < this.channelCount; i++)
		{
			AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
			audioSource.playOnAwake = false;
			this.m_listAudioSource.Add(audioSource);
		}
		this.volume = GameOption.volume;
		// Channel 0 always starts at 0.65, overwriting the stored volume. With the default two
		// channels, the channel 2 calls below return without effect.
		this.SetChannelVolume(0, 0.65f);
		this.SetChannelVolume(1, GameOption.volumeChannel1);
		this.SetChannelVolume(2, GameOption.volumeChannel2);
		this.fxVolume = GameOption.volumeChannelFx;
		this.mute = GameOption.mute;
		this.MuteChannel(0, GameOption.muteChannel0);
		this.MuteChannel(1, GameOption.muteChannel1);
		this.MuteChannel(2, GameOption.muteChannel2);
		this.muteFx = GameOption.muteChannelFx;
		this.isStarted = true;
	}

	private void OnDestroy()
	{
	}

	private void LateUpdate()
	{
		// Unity's null comparison also catches a destroyed target, so the search by name runs
		// again each frame until an object named Player exists.
		if (null == this.targetObject)
		{
			this.targetObject = GameObject.Find("Player");
			if (null == this.targetObject)
			{
				return;
			}
		}
		base.transform.position = this.targetObject.transform.position;
		Vector3 zero = Vector3.zero;
		// Only the camera's yaw is copied; pitch and roll stay zero.
		zero.y = Camera.main.transform.rotation.eulerAngles.y;
		base.transform.rotation = Quaternion.Euler(zero);
	}

	/// <summary>
	/// A per-name throttle: a new name is recorded and allowed, and a known name is allowed only
	/// when more than 0.1 s of real time has passed since its last allowed play.
	/// </summary>
	private bool IsPlay(string i_audioInfoName)
	{
		if (this.m_dictionaryPlayAudioInfo.ContainsKey(i_audioInfoName))
		{
			return this.m_dictionaryPlayAudioInfo[i_audioInfoName].IsPlay();
		}
		this.m_dictionaryPlayAudioInfo.Add(i_audioInfoName, new AudioManager.PlayAudioInfo(i_audioInfoName));
		return true;
	}

	private string SelectAudioClipName(string i_stringAudioInfoName, string i_stringPermissionLayer)
	{
		if (string.IsNullOrEmpty(i_stringAudioInfoName))
		{
			Debug.LogWarning("LoadAudioClip - i_stringAudioInfoName == null");
			return null;
		}
		string[] array = i_stringAudioInfoName.Split(new char[]
		{
			' '
		});
		// Random.Range with integers excludes the maximum, so "a b c" picks index 0, 1 or 2 with
		// equal chance.
		int num = Random.Range(0, array.Length);
		Record_Audio_Info record_Audio_Info = GameKernel.GameDatabase.FindRecord("Table_Audio_Info", array[num]) as Record_Audio_Info;
		if (record_Audio_Info == null)
		{
			Debug.LogWarning("LoadAudioClip - Find failed!! Record_Audio_Info : " + array[num]);
			return null;
		}
		// A record with a PermissionLayer is returned only when one of its space-separated names
		// equals i_stringPermissionLayer. Play and PlayOneShot pass null, which matches none, so
		// such records never play through them.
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

	private AudioClip LoadAudioClip(string i_stringAudioClipName, bool i_cachingAudio = true)
	{
		AudioClip audioClip = ResourceManager.instance.CreateObject<AudioClip>(i_stringAudioClipName, null, Vector3.zero);
		if (null == audioClip)
		{
			return null;
		}
		return audioClip;
	}

	public void MuteChannel(int i_iChannel, bool i_isMute)
	{
		if (i_iChannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		// Only channels 0 to 2 are stored in GameOption; a higher existing channel is muted but
		// not saved.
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
		this.m_listAudioSource[i_iChannel].mute = i_isMute;
	}

	public bool IsMuteChannel(int i_iChannel)
	{
		return i_iChannel < this.m_listAudioSource.Count && this.m_listAudioSource[i_iChannel].mute;
	}

	public bool IsPlaying(int i_iChannel)
	{
		return i_iChannel < this.m_listAudioSource.Count && this.m_listAudioSource[i_iChannel].isPlaying;
	}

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

	public float GetChannelVolume(int i_iChannel)
	{
		return (i_iChannel >= this.m_listAudioSource.Count) ? 0f : this.m_listAudioSource[i_iChannel].volume;
	}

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
		// Replaces whatever clip the channel was playing.
		this.m_listAudioSource[i_iCnannel].loop = i_isLoop;
		this.m_listAudioSource[i_iCnannel].clip = audioClip;
		this.m_listAudioSource[i_iCnannel].Play();
	}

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
		// A one-shot layers over the channel's current clip without changing its clip or its loop
		// setting.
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
		// Convert.ToInt32 yields the enum's underlying value, so eChannel.Hero plays on channel 2
		// and Channel.UI on channel 1.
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
		// The throttle runs before clip selection, so a call that then finds no clip still counts
		// as a play.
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
		// Each play overwrites the source's volume with fxVolume.
		i_audioSource.volume = this.fxVolume;
		i_audioSource.PlayOneShot(audioClip);
	}

	public void Stop(int i_iCnannel)
	{
		if (i_iCnannel >= this.m_listAudioSource.Count)
		{
			return;
		}
		this.m_listAudioSource[i_iCnannel].Stop();
	}

	private static AudioManager _instance;

	public GameObject targetObject;

	/// <summary>
	/// The number of AudioSource channels Start creates; channel numbers run from 0 to channelCount
	/// - 1.
	/// </summary>
	public int channelCount = 2;

	private List<AudioSource> m_listAudioSource = new List<AudioSource>();

	/// <summary>
	/// Throttle state per audio info name, added by IsPlay and not removed in this class.
	/// </summary>
	private Dictionary<string, AudioManager.PlayAudioInfo> m_dictionaryPlayAudioInfo = new Dictionary<string, AudioManager.PlayAudioInfo>();

	public class PlayAudioInfo
	{
		public PlayAudioInfo(string i_audioInfoName)
		{
			this.audioInfoName = i_audioInfoName;
			this.lastPlayTime = Time.realtimeSinceStartup;
		}

		public string audioInfoName { get; protected set; }

		public float lastPlayTime { get; protected set; }

		public bool IsPlay()
		{
			// Example: after a play allowed at 5.00 s, a call at 5.08 s is refused and does not
			// move lastPlayTime, so a call at 5.12 s is allowed.
			if (Time.realtimeSinceStartup - this.lastPlayTime <= 0.1f)
			{
				return false;
			}
			this.lastPlayTime = Time.realtimeSinceStartup;
			return true;
		}
	}
}
