/// <summary>
/// Remaining times as clock text; a negative time reads as zero.
/// </summary>
public static class TimeHelper
{
	/// <summary>
	/// "hh:mm:ss" with hours counted past a day, e.g. 93784 gives "26:03:04".
	/// </summary>
	public static string StringFromSeconds(int i_seconds)
	{
		if (i_seconds < 0)
			i_seconds = 0;
		return string.Format("{0:D2}:{1:D2}:{2:D2}", i_seconds / 3600, i_seconds / 60 % 60, i_seconds % 60);
	}

	/// <summary>
	/// Like StringFromSeconds, but "mm:ss" under an hour, e.g. 125 gives "02:05".
	/// </summary>
	public static string StringFromSeconds2(int i_seconds)
	{
		if (i_seconds < 3600)
			return string.Format("{0:D2}:{1:D2}", System.Math.Max(i_seconds, 0) / 60, System.Math.Max(i_seconds, 0) % 60);
		return StringFromSeconds(i_seconds);
	}
}
