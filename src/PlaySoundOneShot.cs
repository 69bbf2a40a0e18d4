using UnityEngine;

/// <summary>
/// Plays one audio record once on an AudioManager channel each time Play is called; a sound set on
/// a panel in the editor.
/// </summary>
public class PlaySoundOneShot : MonoBehaviour
{
	public string audioInfoName;
	public eAudioChannel channel = eAudioChannel.Channel_1;

	public void Play()
	{
		AudioManager.instance.PlayOneShot((int)channel, audioInfoName);
	}
}
