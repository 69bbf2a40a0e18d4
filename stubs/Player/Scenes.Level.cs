// The host's part: the battle scene "Level" and the stage sub-scenes it loads additively, built in
// code with the objects and scripts that the battle's code looks up.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The UI root, the cameras (the main one with the battle camera's preset views) and the scene
	/// state with its in-scene parts: the main battle panel, the comment manager and the HUD root.
	/// </summary>
	static partial void Level()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<PanelRoot>();
		GameObject anchor = Child(uiRoot, "Anchor_Center", true);
		GameObject guiCamera = Child(uiRoot, "Camera", true);
		// NGUI's camera: orthographic, one unit half the screen's height, from -10 to 10, seeing the NGUI layer.
		Camera gui = guiCamera.AddComponent<Camera>();
		gui.orthographic = true;
		gui.orthographicSize = 1f;
		gui.nearClipPlane = -10f;
		gui.farClipPlane = 10f;
		gui.cullingMask = 1 << LayerMask.NameToLayer("NGUI");
		guiCamera.AddComponent<UICamera>();
		new GameObject("UndoRoot").AddComponent<UndoRoot>();

		GameObject root = new GameObject("SceneState_Level");
		root.SetActive(false);
		SceneState_Level state = root.AddComponent<SceneState_Level>();
		state.GUICamera = guiCamera.camera;
		state.mainCameraController = BattleCamera("Main Camera", "MainCamera");
		state.subCameraController = BattleCamera("Sub Camera", "Untagged");
		state.commentManagerLevel = Child(root, "CommentManager_Level", true).AddComponent<CommentManager_Level>();
		state.uiHudRoot = Child(anchor, "HUD", true);
		GameObject main = Child(anchor, "UIPanel_Level_Main", false);
		main.AddComponent<UIPanel>();
		// The touch screen: the main panel's collider covers the screen behind the buttons, so a touch that no button takes goes
		// to its OnPress (the level's input).
		main.layer = LayerMask.NameToLayer("NGUI");
		main.AddComponent<BoxCollider>().size = new Vector3(2f * Screen.width / Screen.height, 2f, 0f);
		state.mainPanel = main.AddComponent<UIPanel_Level_Main>();
		Wire(state);
		Wire(state.mainPanel);
		// The play time label blinks by its alpha tween in the last seconds of a timed battle.
		state.mainPanel.levelNoticePanel.playTimeLabel.gameObject.AddComponent<TweenAlpha>();
		// The party panel's buttons: two party heroes, the friend and a supporter.
		state.mainPanel.playerPanel.heroButtons = new UIButton_Level_Hero[4];
		Wire(state.mainPanel.playerPanel);
		// The mana bar's foreground sprite (its fill places the mana recovery effect).
		UIProgressDefault mpBar = state.mainPanel.playerPanel.playHeroStatus.mpProgressBar;
		GameObject mpForeground = Child(mpBar.gameObject, "Foreground", true);
		mpForeground.AddComponent<UISprite>();
		mpBar.foreground = mpForeground.transform;
		main.SetActive(true);
		if (AudioManager.instance == null)
			new GameObject("AudioManager").AddComponent<AudioManager>();
		ModesLevel(state);
		root.SetActive(true);
	}

	/// <summary>
	/// The battle's prefabs (blank art) with the scripts they carry: the unit prefabs (the party's,
	/// the arena's and the base of each hero in Table_Hero_Info) the unit script and its states (the HUD is made by the code);
	/// a hero's figure its animation clips; the event blocker a hide that keeps it; a world map part its stage flags; the clear and fail panels their giant boss panel; the clear result its tweens and reward cards; the avatar HUD its bar, and no avatar of its own (the
	/// code gives it one).
	/// </summary>
	public static void Prefab(GameObject prefab)
	{
		if (prefab.name == "Player" || prefab.name == "ArenaUnit" || prefab.name == "Avatar_Base")
		{
			Avatar_Unit unit = prefab.GetComponent<Avatar_Unit>();
			UnityEngine.Object.DestroyImmediate(unit.avatarHUD);
			unit.avatarHUD = null;
			foreach (Type stateType in typeof(Avatar).Assembly.GetTypes().Where(t => t.Name.StartsWith("AvatarState_Unit_") && typeof(AvatarState).IsAssignableFrom(t) && !t.IsAbstract))
			{
				// The exact type (GetComponent would take a state derived from it: the damage states derive from the skill state).
				AvatarState state = (AvatarState)(prefab.GetComponents(stateType).FirstOrDefault(c => c.GetType() == stateType) ?? prefab.AddComponent(stateType));
				int priority;
				StatePriorities.TryGetValue(state.ToString().ToLowerInvariant(), out priority);
				state.priority = priority;
				state.overrideSameState = StateOverrides.Contains(state.ToString().ToLowerInvariant());
			}
		}
		if (IsFigure(prefab.name))
		{
			// A hero's figure: on the layer that a touch's raycast picks figures from; its clips, the skills' with their hit
			// ("activate") halfway through.
			prefab.GetComponent<Figure>();
			prefab.layer = LayerMask.NameToLayer("Figure");
			Animation animation = prefab.GetComponent<Animation>();
			foreach (string name in new[] { "IDLE001", "IDLE002", "IDLE003", "MOVE001" })
				animation.AddClip(new AnimationClip { name = name, length = 1f, wrapMode = WrapMode.Loop }, name);
			foreach (string name in new[] { "CHEER001", "DAMAGE001", "DIE001", "STUN001" })
				animation.AddClip(new AnimationClip { name = name, length = 1f }, name);
			foreach (GameKernel.IRecord record in GameKernel.GameDatabase.FindTable("Table_Skill_Info").Values)
				foreach (Action_Info action in ((Record_Skill_Info)record).ActionList)
					if (!string.IsNullOrEmpty(action.AnimationName) && animation.GetClip(action.AnimationName) == null)
					{
						AnimationClip clip = new AnimationClip { name = action.AnimationName, length = action.Length > 0 ? action.Length : 1f };
						clip.AddEvent(new AnimationEvent { functionName = "OnAnimationEvent", stringParameter = "activate", time = clip.length / 2 });
						animation.AddClip(clip, clip.name);
					}
		}
		if (prefab.name == "Panel_UIEventBlocker")
			// The lobby's event blocker is only hidden, never destroyed: a world map flag takes a click while it is there.
			Set(prefab.GetComponent<ShowHideInstantDestroyPanel>(), "disableOnly", true);
		Record_WorldPart worldPart = WorldPart(prefab.name);
		if (worldPart != null)
		{
			// A world map part: a flag for each stage of its map indexes, its button named after the stage.
			for (int index = (int)worldPart.StartMapIndex; index <= (int)worldPart.EndMapIndex; ++index)
			{
				GameObject flagObject = Child(prefab, "Flag_" + index, false);
				UIWorldMap2D_Flag flag = flagObject.AddComponent<UIWorldMap2D_Flag>();
				Set(flag, "index", index);
				flag.spriteIcon = Child(flagObject, "Icon", true).AddComponent<UISprite>();
				flag.button_Flag = Button(flagObject, "Stage_" + index, flagObject, "OnButtonClick");
				flag.button_Flag.AddComponent<TweenScale>();
				flagObject.SetActive(true);
			}
		}
		if (prefab.name == "LevelClearResultPanel")
		{
			// The clear result's three reward cards, each a panel that fades and slides in.
			UIPanel_Level_ClearResult result = prefab.GetComponent<UIPanel_Level_ClearResult>();
			// Its labels and sprites fade and slide in one after another, each by its own tweens.
			foreach (FieldInfo field in typeof(UIPanel_Level_ClearResult).GetFields().Where(f => typeof(UIWidget).IsAssignableFrom(f.FieldType)))
				foreach (Type tween in new[] { typeof(TweenAlpha), typeof(TweenPosition) })
					if (field.GetValue(result) != null && ((Component)field.GetValue(result)).GetComponents(tween).Length == 0)
						((Component)field.GetValue(result)).gameObject.AddComponent(tween);
			for (int i = 0; i < 3; ++i)
			{
				GameObject card = Child(prefab, "RewardCard_" + i, true);
				card.AddComponent<UIPanel>();
				card.AddComponent<TweenAlpha>();
				card.AddComponent<TweenPosition>();
				UIRewardCardItem_Result item = card.AddComponent<UIRewardCardItem_Result>();
				Wire(item);
				result.m_RewardCardResultList.Add(item);
			}
			// Its hero cards are hidden until the level-up shows each (their OnEnable plays it).
			result.m_ClearResultHeroList.ForEach(hero => hero.gameObject.SetActive(false));
		}
		if (prefab.name == "LevelRewardPanel")
		{
			// The round reward's three cards (the reward, the two others), each a panel that fades, slides in and turns over, picked by a tap.
			UIPanel_Level_Reward reward = prefab.GetComponent<UIPanel_Level_Reward>();
			for (int i = 0; i < 3; ++i)
			{
				GameObject card = Child(prefab, "RewardCard_" + i, true);
				card.AddComponent<UIPanel>();
				card.AddComponent<TweenAlpha>();
				card.AddComponent<TweenPosition>();
				card.AddComponent<TweenRotation>();
				card.AddComponent<BoxCollider>();
				UIRewardCardItem item = card.AddComponent<UIRewardCardItem>();
				item.Index = i;
				Wire(item);
				item.sprite_gray.AddComponent<UIPanel>();
				reward.m_RewardCardList.Add(item);
			}
			// The re-roll group that a pick shows in place of Button_OK (auto battle off): the re-roll for gems and its own OK.
			prefab.transform.Find("ReDice").parent = reward.buttons.transform;
			Button(reward.buttons, "OK", prefab, "OnClick_OK");
		}
		if (prefab.name == "LevelClearPanel")
			// The giant boss result is a panel of its own inside the clear panel (and the fail panel).
			prefab.GetComponent<UIPanel_Level_Clear>().Panel_GuildGiantBossResult = Child(prefab, "Panel_GuildGiantBossResult", true).AddComponent<UIPanel>();
		if (prefab.name == "LevelFailPanel")
			prefab.GetComponent<UIPanel_Level_Fail>().Panel_GuildGiantBossResult = Child(prefab, "Panel_GuildGiantBossResult", true).AddComponent<UIPanel>();
		ArenaPrefab(prefab);
		ModesPrefab(prefab);
		DungeonPrefab(prefab);
		if (string.Equals(prefab.name, "UI_HUD_Gold", StringComparison.OrdinalIgnoreCase))
			// The coin's sprite, which its animator plays.
			prefab.GetComponent<UI_HUD_Gold>().goldSpriteAnimator.gameObject.AddComponent<tk2dSprite>();
		if (prefab.name == "UI_AvatarHUD")
		{
			UI_AvatarHUD hud = prefab.GetComponent<UI_AvatarHUD>();
			UnityEngine.Object.DestroyImmediate(hud.avatar);
			hud.avatar = null;
			hud.hpProgressBar.slicedSpriteBar = prefab.GetComponent<tk2dSlicedSprite>();
		}
	}

	/// <summary>The world map part whose prefab this is (Table_WorldMap's bundle.prefab), else null.</summary>
	static Record_WorldPart WorldPart(string name)
	{
		GameKernel.TableBase parts = GameKernel.GameDatabase.FindTable("Table_WorldMap");
		return parts == null ? null : (Record_WorldPart)parts.Values.FirstOrDefault(p => ((Record_WorldPart)p).PrefabName.EndsWith("." + name));
	}

	/// <summary>A figure prefab: one that a hero of Table_Hero_Info names (bundle.prefab).</summary>
	static bool IsFigure(string name)
	{
		GameKernel.TableBase heroes = GameKernel.GameDatabase.FindTable("Table_Hero_Info");
		return heroes != null && heroes.Values.Any(h => ((Record_Hero_Info)h).FigurePrefabName.EndsWith("." + name));
	}

	/// <summary>
	/// The unit states' priorities as the prefab sets them (a state gives way only to a higher one):
	/// moving over idle, the combo attack over moving, a skill over the combo (the controller states'
	/// order), hit reactions over attacks, the stun over those, death over all.
	/// </summary>
	static readonly Dictionary<string, int> StatePriorities = new Dictionary<string, int>
	{
		{ "idle", 0 }, { "specialidle", 10 }, { "cheer", 10 }, { "animation", 10 }, { "movetoposition", 50 }, { "comboattack", 200 },
		{ "skill", 300 }, { "damagelow", 350 }, { "damage", 350 }, { "damagehigh", 400 }, { "knockback", 450 }, { "forcenetknockback", 450 }, { "stun", 500 },
		{ "nocancel", 600 }, { "demagedead", 900 }, { "dead", 1000 },
	};

	/// <summary>The states that start again when entered anew (a next combo step, a new hit, a new stun).</summary>
	static readonly HashSet<string> StateOverrides = new HashSet<string> { "comboattack", "damagelow", "damage", "damagehigh", "knockback", "stun" };

	/// <summary>A camera with the battle camera script and its views: 0, 1 play, 1 fail, 2 clear.</summary>
	static CameraController BattleCamera(string name, string tag)
	{
		GameObject cameraObject = new GameObject(name);
		cameraObject.tag = tag;
		cameraObject.AddComponent<Camera>();
		CameraController controller = cameraObject.AddComponent<CameraController>();
		for (int i = 0; i < 4; ++i)
			controller.presetViewList.Add(new CameraController.View());
		// The shake's object, whose position each step adds to the camera's: at rest at the origin, not under the camera.
		controller.shakeObject = new GameObject(name + " Shake");
		Wire(controller);
		return controller;
	}

	/// <summary>
	/// A stage: the Level subclass its mode names, its start points, the level designs under a
	/// LevelDesignManager (the one the stage names with its spawners) and the pathfinder.
	/// </summary>
	static partial void Stage(string name)
	{
		GameObject root = new GameObject(name);
		root.SetActive(false);
		new GameObject("AstarPath").AddComponent<AstarPath>();
		// The ground, on the layer that a touch's raycast takes as a place to go to (its top at height 0).
		GameObject ground = Child(root, "Ground", true);
		ground.layer = LayerMask.NameToLayer("Nav");
		BoxCollider groundBox = ground.AddComponent<BoxCollider>();
		groundBox.center = new Vector3(0, -0.5f, 0);
		groundBox.size = new Vector3(200, 1, 200);
		Level level = (Level)root.AddComponent(LevelType());
		Wire(level);
		foreach (FieldInfo field in level.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(Transform)))
			((Transform)field.GetValue(level)).position = new Vector3(0, 0, -2);
		ArenaSpawnPoints(level);

		Stage_Info stage = SceneState_Level.instance != null ? SceneState_Level.instance.stageInfo : null;
		if (stage != null && !string.IsNullOrEmpty(stage.LevelDesignName))
		{
			GameObject manager = Child(root, "LevelDesignManager", true);
			manager.AddComponent<LevelDesignManager>();
			LevelDesign(manager, stage.LevelDesignName);
			ModesStage(level, manager);
		}
		GiantBossSpawn(level, stage);
		root.SetActive(true);
	}

	/// <summary>The Level subclass of the mode that the lobby's entry set in StartLevel_Info.</summary>
	static Type LevelType()
	{
		return typeof(Level).Assembly.GetType(LevelTypeName());
	}

	static string LevelTypeName()
	{
		Stage_Info stage = StartLevel_Info.recordStageInfo;
		if (stage != null && stage.Index == 100000) return "Level_Tutorial";
		if (StartLevel_Info.monsterArenaMode) return "Level_MonsterArena";
		if (StartLevel_Info.arenaNetMode) return "Level_ArenaNet";
		if (StartLevel_Info.friendMatchMode || StartLevel_Info.revengeMode) return "Level_FriendMatch";
		if (StartLevel_Info.arenaMode) return "Level_Arena";
		if (StartLevel_Info.towerMode) return "Level_Tower";
		if (StartLevel_Info.waveMode) return "Level_InfiniteWave";
		if (StartLevel_Info.guildGiantBossMode) return "Level_GiantBoss";
		if (StartLevel_Info.guildDungeonMode) return "Level_GuildTower";
		if (StartLevel_Info.eventDungeonMode) return "Level_EventMission";
		if (StartLevel_Info.attributeDungeonMode) return "Level_AttributeDungeon";
		if (StartLevel_Info.pigMode) return "Level_DailyMission";
		return "Level_Annihilation";
	}

	/// <summary>
	/// One level design: an activator started with the level that completes (clears the design)
	/// when each of its spawners, one for each step of the design's number, has seen its enemies
	/// die; each spawner brings the stage's enemies at two spawn points.
	/// </summary>
	static void LevelDesign(GameObject manager, string name)
	{
		GameObject designObject = Child(manager, name, true);
		LevelDesign design = designObject.AddComponent<LevelDesign>();
		design.startPoint = Child(designObject, "StartPoint", true);
		GameObject activatorObject = Child(designObject, "Activator", true);
		LevelObject_Activator activator = activatorObject.AddComponent<LevelObject_Activator>();
		design.activateOnStartLevelObject = activator;
		design.clearLevelOnCompleteLevelObject = activator;

		int number;
		int.TryParse(new string(name.Where(char.IsDigit).ToArray()), out number);
		List<int> enemies = EnemyIndexes();
		for (int i = 0; i < Math.Max(1, number); ++i)
		{
			GameObject spawnerObject = Child(activatorObject, "Spawner_" + (i + 1), true);
			spawnerObject.transform.position = new Vector3(0, 0, 4 + 4 * i);
			LevelObject spawner = (LevelObject)spawnerObject.AddComponent(typeof(LevelObject).Assembly.GetType("LevelObject_AvatarSpawner"));
			Set(spawner, "spawnAvatarIndexList", enemies);
			Set(spawner, "totalSpawnCount", 3);
			Set(spawner, "maxAvatarCount", 2);
			Set(spawner, "spawnTime", 1.0f);
			// Each kill gives the party heroes the stage's exp.
			spawner.takeExp = (int)SceneState_Level.instance.stageInfo.Exp;
			for (int p = 0; p < 2; ++p)
			{
				GameObject point = Child(spawnerObject, "SpawnPoint_" + (p + 1), true);
				point.transform.position = spawnerObject.transform.position + new Vector3(p == 0 ? -2 : 2, 0, 0);
				point.transform.rotation = Quaternion.Euler(0, 180, 0);
				point.AddComponent<LevelObject_AvatarSpawnPoint>().spawnFxPrefabName = null;
			}
		}
	}

	/// <summary>The enemies the stage shows in its info (Table_Stage_Appear_Info), else the NPC heroes.</summary>
	static List<int> EnemyIndexes()
	{
		List<int> list = new List<int>();
		Stage_Info stage = SceneState_Level.instance.stageInfo;
		StageAppearInfo appear = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", stage.StageAppearInfoIndex) as StageAppearInfo;
		if (appear != null)
			foreach (AppearInfo info in appear.AppearList)
				list.Add((int)info.ID);
		return list;
	}

	static void Set(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}
