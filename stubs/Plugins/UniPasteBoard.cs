// Stands for the UniPasteBoard plug-in (the iOS/Android system clipboard); here the clipboard is a string kept in memory.
public static class UniPasteBoard
{
	static string s_text = string.Empty;

	public static string GetClipBoardString()
	{
		return s_text;
	}

	public static void SetClipBoardString(string text)
	{
		s_text = text ?? string.Empty;
	}
}
