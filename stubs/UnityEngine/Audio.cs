// Stand-in for Unity's audio: sources play silently but keep their state and time (a clip plays for its length).
namespace UnityEngine
{
	/// <summary>
	/// Audio sources produce no sound. Playback is only timed against Time.time from start and
	/// pause marks, and isPlaying turns false once the clip's length divided by pitch has passed.
	/// </summary>
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioClip : Object
	{
		float[] data = new float[0];
		public int samples, channels = 1, frequency = 44100;
		public bool isReadyToPlay = true;
		public float length { get { return frequency > 0 && channels > 0 ? (float)samples / frequency : 0f; } }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
		{
			return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
		}
		public bool GetData(float[] d, int offsetSamples) { for (int i = 0; i < d.Length && offsetSamples * channels + i < data.Length; i++) d[i] = data[offsetSamples * channels + i]; return true; }
		public bool SetData(float[] d, int offsetSamples) { for (int i = 0; i < d.Length && offsetSamples * channels + i < data.Length; i++) data[offsetSamples * channels + i] = d[i]; return true; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f, panLevel = 1f, pan, spread, dopplerLevel = 1f, minDistance = 1f, maxDistance = 500f;
		public bool loop, mute, playOnAwake = true, ignoreListenerVolume, ignoreListenerPause, bypassEffects, bypassListenerEffects, bypassReverbZones;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		float startedAt = -1f, pausedAt = -1f;

		public float time
		{
			get { return startedAt < 0 ? 0f : (pausedAt >= 0 ? pausedAt : Time.time) - startedAt; }
			set { startedAt = (pausedAt >= 0 ? pausedAt : Time.time) - value; }
		}
		public int timeSamples { get { return clip == null ? 0 : (int)(time * clip.frequency); } set { if (clip != null) time = (float)value / clip.frequency; } }
		public bool isPlaying
		{
			get { return startedAt >= 0 && pausedAt < 0 && clip != null && (loop || Time.time - startedAt < clip.length / Mathf.Max(Mathf.Abs(pitch), 0.01f)); }
		}
		public void Play() { startedAt = Time.time; pausedAt = -1f; }
		/// <summary>
		/// The delay is ignored and playback starts at once, unlike Unity, which waits that many
		/// samples.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { startedAt = Time.time + delay; pausedAt = -1f; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
		public void Stop() { startedAt = -1f; pausedAt = -1f; }
		public void Pause() { if (startedAt >= 0 && pausedAt < 0) pausedAt = Time.time; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
	}
}
