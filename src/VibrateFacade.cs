/*
 * Routes vibration requests through two GameOption switches, one for notifications and one for
 * battle. When the matching switch is on, it starts a root coroutine that asks PlatformService to
 * vibrate for the given seconds, converted to milliseconds.
 */
using UnityEngine;
using System.Collections;

public class VibrateFacade
{
    /// <summary>
    /// Reads and writes GameOption.notifyVibrate itself, so it keeps no copy of its own.
    /// </summary>
    static public bool enableNotifyVibrate
    {
        get { return GameOption.notifyVibrate; }
        set { GameOption.notifyVibrate = value; }
    }

    static public bool enableBattleVibrate
    {
        get { return GameOption.battleVibrate; }
        set { GameOption.battleVibrate = value; }
    }

    static public void VibrateNotify(float i_fTime = 2.0f)	// the levels' end of a stage: two seconds
    {
        // Vibrate normally.
        if (enableNotifyVibrate == false) return;

        RootScript.StartRootCoroutine(Coroutine_Vibrate(i_fTime));
    }

    static public void VibrateBattle(float i_fTime)
    {
        // Vibrate normally.
        if (enableBattleVibrate == false) return;

        RootScript.StartRootCoroutine(Coroutine_Vibrate(i_fTime));
    }

    static IEnumerator Coroutine_Vibrate(float i_fTime)
    {
        // The cast truncates, so 2.0f becomes 2000 ms and 0.0015f becomes 1 ms.
        PlatformService.instance.Vibrate((long)(i_fTime * 1000));
        yield break;
    }
}
