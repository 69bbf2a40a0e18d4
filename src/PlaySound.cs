/*
 * On Start, plays the named effect through AudioManager when isPlayOnStart is set, using this
 * object's required AudioSource. An empty name logs a warning and skips the automatic play.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PlaySound : MonoBehaviour
{    
    public string audioInfoName;
    public float delayedPlayTime;
    public bool isPlayOnStart = true; 
    
    void Start()
    {
        if (string.IsNullOrEmpty(audioInfoName))
        {
            Debug.LogWarning("PlaySound-audioInfoName == null");
            return;
        }
      
        if (isPlayOnStart == false)
        {
            return;   
        }

        Play();
    }

    public void Play()
    {
        AudioManager.instance.PlayFx(audioInfoName, audio, 0);
    }
    
    /// <summary>
    /// Waits delayedPlayTime seconds, then calls Play.
    /// </summary>
    private System.Collections.IEnumerator Coroutine_DelayedPlaySound()
    {
        yield return new WaitForSeconds(delayedPlayTime);
        
        Play();
    }
}
