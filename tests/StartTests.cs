/*
 * Runs the "Splash" scene until it hands over to "Patch", with a limit of 2000 frames of 0.05 s.
 * It then checks that the screen size was stored in GameKernel.Document and that the splash panel
 * is gone.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashFadesThenLoadsPatchWithScreenSize()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		EngineHost.LoadFirstScene("Splash");
		Assert.Equal("Splash", Application.loadedLevelName);

		for (int frame = 0; frame < 2000 && Application.loadedLevelName == "Splash"; ++frame)
			EngineHost.RunFrame(0.05f);

		Assert.Equal("Patch", Application.loadedLevelName);
		Assert.Equal(Screen.width, GameKernel.Document.GetINT("screen_width"));
		Assert.Equal(Screen.height, GameKernel.Document.GetINT("screen_height"));
		Assert.Null(GameObject.Find("UIPanel_Splash"));
	}
}
