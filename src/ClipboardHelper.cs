using UnityEngine;

/// <summary>
/// Exposes the system clipboard as a static Text property that reads and writes through
/// UniPasteBoard.
/// </summary>
public class ClipboardHelper {
	public static string Text {
		get {
			return UniPasteBoard.GetClipBoardString();
		}
		set {
			UniPasteBoard.SetClipBoardString(value);
		}
	}
}
