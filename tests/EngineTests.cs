using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EngineTests
{
	static void NewScene()
	{
		EngineHost.Reset();
		Program.Setup(Program.FindRoot());
		EngineHost.LoadFirstScene("EngineTest");
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	class Recorder : MonoBehaviour, RootScript.ISceneInitializer
	{
		public static List<string> log = new List<string>();
		public void InitializeScene() { log.Add("init"); }
		void Update() { log.Add("update"); }
		void OnDestroy() { log.Add("destroy"); }
	}

	[Fact]
	public void FrameLoopRunsAwakeStartUpdateDestroyAndKeepsDontDestroyOnLoad()
	{
		NewScene();
		// RootScript keys itself by scene in Awake: only an Awake run by AddComponent makes the root usable at once.
		GameObject root = new GameObject("RootScript");
		root.AddComponent<RootScript>();
		RootScript.Register(root);
		Assert.True(RootScript.ContainsKey<GameObject>());
		Assert.Single(Object.FindObjectsOfType<RootScript>());

		// SceneInitHelper runs its initializers in Start and destroys its object: Start comes before the
		// first Update, the destroy waits for the frame's end, and no Update follows it.
		Recorder.log.Clear();
		GameObject helperObject = new GameObject("helper");
		SceneInitHelper helper = helperObject.AddComponent<SceneInitHelper>();
		helper.initializers.Add(helperObject.AddComponent<Recorder>());
		EngineHost.RunFrame(0.1f);
		EngineHost.RunFrame(0.1f);
		Assert.Equal(new[] { "init", "update", "destroy" }, Recorder.log);
		Assert.True(helperObject == null);

		// CheckServiceStatusObject keeps itself (DontDestroyOnLoad in Start) across a level load; the root does not stay.
		typeof(RootScript).Assembly.GetType("CheckServiceStatusObject").GetMethod("Create").Invoke(null, null);
		EngineHost.RunFrame(0.1f);
		Application.LoadLevel("EngineTest2");
		EngineHost.RunFrame(0.1f);
		Assert.Equal("EngineTest2", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("CheckServiceStatusObject"));
		Assert.True(root == null);
	}

	[Fact]
	public void CoolTimeSpriteWaitsScaledSecondsAndStopsItsFadeByName()
	{
		NewScene();
		GameObject go = new GameObject("cooltime");
		go.SetActive(false);
		UICoolTimeSprite sprite = go.AddComponent<UICoolTimeSprite>();
		sprite.backgroundSprite = Scenes.Child(go, "bg", true).AddComponent<UISprite>();
		sprite.scaleEffectList.Add(new UICoolTimeSprite.ScaleEffect { duration = 0.5f, scale = new Vector3(2f, 2f, 2f) });
		sprite.scaleEffectList.Add(new UICoolTimeSprite.ScaleEffect { duration = 0.5f, scale = Vector3.one });
		Time.timeScale = 0.5f;
		go.SetActive(true);

		// The second step starts when WaitForSeconds(0.5) is over in scaled time: 10 frames of 0.1 s at half speed.
		TweenScale tween = go.GetComponent<TweenScale>();
		for (int i = 0; i < 9; ++i) EngineHost.RunFrame(0.1f);
		Assert.Equal(new Vector3(2f, 2f, 2f), tween.to);
		for (int i = 0; i < 2; ++i) EngineHost.RunFrame(0.1f);
		Assert.Equal(Vector3.one, tween.to);

		// Below the threshold the background fades (started by name); above it the fade is stopped by name.
		sprite.coolTime = 3f;
		for (int i = 0; i < 3; ++i) EngineHost.RunFrame(0.1f);
		Assert.True(sprite.backgroundSprite.alpha < 1f);
		sprite.coolTime = 10f;
		for (int i = 0; i < 3; ++i) EngineHost.RunFrame(0.1f);
		Assert.Equal(1f, sprite.backgroundSprite.alpha);
	}

	static IEnumerator Child(List<string> log, string name)
	{
		log.Add(name);
		yield return null;
		yield return new WaitForEndOfFrame();
		log.Add(name + " done");
	}

	static IEnumerator Parent(List<string> log)
	{
		yield return Child(log, "raw");
		yield return RootScript.StartRootCoroutine(Child(log, "started"));
		yield return "result";
		log.Add("never");
	}

	[Fact]
	public void TypedCoroutineWaitsForNestedCoroutinesAndDiesWithItsObject()
	{
		NewScene();
		var log = new List<string>();
		RootScript root = new GameObject("RootScript").AddComponent<RootScript>();
		CoroutineExention.Coroutine<string> call = CoroutineExention.MonoBehaviorExt.StartCoroutine<string>(root, Parent(log));
		Assert.Null(call.Value);
		for (int i = 0; i < 5; ++i) EngineHost.RunFrame(0.1f);
		Assert.Equal(new[] { "raw", "raw done", "started", "started done" }, log);
		Assert.Equal("result", call.Value);

		log.Clear();
		RootScript.StartRootCoroutine(Child(log, "orphan"));
		Object.DestroyImmediate(root.gameObject);
		for (int i = 0; i < 3; ++i) EngineHost.RunFrame(0.1f);
		Assert.Equal(new[] { "orphan" }, log);
	}

	[Fact]
	public void FacingMathsOfTheBattleHelpers()
	{
		NewScene();
		// NorvariaExtension.RotateTowards turns the forward by at most the given angle a call.
		Transform unit = new GameObject("unit").transform;
		unit.RotateTowards(Vector3.right, Mathf.PI / 4f, 0f);
		Assert.True(Vector3.Distance(new Vector3(1f, 0f, 1f).normalized, unit.forward) < 1e-4f);
		Assert.True(Mathf.Abs(unit.eulerAngles.y - 45f) < 1e-3f);
		unit.RotateTowards(Vector3.right, Mathf.PI, 0f);
		Assert.True(Vector3.Distance(Vector3.right, unit.forward) < 1e-4f);

		// FixedTransformParent holds a world rotation whatever its parent's, at a distance along it.
		GameObject parent = new GameObject("parent");
		parent.transform.position = new Vector3(1f, 2f, 3f);
		parent.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		GameObject shadow = Scenes.Child(parent, "shadow", true);
		Component fixedParent = shadow.AddComponent(typeof(RootScript).Assembly.GetType("FixedTransformParent"));
		Set(fixedParent, "distanceFromParent", 2f);
		Set(fixedParent, "eulerRotation", new Vector3(90f, 0f, 0f));
		EngineHost.RunFrame(0.1f);
		Assert.True(Vector3.Distance(new Vector3(1f, 0f, 3f), shadow.transform.position) < 1e-4f);
		Assert.True(Vector3.Distance(Vector3.down, shadow.transform.forward) < 1e-4f);
		Assert.True(Vector3.Distance(new Vector3(0f, -2f, 0f), parent.transform.InverseTransformPoint(shadow.transform.position)) < 1e-4f);
	}
}
