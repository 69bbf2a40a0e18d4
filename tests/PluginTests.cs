/*
 * Drives two UI components in a freshly reset "PluginTest" scene. The first test checks that a
 * panel's show and hide tweens move it between its shown and hidden positions, and that only y
 * changes. The second checks that a draggable list keeps a fixed pool of row objects and reassigns
 * their indices and positions as it scrolls. NewScene resets the engine before each test, so state
 * from the other test cannot leak in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class PluginTests
{
	static void NewScene()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		EngineHost.LoadFirstScene("PluginTest");
	}

	[Fact]
	public void MoveTweenPanelSlidesInOnShowAndOutOnHide()
	{
		NewScene();
		GameObject go = new GameObject("panel");
		go.transform.localPosition = new Vector3(0f, 0f, 5f);
		go.AddComponent<TweenPosition>();
		UIShowHidePanelMoveTween panel = go.AddComponent<UIShowHidePanelMoveTween>();
		// positionHide is not public, so it is set through reflection before the first frame runs.
		// That first frame must already place the panel at the hidden spot, keeping its own z of
		// 5.
		typeof(UIShowHidePanelMoveTween).GetField("positionHide", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(panel, new Vector3(0f, -400f, 0f));
		EngineHost.RunFrame(0.05f);
		Assert.Equal(new Vector3(0f, -400f, 5f), go.transform.localPosition);

		bool began = false;
		panel.onShowBegin = () => began = true;
		panel.Show();
		Assert.True(began);
		// After 0.15 s the panel must be strictly between hidden and shown. After 0.35 s in total
		// it must rest exactly at the shown position, so the tween has to finish within that
		// window.
		for (int i = 0; i < 3; ++i) EngineHost.RunFrame(0.05f);
		Assert.InRange(go.transform.localPosition.y, -399f, -1f);
		for (int i = 0; i < 4; ++i) EngineHost.RunFrame(0.05f);
		Assert.Equal(new Vector3(0f, 0f, 5f), go.transform.localPosition);

		panel.Hide();
		for (int i = 0; i < 7; ++i) EngineHost.RunFrame(0.05f);
		Assert.Equal(new Vector3(0f, -400f, 5f), go.transform.localPosition);
	}

	[Fact]
	public void DraggablePanel2KeepsAPoolOfRowsAndPagesThemAsTheListScrolls()
	{
		NewScene();
		GameObject drag = new GameObject("drag");
		UIPanel clip = drag.AddComponent<UIPanel>();
		// The 300 in the last component matches the visible height the test relies on below: three
		// rows of 100 fit, and a fourth is pooled.
		clip.clipRange = new Vector4(0f, -100f, 200f, 300f);
		UIDraggablePanel2 list = drag.AddComponent<UIDraggablePanel2>();
		list.Grid = Scenes.Child(drag, "grid", true).AddComponent<UIGrid>();
		list.Grid.arrangement = UIGrid.Arrangement.Vertical;
		list.Grid.cellHeight = 100f;
		list.TemplatePrefab = new GameObject("row");
		list.TemplatePrefab.AddComponent<cUIScrollListBase>();
		list.TemplatePrefab.SetActive(false);

		var shown = new Dictionary<GameObject, int>();
		// The callback stores the latest index handed to each row object. So shown.Count is the
		// size of the pool, and its values are the indices currently displayed.
		list.StartCoroutine(list.Coroutine_Init(20, (item, index) => shown[item.Target] = index, new WaitForEndOfFrame()));
		EngineHost.RunFrame(0.05f);
		Assert.True(list.InitComplete);
		// Three rows show in 300 of height; one more is kept to scroll in.
		Assert.Equal(new[] { 0, 1, 2, 3 }, shown.Values.OrderBy(i => i));

		// Scrolling up by 250 moves rows 0 and 1 fully out of view. The same four objects must
		// then carry indices 2 to 5, with none added.
		list.MoveRelative(new Vector3(0f, 250f, 0f));
		EngineHost.RunFrame(0.05f);
		Assert.Equal(4, shown.Count);
		Assert.Equal(new[] { 2, 3, 4, 5 }, shown.Values.OrderBy(i => i));
		foreach (var row in shown)
		{
			// Each row sits 100 below the one before it, so index 4 must be at y = -400, and its
			// list item must report that same index.
			Assert.Equal(-100f * row.Value, row.Key.transform.localPosition.y);
			Assert.Equal(row.Value, row.Key.GetComponent<cUIScrollListBase>().ListItem.Index);
		}
	}
}
