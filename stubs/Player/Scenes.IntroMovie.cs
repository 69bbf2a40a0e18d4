// The scene "IntroMovie": the UI root its panel waits for, the undo stack the panels shown on resume
// use, and the movie panel, which plays the movie (a device call) and goes on when the app resumes.
using UnityEngine;

public static partial class Scenes
{
	static partial void IntroMovie()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<PanelRoot>();
		GameObject anchor = Child(uiRoot, "Anchor_Center", true);
		new GameObject("UndoRoot").AddComponent<UndoRoot>();
		Child(anchor, "UIPanel_MoviePlayer", true).AddComponent<UIPanel_MoviePlayer>();
	}
}
