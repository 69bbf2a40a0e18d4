/// <summary>
/// Number parsing for the text fields of native answers; missing or non-numeric text gives 0.
/// </summary>
public static class StringUtility
{
	public static int Str2Int(string i_text)
	{
		int value;
		return int.TryParse(i_text, out value) ? value : 0;
	}

	public static long Str2Long(string i_text)
	{
		long value;
		return long.TryParse(i_text, out value) ? value : 0;
	}
}
