/*
 * Plays background music on two AudioSources that take turns, cross-fading from the playing one to
 * the other, plus a third source for one-shot effects. Play fades out the current channel, flips
 * currentChannel, starts the clip there and fades it in. Stop only fades out and flips. Each
 * channel holds at most one running fade coroutine, which is replaced when a new fade starts on
 * that channel.
 */
using UnityEngine;
using System.Collections;


class IntroSequenceBGM: MonoBehaviour 
{
  const int maxChannelCount = 2;
  AudioSource[] channels;
  Coroutine[] channelFades = new Coroutine[maxChannelCount];

  int currentChannel = 0;

  AudioSource fxChannel;
  void Awake()
  {
    // Registers itself so RootScript.Get<IntroSequenceBGM>() in the other intro scripts reaches
    // this instance.
    RootScript.Register<IntroSequenceBGM>(this);

    channels = new AudioSource[maxChannelCount];
    for(int index = 0; index < maxChannelCount; ++index)
    {
      var newChannel = gameObject.AddComponent<AudioSource>();
      newChannel.playOnAwake = false;
      channels[index] = newChannel;
    }

    fxChannel = gameObject.AddComponent<AudioSource>();
    fxChannel.playOnAwake = false;
  }

  void switchChannel()
  {
    currentChannel = (currentChannel + 1) % maxChannelCount;
  }

  private void startChannelFade(IEnumerator fade)
  {
    // Stopping the earlier coroutine on the same channel keeps two fades from fighting over its
    // volume.
    if(channelFades[currentChannel] != null)
    {
      StopCoroutine(channelFades[currentChannel]);
    }
    channelFades[currentChannel] = StartCoroutine(fade);
  }

  public void Stop(float fadeInDuration = 0f)
  {
    // The duration passed in is used for the fade-out; the next Play then uses the other channel.
    startChannelFade(Coroutine_FadeOutCurrent(fadeInDuration)); 
    switchChannel();
  }

  public void Play(AudioClip i_clip, bool i_isLoop, float fadeInDuration = 0f)
  {
    // When muted, whatever is already playing keeps playing unchanged.
    if(GameOption.muteChannel0)
    {
      return;
    }

    // StartCoroutine runs the fade body up to its first yield right away, so
    // Coroutine_FadeOutCurrent captures the old channel before switchChannel moves currentChannel.
    // The fade-in below then captures the new channel.
    startChannelFade(Coroutine_FadeOutCurrent(fadeInDuration)); 
    switchChannel();

    channels[currentChannel].loop = i_isLoop;

    channels[currentChannel].clip = i_clip;
    channels[currentChannel].Play();

    startChannelFade(Coroutine_FadeIn(fadeInDuration)); 
  }

  public void PlayOnce(AudioClip i_clip, float volume = 1)
  {
    if(GameOption.muteChannel0)
    {
      return;
    }

    // One-shots use their own source, so they never interrupt or get cut by the music cross-fades.
    fxChannel.PlayOneShot(i_clip, volume);
  }

  IEnumerator Coroutine_FadeOutCurrent(float duration)
  {
    var oldChannel = channels[currentChannel];
    // A zero or negative duration stops the channel immediately.
    if(duration <= 0)
    {
      oldChannel.Stop();
      yield break; 
    }

    foreach(var factor in Loops.LinearFactor(duration, 1))
    {
      oldChannel.volume = 1 - factor;
      yield return null;
    }

    oldChannel.Stop();
  }

  IEnumerator Coroutine_FadeIn(float duration)
  {
    var newChannel = channels[currentChannel];
    if(duration <= 0)
    {
      newChannel.volume = 1;
      yield break; 
    }

    foreach(var factor in Loops.LinearFactor(duration, 1))
    {
      newChannel.volume = factor;
      yield return null;
    }
  }
}
