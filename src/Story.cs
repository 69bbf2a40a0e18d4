using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One stage's story, an object named "Story_Level_" plus the stage number; UIPanel_Story fills
/// its lines from the locale table and plays them at timeScale, over a gray background if set.
/// </summary>
public class Story : MonoBehaviour
{
	public bool grayBackground = true;
	public float timeScale = 0f;
	public List<StoryAction> storyActionList = new List<StoryAction>();
}

/// <summary>
/// One story line: the locale key of its text.
/// </summary>
public class StoryAction
{
	public string commentIndex = string.Empty;
}
