// The host's part: each scene of the game built in code, holding only the objects and scripts that
// the game's code of that scene looks up. Scenes not reached yet build nothing but their name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static void Build(string name)
	{
		Console.WriteLine("[Player] scene " + name);
		switch (name)
		{
			case "Splash": Splash(); break;
			case "Patch": Patch(); break;
			case "IntroMovie": IntroMovie(); break;
			case "IntroSenario": IntroSenario(); break;
			case "Character_select": Character_select(); break;
			case "Level": Level(); break;
		}
	}

	/// <summary>A scene loaded on top of the current one (a stage's sub-scene).</summary>
	public static void BuildAdditive(string name)
	{
		Console.WriteLine("[Player] additive scene " + name);
		Stage(name);
	}

	// Each is written in its own file, Scenes.<name>.cs.
	static partial void IntroMovie();
	static partial void IntroSenario();
	static partial void Character_select();
	static partial void Level();
	static partial void Stage(string name);

	static void Splash()
	{
		GameObject panel = new GameObject("UIPanel_Splash");
		panel.AddComponent<UIPanel>();
		panel.AddComponent<AudioSource>();
		UIPanel_Splash splash = panel.AddComponent<UIPanel_Splash>();
		splash.calsaria_Splash = Child(panel, "calsaria_Splash", false);
		splash.dormenia_Splash = Child(panel, "dormenia_Splash", false);
		splash.dormenia_Splash_Dot = Child(panel, "dormenia_Splash_Dot", false);
	}

	static void Patch()
	{
		new GameObject("RootScript").AddComponent<RootScript>();
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.AddComponent<PanelRoot>();
		// NGUI's camera, which the touch lock switches (Player_Info.useTouch: the failure message box).
		GameObject uiCamera = Child(uiRoot, "Camera", true);
		uiCamera.AddComponent<Camera>();
		uiCamera.AddComponent<UICamera>();
		GameObject anchor = Child(uiRoot, "Anchor_Center", true);
		new GameObject("UndoRoot").AddComponent<UndoRoot>();
		new GameObject("FxPos");
		new GameObject("TALNORELLogin").AddComponent<TALNORELLogin>();
		new GameObject("TALNORELFriends").AddComponent<TALNORELFriends>();
		new GameObject("TALNORELPayment").AddComponent<TALNORELPayment>();
		new GameObject("TALNORELPushNotify").AddComponent<TALNORELPushNotify>();
		new GameObject("TALNORELGuestBind").AddComponent<TALNORELGuestBind>();
		new GameObject("GOPUSNS").AddComponent<GOPUSNS>();

		GameObject patcherObject = new GameObject("Patcher");
		patcherObject.AddComponent<AudioSource>();
		patcherObject.AddComponent<FileDownloader>();
		patcherObject.AddComponent<SceneState_Patcher>();
		Patcher patcher = patcherObject.AddComponent<Patcher>();
		patcher.rootScript = GameObject.Find("RootScript");
		patcher.Anchor_Center = anchor;

		// The login panel: the terms checkbox enables the three sign-in buttons.
		patcher.panelLogin = Child(anchor, "panelLogin", false);
		patcher.Checkbox_Terms = Button(patcher.panelLogin, "Checkbox_Terms", null, null).AddComponent<UICheckbox>();
		patcher.Checkbox_Terms.startsChecked = false;
		patcher.Checkbox_Terms.eventReceiver = patcherObject;
		patcher.Checkbox_Terms.functionName = "OnActivateCheck";
		patcher.btn_GarenaLogin = Button(patcher.panelLogin, "btn_GarenaLogin", patcherObject, "OnClick_Button_Garena_Login").AddComponent<UIButton>();
		patcher.btn_FaceBookLogin = Button(patcher.panelLogin, "btn_FaceBookLogin", patcherObject, "OnClick_Button_FaceBook_Login").AddComponent<UIButton>();
		patcher.btn_GuestLogin = Button(patcher.panelLogin, "btn_GuestLogin", patcherObject, "OnClick_Button_Guest_Login").AddComponent<UIButton>();
		Button(patcher.panelLogin, "btn_Terms", patcherObject, "OnClick_Button_Terms");

		GameObject nickName = Child(anchor, "panelNickName", false);
		nickName.AddComponent<TweenScale>();
		// The recommender panel that the nickname panel opens (GameOption.enableRecommander): a popup of its own beside it.
		GameObject recommender = Child(anchor, "panelRecommender", false);
		recommender.AddComponent<TweenScale>();
		Wire(recommender.AddComponent<UIPanel_InputRecommender>());
		UIPanel_InputNicName inputNickName = nickName.AddComponent<UIPanel_InputNicName>();
		inputNickName.panelRecommender = recommender;
		Wire(inputNickName);
		patcher.panelNickName = nickName;

		GameObject panelPatch = Child(anchor, "UIPanel_Patch", true);
		panelPatch.AddComponent<AudioSource>();
		UIPanel_Patch uiPatch = panelPatch.AddComponent<UIPanel_Patch>();
		uiPatch.patcher = patcher;
		Wire(uiPatch, false);
		patcher.ProgressBar = uiPatch.progressBar.gameObject;
		patcher.btn_Start = Button(panelPatch, "btn_Start", panelPatch, "OnClick_Btn_Start");
		patcher.btn_Start.SetActive(false);
		Wire(patcher, false);
	}

	/// <summary>A clickable child: a collider for the touch and, with a target, a UIButtonMessage.</summary>
	static GameObject Button(GameObject parent, string name, GameObject target, string functionName)
	{
		GameObject button = Child(parent, name, true);
		button.AddComponent<BoxCollider>();
		if (target != null)
		{
			UIButtonMessage message = button.AddComponent<UIButtonMessage>();
			message.target = target;
			message.functionName = functionName;
		}
		return button;
	}

	/// <summary>A blank child object, as the scene file would hold it.</summary>
	public static GameObject Child(GameObject parent, string name, bool active)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.SetActive(active);
		return child;
	}

	/// <summary>
	/// Fills a script as its scene or prefab would have: each serialized field (public or
	/// [SerializeField]) of a GameObject or Component type that is still empty points at a blank
	/// child named after the field; empty strings, arrays and lists are empty rather than null, as
	/// Unity's serializer leaves them; and each OnClick_X handler gets a button child "X" (its field Button_X's object where the
	/// script has one) whose UIButtonMessage calls it, as the prefab's buttons do.
	/// </summary>
	public static void Wire(Component component)
	{
		Wire(component, true);
	}

	/// <summary>A prefab's own values that no field name tells (in Scenes.<part>.cs).</summary>
	static partial void PrefabData(Component component);
	static partial void StorePrefabData(Component component);
	/// <summary>The hero screens' prefab parts that no field name tells (in Scenes.Heroes.cs).</summary>
	static partial void HeroPrefabData(Component component, bool buttons, int depth);

	/// <summary>As Wire; buttons false where the scene has made the buttons itself.</summary>
	public static void Wire(Component component, bool buttons)
	{
		Wire(component, buttons, 0);
	}

	static void Wire(Component component, bool buttons, int depth)
	{
		if (!(component is MonoBehaviour) || (component.GetType().Assembly != typeof(UIPanel_Splash).Assembly && (depth == 0 || component.GetType().Assembly != typeof(UIPanel).Assembly)))
			return;
		GameObject owner = component.gameObject;
		// Rows the prefabs hold: a grade icon's star sprites, one a grade (six for a hero, the grade icon's most; seven for a
		// rune, its layouts), the strengthen panel's four small material images (five materials less the big slot's) and the
		// hero popups' four effects an element (grades up to 3, 4, 5, 6).
		var rows = new List<List<GameObject>>();
		if (component is UIClassIcon) rows.Add(((UIClassIcon)component).StarList);
		if (component is UIClassIcon_Rune) rows.Add(((UIClassIcon_Rune)component).StarList);
		if (component is UIPanel_Strengthen) rows.Add(((UIPanel_Strengthen)component).SlotImageList);
		foreach (string fx in new[] { "IceFXPreabs", "FireFXPreabs", "ElectricFXPreabs", "EarthFXPreabs" })
			if (component.GetType().GetField(fx) != null) rows.Add((List<GameObject>)component.GetType().GetField(fx).GetValue(component));
		foreach (List<GameObject> row in rows)
			for (int i = row.Count; i < (component is UIClassIcon ? 6 : component is UIClassIcon_Rune ? 7 : 4); ++i)
			{
				row.Add(Child(owner, "Row" + i, true));
				row[i].AddComponent<UISprite>();
			}
		// A status's buff and debuff icons (its Awake takes the children it holds), one a place of its row, and the notice
		// with its label that tells the newest one (made whole at any depth).
		UISkillEffectStatus effects = component as UISkillEffectStatus;
		if (effects != null && owner.GetComponentsInChildren<UICoolTimeSprite_SkillEffect>(true).Length == 0)
		{
			for (int i = 0; i < effects.row; ++i)
				Wire(Child(owner, "SkillEffect" + i, true).AddComponent<UICoolTimeSprite_SkillEffect>(), buttons, depth + 1);
			effects.noticeText = effects.noticeText ?? (UINoticeText)Part(owner, "noticeText", typeof(UINoticeText), buttons, 0);
		}
		for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (field.IsInitOnly || (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)) || field.IsDefined(typeof(NonSerializedAttribute), true))
					continue;
				object value = field.GetValue(component);
				Type fieldType = field.FieldType;
				// A prefab's array or list of parts holds as many as the prefab has (PrefabSlots), each a part.
				int slots;
				if (PrefabSlots.TryGetValue(type.Name + "." + field.Name, out slots) && (value == null || ((System.Collections.ICollection)value).Count == 0))
				{
					Type element = fieldType.IsArray ? fieldType.GetElementType() : fieldType.GetGenericArguments()[0];
					Array parts = Array.CreateInstance(element, slots);
					for (int i = 0; i < slots; ++i)
						parts.SetValue(Slot(owner, field.Name + "_" + i, element, buttons, depth), i);
					field.SetValue(component, fieldType.IsArray ? parts : Activator.CreateInstance(fieldType, parts));
					continue;
				}
				// The slots of an array of parts (made with empty places) hold parts too.
				if (value is Component[] && depth < 3)
					for (int i = 0; i < ((Array)value).Length; ++i)
						if (((Component[])value)[i] == null)
							((Array)value).SetValue(Part(owner, field.Name + "_" + i, fieldType.GetElementType(), buttons, depth), i);
				if (value is UnityEngine.Object ? (UnityEngine.Object)value != null : value != null)
					continue;
				if (fieldType == typeof(GameObject))
					field.SetValue(component, Blank(owner, field.Name));
				// (An avatar and its HUD are the level's, made and handed over by the code, never parts of a prefab.)
				else if (typeof(Component).IsAssignableFrom(fieldType) && !fieldType.IsAbstract && !typeof(Avatar).IsAssignableFrom(fieldType) && !typeof(UI_AvatarHUD).IsAssignableFrom(fieldType))
					field.SetValue(component, Part(owner, field.Name, fieldType, buttons, depth));
				else if (fieldType == typeof(string))
					field.SetValue(component, string.Empty);
				else if (fieldType.IsArray)
					field.SetValue(component, Array.CreateInstance(fieldType.GetElementType(), 0));
				else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>))
					field.SetValue(component, Activator.CreateInstance(fieldType));
				else if (fieldType.IsClass && fieldType.IsSerializable && !fieldType.IsGenericType && fieldType.Assembly != typeof(object).Assembly && !typeof(UnityEngine.Object).IsAssignableFrom(fieldType) && fieldType.GetConstructor(Type.EmptyTypes) != null)
					field.SetValue(component, Activator.CreateInstance(fieldType));
			}
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// OnSubmit_X(string): the script's input whose name ends with X sends it on Enter.
				if (buttons && method.Name.StartsWith("OnSubmit_") && method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(string))
				{
					foreach (UIInput input in owner.GetComponentsInChildren<UIInput>(true))
						if (input.name.EndsWith(method.Name.Substring("OnSubmit_".Length)))
						{
							input.eventReceiver = owner;
							input.functionName = method.Name;
						}
					continue;
				}
				// A list item's OnClickItem, a floor node's or a panel's OnButtonClick: the item itself is its button, as the item prefab's collider is;
				// and each Button_ name that the handler compares with the tapped object's (a string in its code, ldstr) a button under it.
				if (buttons && (method.Name == "OnClickItem" || method.Name == "OnButtonClick" && (type.Name.StartsWith("UINode_") || type.Name.StartsWith("UIPanel_"))) && method.GetParameters().Length == 0 && owner.GetComponent("UIButtonMessage") == null)
				{
					owner.AddComponent<BoxCollider>();
					owner.AddComponent<UIButtonMessage>().functionName = method.Name;
					byte[] il = method.GetMethodBody().GetILAsByteArray();
					for (int i = 0; i + 4 < il.Length; ++i)
					{
						string compared = il[i] == 0x72 && il[i + 4] == 0x70 ? method.Module.ResolveString(BitConverter.ToInt32(il, i + 1)) : null;
						if (compared != null && compared.StartsWith("Button_")) Button(owner, compared, owner, method.Name);
					}
				}
				// OnCkick_ is the spelling some of the game's handlers have.
				// OnPress_X: a button X that sends it on the press (UIButtonMessage trigger OnPress).
				// OnBtnClick_X, OnButtonClick_X, OnButton_Click_X: a button X as OnClick_X. OnCheck_X, OnTab_X, OnRadio_X (bool): the toggles Check_X, Tab_X, Radio_X, one group a prefix.
				bool press = method.Name.StartsWith("OnPress_") && method.GetParameters().Length == 0;
				bool toggled = method.GetParameters().Length == 1 && method.GetParameters()[0].ParameterType == typeof(bool);
				bool tab = toggled && (method.Name.StartsWith("OnCheck_") || method.Name.StartsWith("OnTab_") || method.Name.StartsWith("OnRadio_"));
				// OnButton_X, On_Button_X: the buttons X, Button_X.
				string prefix = new[] { "OnClick_", "OnCkick_", "OnBtnClick_", "OnButtonClick_", "OnButton_Click_", "OnButton_", "On_" }.FirstOrDefault(p => method.Name.StartsWith(p));
				// A click sends its object and a toggle its state: no button for a parameter that neither can supply (an int, a hero).
				if (!buttons || !(prefix != null || press || tab) || method.GetParameters().Length > 1 || (!toggled && method.GetParameters().Any(p => !p.ParameterType.IsAssignableFrom(typeof(GameObject)))))
					continue;
				string name = tab ? method.Name.Substring(2) : method.Name.Substring(press ? "OnPress_".Length : prefix.Length);
				Transform existing = owner.transform.Find(name);
				// A button field of the script (Button_X, button_X, m_Button_X, any case) is the handler's button, the one the code enables and
				// disables (not another script's X on the same object: the rune screen's tab page Compose).
				FieldInfo buttonField = type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(f => (f.Name.StartsWith("button_", StringComparison.OrdinalIgnoreCase) && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) || string.Equals(f.Name, "Button_" + name, StringComparison.OrdinalIgnoreCase) || string.Equals(f.Name, "m_Button_" + name, StringComparison.OrdinalIgnoreCase));
				UnityEngine.Object buttonObject = buttonField == null ? null : buttonField.GetValue(component) as UnityEngine.Object;
				if (!toggled && buttonObject != null && (buttonObject is GameObject || buttonObject is Component))
					existing = buttonObject is GameObject ? ((GameObject)buttonObject).transform : ((Component)buttonObject).transform;
				// A toggle field may spell its name in another case (Checkbox_Public for OnClick_CheckBox_Public).
				if (existing == null && method.GetParameters().Length == 1)
					foreach (Transform child in owner.transform)
						if (string.Equals(child.name, name, StringComparison.OrdinalIgnoreCase))
							existing = child;
				if (toggled)
				{
					// A toggle's handler (OnClick_X(bool)): the checkbox X sends it its state; Radio_ and CheckBox_ (tab) toggles of a script are one group.
					GameObject toggle = existing != null ? existing.gameObject : Button(owner, name, null, null);
					if (toggle.GetComponents<Collider>().Length == 0) toggle.AddComponent<BoxCollider>();
					UICheckbox box = toggle.GetComponent<UICheckbox>() ?? toggle.AddComponent<UICheckbox>();
					// Not yet told whom to call (a wired part's receiver is a blank, its function NGUI's default).
					if (box.eventReceiver != null && box.functionName != "OnActivate") continue;
					box.eventReceiver = owner;
					box.functionName = method.Name;
					box.startsChecked = false;
					if (tab || ((name.StartsWith("Radio") || name.StartsWith("CheckBox_")) && name.LastIndexOf('_') > 0))
					{
						// One group a name less its last part (Radio_Guild_Join, Radio_Guild_Foundation: Radio_Guild); a tab's group its prefix.
						string group = tab ? name.Substring(0, name.IndexOf('_')) : name.Substring(0, name.LastIndexOf('_'));
						Transform root = owner.transform.Find(group) ?? Child(owner, group, true).transform;
						toggle.transform.parent = root;
						box.radioButtonRoot = root;
					}
				}
				else if (existing == null)
					Button(owner, name, owner, method.Name).GetComponent<UIButtonMessage>().trigger = press ? UIButtonMessage.Trigger.OnPress : UIButtonMessage.Trigger.OnClick;
				else if (existing.GetComponents<UIButtonMessage>().Length == 0)
				{
					// A serialized field's object that is also the handler's button (GetComponents: a placeholder would make one).
					if (existing.GetComponents<Collider>().Length == 0) existing.gameObject.AddComponent<BoxCollider>();
					UIButtonMessage message = existing.gameObject.AddComponent<UIButtonMessage>();
					message.target = owner;
					message.functionName = method.Name;
					if (press) message.trigger = UIButtonMessage.Trigger.OnPress;
				}
			}
		}
		// The shop rows' icons, one a price bracket: six of gold, five of gems.
		List<GameObject> icons = component is UIGold_ShopItem ? ((UIGold_ShopItem)component).sprite_GoldList : component is UIGem_ShopItem ? ((UIGem_ShopItem)component).sprite_GemList : null;
		if (icons != null && icons.Count == 0)
			for (int i = 0; i < (component is UIGold_ShopItem ? 6 : 5); ++i)
				icons.Add(Child(owner, "Icon" + i, false));
		// The draw results' cards, one a hero or rune of an eleven-draw, each turned over by its rotation tween.
		UIPanel_Rooting_Heroes_Popup cards = component as UIPanel_Rooting_Heroes_Popup;
		if (cards != null && cards.m_GachaCardList.Count == 0)
			for (int i = 0; i < 11; ++i)
			{
				cards.m_GachaCardList.Add((UIItem_GachaCard)Part(owner, "Card" + i, typeof(UIItem_GachaCard), buttons, depth));
				cards.m_GachaCardList[i].gameObject.AddComponent<TweenRotation>();
			}
		ModesPrefabData(component);
		PrefabData(component);
		StorePrefabData(component);
		HeroPrefabData(component, buttons, depth);
	}

	/// <summary>
	/// The number of parts in a prefab's array or list ("Type.field"), as the code that indexes them needs: the
	/// competition modes' eight and the real-time modes' two button textures; the real-time arena's pick panel, three
	/// heroes in each of the four party groups of each side and the three picked heroes of each side; the stage panel's
	/// four appearing monsters (blanks that carry the hero icon).
	/// </summary>
	static readonly Dictionary<string, int> PrefabSlots = new Dictionary<string, int>
	{
		{ "UIPanel_CompetitionMode_Popup.m_textureList", 8 },
		{ "UIPanel_RealTimePVPEnter.m_textureList", 2 },
		{ "UIPanel_BattleArenaNetReady.m_PartyAll1", 3 }, { "UIPanel_BattleArenaNetReady.m_PartyAll2", 3 },
		{ "UIPanel_BattleArenaNetReady.m_PartyAll3", 3 }, { "UIPanel_BattleArenaNetReady.m_PartyAll4", 3 },
		{ "UIPanel_BattleArenaNetReady.m_EnemyPartyAll1", 3 }, { "UIPanel_BattleArenaNetReady.m_EnemyPartyAll2", 3 },
		{ "UIPanel_BattleArenaNetReady.m_EnemyPartyAll3", 3 }, { "UIPanel_BattleArenaNetReady.m_EnemyPartyAll4", 3 },
		{ "UIPanel_BattleArenaNetReady.m_MyParty", 3 }, { "UIPanel_BattleArenaNetReady.m_EnemyParty", 3 },
		// The mode menus' party previews: three heroes and five supporters (the monster battles' three monsters, empty or not each);
		// the asynchronous arena's ready panel, three heroes a side; a visited guild's four skills, the manager tab's five; the
		// guild shop's three buy counts (its shop types).
		{ "UIPanel_TowerMenu.m_PartySlotInfoList", 3 }, { "UIPanel_TowerMenu.m_SupportersInfoList", 5 },
		{ "UIPanel_Wave.m_PartySlotInfoList", 3 }, { "UIPanel_Wave.m_SupportersInfoList", 5 },
		{ "UIPanel_PikunMountain.m_PartySlotInfoList", 3 }, { "UIPanel_PikunMountain.m_SupportersInfoList", 5 },
		{ "UIPanel_EventDungeon.m_PartySlotInfoList", 3 }, { "UIPanel_EventDungeon.m_SupportersInfoList", 5 },
		{ "UIPanel_AttributeDungeon.m_PartySlotInfoList", 3 }, { "UIPanel_AttributeDungeon.m_SupportersInfoList", 5 },
		{ "UIPanel_GuildDungeonMenu.m_PartySlotInfoList", 3 }, { "UIPanel_GuildDungeonMenu.m_SupportersInfoList", 5 },
		{ "UIPanel_GuildGiantBoss.m_PartySlotInfoList", 3 }, { "UIPanel_GuildGiantBoss.m_SupportersInfoList", 5 },
		{ "UIPanel_BattleArena.m_PartySlotInfoList", 3 }, { "UIPanel_BattleArenaNet.m_PartySlotInfoList", 3 },
		{ "UIPanel_MonsterBattle.m_MonsterPartySlotInfoList", 3 }, { "UIPanel_MonsterBattle.m_MonsterPartySlotEmptyList", 3 },
		{ "UIPanel_MonsterBattleReady.m_PartySlotInfoList", 3 }, { "UIPanel_MonsterBattleReady.m_PartySlotEmptyList", 3 },
		{ "UIPanel_MonsterBattleReady.m_EnemyPartySlotInfoList", 3 }, { "UIPanel_MonsterBattleReady.m_EnemyPartySlotEmptyList", 3 },
		{ "UIPanel_BattleArenaReady.m_PartySlotInfoList", 3 }, { "UIPanel_BattleArenaReady.m_EnemyPartySlotInfoList", 3 },
		{ "UIPanel_Guild_Visit_Info.buffList", 4 }, { "UIGuild_Manager_Renewal.m_GuildBuff", 5 },
		{ "UIGuild_Shop_Renewal.m_ItemCounts", 3 }, { "UIGuild_Shop_Renewal.m_Label_ItemCounts", 3 },
		{ "UIPanel_StageInfo.monsterIcon", 4 },
		// The battle's five supporter buttons (the party's supporter slots); the hero popups' three skill previews (OnClick_Sprite_Skill_1..3);
		// the clear result's three hero cards (the party's).
		{ "UIPanel_Level_HeroDeck.deckHeroButtonPool", 5 },
		{ "UIPanel_HeroInfo_Popup.SkillPreviewList", 3 }, { "UIPanel_HeroInfo_Simple_Popup.SkillPreviewList", 3 }, { "UIPanel_HeroBook_Preview.SkillPreviewList", 3 },
		{ "UIPanel_HeroInfo_Gacha_Popup.SkillPreviewList", 3 }, { "UIPanel_VisitHeroInfo.SkillPreviewList", 3 }, { "UIPanel_Evolution_Result_Select_Popup.SkillPreviewList", 3 },
		{ "UIPanel_SoulStone_Result_Select_Popup.SkillPreviewList", 3 }, { "UIPanel_GaChaHeroInfo_Popup.SkillPreviewList", 3 },
		{ "UIPanel_Level_ClearResult.m_ClearResultHeroList", 3 },
		// The candidates to choose from: the evolution's and one a random re-roll (its three phases); the soul-stone draw's and its two re-rolls.
		{ "UIPanel_Evolution_Result_Select_Popup.evolutionHeroList", 4 }, { "UIPanel_SoulStone_Result_Select_Popup.evolutionHeroList", 3 },
		// A guild grade's three attendance tiers (Table_ClanConfiguration's RewardGroups), a count and a reward label each.
		{ "UIPanel_Guild_AttendanceReward.AttendanceCountList", 3 }, { "UIPanel_Guild_AttendanceReward.AttendanceRewardList", 3 },
	};

	/// <summary>
	/// A slot of a prefab's array or list: a blank, a part, or an instance of a plain serializable class of parts (a skill's
	/// preview, a guild skill's button) with its part fields made.
	/// </summary>
	static object Slot(GameObject owner, string name, Type type, bool buttons, int depth)
	{
		if (type == typeof(GameObject))
			return Blank(owner, name);
		if (typeof(Component).IsAssignableFrom(type))
			return Part(owner, name, type, buttons, depth);
		object slot = Activator.CreateInstance(type);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType))
				field.SetValue(slot, Slot(owner, name + "_" + field.Name, field.FieldType, buttons, depth));
		return slot;
	}

	/// <summary>A blank child that, like a missing prefab's placeholder, carries whatever script the code looks up on it.</summary>
	static GameObject Blank(GameObject parent, string name)
	{
		GameObject blank = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Blank", typeof(GameObject)));
		blank.name = name;
		blank.transform.parent = parent.transform;
		return blank;
	}

	/// <summary>A part of a script: the script above it of that type, else a child with the part's script, filled as its prefab would have been, a few levels down, before its Awake.</summary>
	static Component Part(GameObject owner, string name, Type type, bool buttons, int depth)
	{
		// Every object has a Transform: a Transform field is a child of its own (a spawn point, an anchor). A UIPanel field is a
		// panel within the script's (Panel_Buttons of a result panel) or one above it, not the script's own.
		for (Transform above = type == typeof(Transform) ? null : typeof(UIPanel).IsAssignableFrom(type) ? owner.transform.parent : owner.transform; above != null; above = above.parent)
			// GetComponents: a placeholder's GetComponent would add the part to the placeholder itself.
			if (above.gameObject.GetComponents(type).Length > 0)
				return above.gameObject.GetComponents(type)[0];
		GameObject child = Child(owner, name, false);
		Component part = child.AddComponent(type);
		// An NGUI button's object is a collider in its prefab (the code switches it off and on).
		if (part is UIButton && child.GetComponents<Collider>().Length == 0)
			child.AddComponent<BoxCollider>();
		if (depth < 3)
			Wire(part, buttons, depth + 1);
		child.SetActive(true);
		return part;
	}
}
