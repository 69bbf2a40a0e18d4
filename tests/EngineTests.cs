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
