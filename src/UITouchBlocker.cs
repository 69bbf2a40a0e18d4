/*
 * Debounces UI clicks across the whole app. TryLock succeeds only when no forced lock is held and
 * at least 0.4 seconds and 5 rendered frames have passed since its last success. Unlock moves both
 * start points back so the next TryLock passes at once. Forced locks nest as a counter that never
 * drops below zero.
 */
using UnityEngine;

public static class UITouchBlocker
{
	static int postLockCount = 0;

	static private float beginTime = -10;
	static private float blockTime = 0.4f;

	static private int beginFrame = -10;
	static private int blockFrame = 5;

	static private string blockName { get; set; }

	static public void Unlock()
	{
		beginTime = Time.realtimeSinceStartup - blockTime - 10;
		beginFrame = Time.renderedFrameCount - blockFrame;
	}

    static public bool TryLock(string i_name = "")
    {
		if (0 < postLockCount) return false;
		// For example, a success at 12.0 seconds blocks every TryLock until 12.4 seconds, and the
		// frame check must also pass.
		if (Time.realtimeSinceStartup - beginTime < blockTime) return false;
		if (Time.renderedFrameCount - beginFrame < blockFrame) return false;

		blockName = i_name;
		beginTime = Time.realtimeSinceStartup;
		beginFrame = Time.renderedFrameCount;
		
		return true;
	}

	static public void ForcedtLock()
	{
		++postLockCount;
	}

	static public void ForcedUnlock()
	{
		if (0 < postLockCount)
		{
			--postLockCount;
		}
	}
}
