using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class IntroTests
{
	[Fact]
	public void IntroScenarioPlaysEachSequenceWithItsTextThenLoadsPatch()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		EngineHost.LoadFirstScene("IntroSenario");

		var sequences = new List<string>();
		var texts = new HashSet<string>();
		for (int frame = 0; frame < 2000 && Application.loadedLevelName == "IntroSenario"; ++frame)
		{
			foreach (Transform child in GameObject.Find("IntroSequenceSceneMain").transform)
				if (!sequences.Contains(child.name))
					sequences.Add(child.name);
			foreach (UILabel label in Object.FindObjectsOfType<UILabel>())
				texts.Add(label.text);
			EngineHost.RunFrame(0.05f);
		}

		Assert.Equal("Patch", Application.loadedLevelName);
		Assert.Equal(new[] { "Sequence_Sky(Clone)", "Sequence_Storm(Clone)", "Sequence_Fall(Clone)", "Sequence_Souls(Clone)" }, sequences.FindAll(name => name.StartsWith("Sequence_")));
		for (int line = 1; line <= 4; ++line)
			Assert.Contains(LocaleString.Find("IntroSequence.Text." + line), texts);
	}
}
