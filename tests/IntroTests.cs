/*
 * Runs the "IntroSenario" scene frame by frame and records every UILabel text seen on the way,
 * then checks that the scene handed over to "Patch" after showing all four intro locale lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void IntroScenarioShowsEachLineOfItsTextThenLoadsPatch()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		EngineHost.LoadFirstScene("IntroSenario");

		var texts = new HashSet<string>();
		// The loop stops at the first frame where the level is no longer the intro scene, with a
		// limit of 2000 frames, which is 100 seconds of game time at 0.05 s each.
		for (int frame = 0; frame < 2000 && Application.loadedLevelName == "IntroSenario"; ++frame)
		{
			foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
				texts.Add(label.text);
			EngineHost.RunFrame(0.05f);
		}

		Assert.Equal("Patch", Application.loadedLevelName);
		for (int line = 1; line <= 4; ++line)
			Assert.Contains(LocaleString.Find("IntroSequence.Text." + line), texts);
	}
}
