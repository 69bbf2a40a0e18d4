// The host's part: the lobby scene "Character_select", with the objects and scripts its code looks up.
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] LobbyAnchors = { "Anchor_Center", "Anchor_Top", "Anchor_Bottom", "Anchor_TopRight", "Anchor_BottomLeft", "Anchor_BottomRight", "Anchor_GaChaTopRight", "Anchor_GaChaBottomRight" };

	static partial void Character_select()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<PanelRoot>();
		GameObject uiCamera = Child(uiRoot, "Camera", true);
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		foreach (string name in LobbyAnchors)
			Child(uiCamera, name, true);
		new GameObject("UndoRoot").AddComponent<UndoRoot>();
		new GameObject("AudioManager").AddComponent<AudioManager>();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// The chat connection (kept across scenes) and its listener.
		new GameObject("WebSocketClient").AddComponent<WebSocketClient>();
		new GameObject("BestHttpChattingListener").AddComponent<BestHttpChattingListener>();
		// The chat notice line the top menu shows.
		new GameObject("UIChatting").AddComponent<UIChatting>();
		Scripted(null, "LobbyBGRoot");
		Scripted(null, "HeroPreviewCameraControl");

		// The scene state first: the receiver sits on its object and the menus look both up in Awake.
		GameObject state = new GameObject("SceneState");
		state.SetActive(false);
		state.AddComponent<AudioSource>();
		// Both are internal to the game's assembly: added by name.
		Component sceneState = state.AddComponent("SceneState_SelectChar");
		sceneState.GetType().GetField("mainCamera").SetValue(sceneState, camera.GetComponent<Camera>());
		sceneState.GetType().GetField("NGUI_Camera").SetValue(sceneState, uiCamera);
		Wire(sceneState, false);
		Wire(state.AddComponent("UIEventReceiver_SelectCharState"));
		state.SetActive(true);

		// The menus slide out and back (they stay in the scene when hidden).
		Scripted(uiCamera.transform.Find("Anchor_Top").gameObject, "UIPanel_TopMenu", typeof(UIShowHidePanelMoveTween));
		Scripted(uiCamera.transform.Find("Anchor_Bottom").gameObject, "UIPanel_BottomMenu", typeof(UIShowHidePanelMoveTween));
		// The menus of a visit to another player's lobby, shown by Coroutine_OpenVisit.
		Scripted(uiCamera.transform.Find("Anchor_Top").gameObject, "UIPanel_TopMenu_Visit", typeof(UIShowHidePanelMoveTween));
		Scripted(uiCamera.transform.Find("Anchor_Bottom").gameObject, "UIPanel_BottomMenu_Visit", typeof(UIShowHidePanelMoveTween));
		// The show window holds a name tag for each of the three party slots.
		Scripted(uiCamera.transform.Find("Anchor_Center").gameObject, "UIPanel_ShowWindowMain", null, "heroNames");
	}

	/// <summary>
	/// Prefabs the lobby's code reads the contents of: the event blocker is only its script (no show/hide: hidden, it stays,
	/// as the world map's flags, which take clicks only while it is there, expect); a world map part (Table_WorldMap's
	/// PrefabName) holds a flag for each stage of its maps in the difficulty played; a level group node is a button.
	/// </summary>
	public static bool LobbyPrefab(GameObject prefab)
	{
		if (prefab.name == "Panel_UIEventBlocker")
		{
			prefab.AddComponent("UIPanel_UIEventBlocker");
			return true;
		}
		// A level group node (Table_SelectLevelGroup's PrefabPath, UINode_Difficulty*) is a button; the panel that makes it sends the click to itself.
		if (prefab.name.StartsWith("UINode_Difficulty"))
		{
			prefab.AddComponent<BoxCollider>();
			prefab.AddComponent<UIButtonMessage>().functionName = "OnButtonClick";
		}
		// A lobby background (Table_LevelDifficulty's PrefabLobbyBackground) holds a place for each of the party's three heroes.
		if (prefab.name.StartsWith("LobbyBG_"))
		{
			LobbyBG bg = prefab.AddComponent<LobbyBG>();
			LobbyBGHeroNode[] nodes = new LobbyBGHeroNode[3];
			for (int i = 0; i < nodes.Length; ++i)
				nodes[i] = Child(prefab, "HeroNode" + i, true).AddComponent<LobbyBGHeroNode>();
			typeof(LobbyBG).GetField("positions", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(bg, nodes);
			Wire(bg);
			return true;
		}
		Record_WorldPart part = prefab.name.StartsWith("WorldPart_") ? GameKernel.GameDatabase.FindRecord("Table_WorldMap", WorldMapManager.instance.FindWorldIndex()) as Record_WorldPart : null;
		StageManager.StageGroup group = StageManager.instance.FindStageGroup((int)Player_Info.instance.difficulty);
		if (part == null || !part.PrefabName.EndsWith("." + prefab.name) || group == null)
			return false;
		foreach (StageManager.Stage stage in group.stageList)
		{
			if (stage.stageInfo.MapIndex < part.StartMapIndex || stage.stageInfo.MapIndex > part.EndMapIndex)
				continue;
			GameObject flag = Child(prefab, "Flag_" + stage.Index, true);
			UIWorldMap2D_Flag script = flag.AddComponent<UIWorldMap2D_Flag>();
			typeof(UIWorldMap2D_Flag).GetField("index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(script, stage.Index);
			Wire(script);
			// The flag's button sends its click to the flag.
			script.button_Flag.AddComponent<BoxCollider>();
			UIButtonMessage message = script.button_Flag.AddComponent<UIButtonMessage>();
			message.target = flag;
			message.functionName = "OnButtonClick";
		}
		return false;
	}

	/// <summary>An object holding one wired script, woken after the wiring as a scene's objects are.</summary>
	static GameObject Scripted(GameObject parent, string name, System.Type showHide = null, string slotsField = null)
	{
		GameObject owner = parent == null ? new GameObject(name) : Child(parent, name, true);
		owner.SetActive(false);
		if (showHide != null)
			owner.AddComponent(showHide);
		Component script = owner.AddComponent(name);
		if (slotsField != null)
		{
			// A serialized array of one entry a party slot.
			System.Reflection.FieldInfo field = script.GetType().GetField(slotsField, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
			System.Array slots = System.Array.CreateInstance(field.FieldType.GetElementType(), 3);
			for (int i = 0; i < 3; ++i)
			{
				Component slot = Child(owner, slotsField + i, true).AddComponent(field.FieldType.GetElementType());
				Wire(slot);
				slots.SetValue(slot, i);
			}
			field.SetValue(script, slots);
		}
		Wire(script);
		owner.SetActive(true);
		return owner;
	}
}
