// The scene "IntroSenario": IntroSequenceSceneMain plays its sequence prefabs one after another,
// each with the next line of UIPanel_IntroSequenceText, over blank art, then goes on to "Patch".
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static partial void IntroSenario()
	{
		// The prefabs the scene points at, kept out of play under an inactive holder.
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);

		new GameObject("IntroSequenceBGM").AddComponent("IntroSequenceBGM");

		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<PanelRoot>();
		GameObject anchor = Child(uiRoot, "Anchor_Center", true);
		GameObject[] texts = new GameObject[4];
		for (int i = 0; i < texts.Length; ++i)
		{
			texts[i] = Child(prefabs, "IntroText" + (i + 1), true);
			Wire(IntroSet(texts[i].AddComponent<UIControl_SequenceText>(), "textKey", "IntroSequence.Text." + (i + 1)));
		}
		IntroSet(Child(anchor, "UIPanel_IntroSequenceText", true).AddComponent<UIPanel_IntroSequenceText>(), "prefabNodes", texts);

		// 1: the sky castle among clouds and birds, with the first music.
		GameObject sky = IntroSequence(prefabs, "Sequence_Sky", 8.0f, 0.0f);
		IntroPiece(sky, "SkyCastle", "IntroSequenceSkyCastle");
		IntroPiece(sky, "SkyCastleZoom", "IntroSequenceSceneScale", "steps", new[] {
			new IntroSequenceSceneScale.ScaleInfo(),
			new IntroSequenceSceneScale.ScaleInfo { scaleType = IntroSequenceSceneScale.ScaleType.Sin, duration = 4.0f, targetScale = new Vector3(1.5f, 1.5f, 1.0f) } });
		IntroPiece(sky, "SkyCloud", "IntroSequenceSkyCloud", "durationMove", 2.0f, "scaleChange", new Vector3(2.0f, 2.0f, 1.0f), "alphaChange", 0.0f);
		GameObject bird = IntroPiece(prefabs, "Bird", "IntroSequenceBird").gameObject;
		bird.AddComponent<tk2dSpriteAnimator>();
		IntroPiece(sky, "BirdSpawn", "IntroSequenceBirdSpawn", "prefabBird", bird);
		IntroPiece(sky, "CloudStream", "IntroSequenceObjectGenerator", "prefab", IntroPiece(prefabs, "Cloud", "IntroSequenceCloudStream").gameObject, "repeatDelayMin", 1.0f, "repeatDelayMax", 2.0f);
		IntroPiece(sky, "BGM", "IntroSequenceBGMSource", "clipBGM", new AudioClip { name = "Intro_BGM" });

		// 2: the storm, entered through a dark flow.
		GameObject line = IntroPiece(prefabs, "DarkFlowLine", "IntroSequenceDarkFlowLine").gameObject;
		line.AddComponent<TrailRenderer>();
		GameObject flow = IntroPiece(prefabs, "DarkFlowTransition", "IntroSequenceDarkFlowTransition", "prefab", line, "targetCenter", new Vector3(0.0f, -300.0f, 0.0f), "waitTime", 1.0f).gameObject;
		GameObject storm = IntroSequence(prefabs, "Sequence_Storm", 8.0f, 1.0f, flow);
		IntroPiece(storm, "StormCore", "IntroSequenceStormCore", "duration", 4.0f);
		IntroPiece(storm, "Shake", "IntroSequenceShakeObject", "shakeScale", 1.1f);
		IntroPiece(storm, "Rotate", "IntroSequenceRotateRigidbody", "rotationSpeed", 30.0f);
		IntroPiece(storm, "Thunder", "IntroSequenceFxSoundSource", "fxClips", new[] { new AudioClip { name = "Intro_Thunder" } }, "maxRepeatCount", 3, "minEmission", 1.0f, "maxEmission", 1.5f);

		// 3: the fall: dust, floating stones, a sinking island that fades.
		GameObject fall = IntroSequence(prefabs, "Sequence_Fall", 8.0f, 0.0f);
		IntroPiece(fall, "Dust", "IntroSequenceObjectGenerator", "prefab", IntroPiece(prefabs, "FallingDust", "IntroSequenceFallingDust").gameObject, "repeatDelayMin", 0.5f, "repeatDelayMax", 1.0f);
		IntroPiece(fall, "FloatingStone", "IntroSequenceFloatingStone");
		IntroPiece(fall, "Island", "IntroSequencePathMove", "nodes", new[] {
			new IntroSequencePathMove.PathNode(),
			new IntroSequencePathMove.PathNode { duration = 4.0f, curveType = IntroSequencePathMove.CurveType.Sin, targetPosition = new Vector3(0.0f, -200.0f, 0.0f) } });
		IntroPiece(fall, "IslandFade", "IntroSequenceAlphaSprite", "alphaList", new[] { 1.0f, 0.0f }, "duration", 4.0f);

		// 4: the souls drawn to the centre, as the music fades out.
		GameObject soul = IntroPiece(prefabs, "DragSoul", "IntroSequenceDragSoul").gameObject;
		soul.AddComponent<TrailRenderer>();
		GameObject souls = IntroSequence(prefabs, "Sequence_Souls", 8.0f, 0.0f);
		IntroPiece(souls, "SoulSpawn", "IntroSequenceSoulSpawn", "prefab", soul, "emitAreas", new[] { new Rect(-600.0f, -300.0f, 1200.0f, 600.0f) }, "emitDelayMin", 0.3f, "emitDelayMax", 0.6f);
		IntroPiece(souls, "BGMOff", "IntroSequenceBGMSource", "delay", 3.0f);

		IntroSet(new GameObject("IntroSequenceSceneMain").AddComponent<IntroSequenceSceneMain>(), "prefabs", new[] { sky, storm, fall, souls });
	}

	/// <summary>A sequence prefab: its timer ends it after sceneTime seconds.</summary>
	static GameObject IntroSequence(GameObject prefabs, string name, float sceneTime, float transitionWait, params GameObject[] transitions)
	{
		GameObject sequence = Child(prefabs, name, true);
		IntroSet(sequence.AddComponent<IntroSequenceSceneTimer>(), "sceneTime", sceneTime, "transitionWait", transitionWait, "transitions", transitions);
		return sequence;
	}

	/// <summary>One piece of a sequence: blank art (a sprite and its rigidbody) carrying the named script.</summary>
	static Component IntroPiece(GameObject parent, string name, string script, params object[] fields)
	{
		GameObject piece = Child(parent, name, true);
		piece.AddComponent<Rigidbody>();
		piece.AddComponent<tk2dSprite>();
		return IntroSet(piece.AddComponent(script), fields);
	}

	/// <summary>Sets a script's serialized fields, given as name, value pairs, as the scene file holds them.</summary>
	static T IntroSet<T>(T script, params object[] fields) where T : Component
	{
		for (int i = 0; i < fields.Length; i += 2)
			script.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(script, fields[i + 1]);
		return script;
	}
}
