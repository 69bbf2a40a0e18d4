// The host's part: the hero screens' prefab parts that no field name tells.
using UnityEngine;

public static partial class Scenes
{
	// The colours of a hero's twelve rune slots (Formula_Status's slots 0 to 11).
	static readonly Record_Rune_Info.eType[] RuneSlotTypes =
	{
		Record_Rune_Info.eType.red, Record_Rune_Info.eType.green, Record_Rune_Info.eType.blue, Record_Rune_Info.eType.red,
		Record_Rune_Info.eType.gold, Record_Rune_Info.eType.green, Record_Rune_Info.eType.blue, Record_Rune_Info.eType.red,
		Record_Rune_Info.eType.gold, Record_Rune_Info.eType.green, Record_Rune_Info.eType.blue, Record_Rune_Info.eType.gold,
	};

	static partial void HeroPrefabData(Component component, bool buttons, int depth)
	{
		// The rune setting panel's twelve slots (and a visited hero's rune panel's), each of its colour; a slot's rune and empty place are its buttons.
		System.Collections.Generic.List<UIItem_RuneSlot> runeSlots = component is UIPanel_RuneSetting ? ((UIPanel_RuneSetting)component).m_RuneSlotInfoList : component is UIPanel_VisitRuneInfo ? ((UIPanel_VisitRuneInfo)component).m_RuneSlotInfoList : null;
		if (runeSlots != null && runeSlots.Count == 0)
			for (int i = 0; i < RuneSlotTypes.Length; ++i)
			{
				UIItem_RuneSlot slot = (UIItem_RuneSlot)Part(component.gameObject, "RuneSlot_" + i, typeof(UIItem_RuneSlot), buttons, depth);
				slot.index = i;
				slot.eType = RuneSlotTypes[i];
				HandlerOn(slot.gameObject, "RuneSlot", slot.Button_Rune);
				HandlerOn(slot.gameObject, "RuneSlotEmpty", slot.Button_RuneEmpty);
				slot.UpdateInfo();
				runeSlots.Add(slot);
			}
		// The rune screens' material slots: two runes composed, one evolution material besides the target, one rune sold.
		UIRune_Compose compose = component as UIRune_Compose;
		if (compose != null && compose.m_runeSlotList.Count == 0)
			compose.m_runeSlotList.AddRange(RuneSlots(compose, 2, buttons, depth));
		UIRune_Evolution evolution = component as UIRune_Evolution;
		if (evolution != null && evolution.m_runeSlotList.Count == 0)
		{
			evolution.m_runeSlotList.AddRange(RuneSlots(evolution, 1, buttons, depth));
			evolution.runeTarget.IsTagertRune = true;
		}
		UIRune_Sell sell = component as UIRune_Sell;
		if (sell != null && sell.m_runeSlotList.Count == 0)
			sell.m_runeSlotList.AddRange(RuneSlots(sell, 1, buttons, depth));
		UIRune_Convert convert = component as UIRune_Convert;
		if (convert != null)
			convert.runeTarget.IsTagertRune = true;
		// A team deck row's three heroes and three types.
		UIItem_TeamDeckEffect deck = component as UIItem_TeamDeckEffect;
		if (deck != null && deck.teamDeckList.Count == 0)
			for (int i = 0; i < 3; ++i)
			{
				GameObject hero = Child(deck.gameObject, "Hero" + i, true), type = Child(deck.gameObject, "Type" + i, true);
				deck.teamDeckList.Add(new HeroSet_TeamEffect
				{
					bg = (UITextureFromAssetBundle)Part(hero, "bg", typeof(UITextureFromAssetBundle), buttons, depth),
					hero = (UITextureFromAssetBundle)Part(hero, "hero", typeof(UITextureFromAssetBundle), buttons, depth),
					TypeIcon = Part(hero, "TypeIcon", typeof(UITypeIcon), buttons, depth).gameObject,
					ClassIcon = Part(hero, "ClassIcon", typeof(UIClassIcon), buttons, depth).gameObject,
				});
				deck.typeSetList.Add(new TypeSet_TeamEffect { bg = (UISprite)Part(type, "bg", typeof(UISprite), buttons, depth), type = (UISprite)Part(type, "type", typeof(UISprite), buttons, depth) });
			}
		// A party slot's hero parts are under its Slot, hidden with it when the slot is emptied.
		UIItem_PartySlot partySlot = component as UIItem_PartySlot;
		if (partySlot != null)
			foreach (Component part in new Component[] { partySlot.sprite_Item, partySlot.sprite_Frame, partySlot.label_LV, partySlot.label_add, partySlot.TypeIcon.transform, partySlot.ClassIcon.transform, partySlot.sprite_event.transform })
				part.transform.parent = partySlot.Slot.transform;
		// The hero popup's finality strengthen button is its field's object (shown for grade 6 and up), whose name the field spells.
		UIPanel_HeroInfo_Popup heroPopup = component as UIPanel_HeroInfo_Popup;
		if (heroPopup != null)
			HandlerOn(heroPopup.gameObject, "Button_FinalityStrengthen", heroPopup.Button_FinalityStrenthen);
		// The evolution results' re-roll buttons are their fields' objects (hidden when no re-roll is left); a candidate of the evolution's
		// and the soul-stone draw's select popups tells its place (the choice).
		UIPanel_Evolution_Result_Popup evolved = component as UIPanel_Evolution_Result_Popup;
		if (evolved != null)
		{
			HandlerOn(evolved.gameObject, "Button_RetryByGem", evolved.Button_ReEvolution);
			HandlerOn(evolved.gameObject, "Button_RetryByTicket", evolved.Button_ReEvolution_Ticket);
		}
		UIPanel_Evolution_Result_Select_Popup choice = component as UIPanel_Evolution_Result_Select_Popup;
		if (choice != null)
		{
			HandlerOn(choice.gameObject, "Button_RetryByGem", choice.Button_ReEvolution);
			HandlerOn(choice.gameObject, "Button_RetryByTicket", choice.Button_ReEvolution_ByTicket);
		}
		if (choice != null || component is UIPanel_SoulStone_Result_Select_Popup)
		{
			var candidates = (System.Collections.Generic.List<UIItem_Book>)component.GetType().GetField("evolutionHeroList", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(component);
			for (int i = 0; i < candidates.Count; ++i)
				typeof(UIItem_Book).GetField("index", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(candidates[i], i);
		}
		// The hero popups' skill previews: a preview's image is its button Sprite_Skill_N (OnClick_Sprite_Skill_N), hidden with it past the hero's skills.
		System.Reflection.FieldInfo previews = component.GetType().GetField("SkillPreviewList");
		if (previews != null && previews.FieldType == typeof(System.Collections.Generic.List<SkillPreview>))
		{
			var list = (System.Collections.Generic.List<SkillPreview>)previews.GetValue(component);
			for (int i = 0; i < list.Count; ++i)
				if (list[i].sprite_Skill != null && list[i].sprite_Skill.name != "Sprite_Skill_" + (i + 1))
				{
					HandlerOn(component.gameObject, "Sprite_Skill_" + (i + 1), list[i].sprite_Skill.gameObject);
					list[i].sprite_Skill.name = "Sprite_Skill_" + (i + 1);
				}
		}
		// The hero book's close button (handler OnCloseBook).
		if (component is UIPanel_HeroBook && component.transform.Find("Close") == null)
			Button(component.gameObject, "Close", component.gameObject, "OnCloseBook");
		// The book quest's view: its claim button's label, and a hero icon with its portrait and back (dimmed while not in the book).
		UIPanel_IllustView illust = component as UIPanel_IllustView;
		if (illust != null && illust.Button_Get.transform.Find("Label") == null)
		{
			Child(illust.Button_Get, "Label", true).AddComponent<UILabel>();
			GameObject icon = illust.HeroIconPrefab;
			foreach (string part in new[] { "Sprite_char", "Sprite_charBack" })
				Child(icon, part, true).AddComponent<UITextureFromAssetBundle>();
			Wire(icon.AddComponent<UIHero_Icon>());
			icon.SetActive(false);
		}
		// The hero and rune drag images fade and grow in.
		Component drag = component is UIPanel_DragSlot_Rune || component is UIPanel_DragSlot ? component : null;
		if (drag != null && drag.GetComponent<TweenAlpha>() == null)
		{
			drag.gameObject.AddComponent<TweenAlpha>();
			drag.gameObject.AddComponent<TweenScale>();
		}
		// The crush result's material places: one for each kind it can give (four essences and karma).
		UIPanel_HeroCrush_Result_Popup crush = component as UIPanel_HeroCrush_Result_Popup;
		if (crush != null && crush.materialList.Count == 0)
			for (int i = 0; i < 5; ++i)
				crush.materialList.Add(Part(crush.gameObject, "Material" + i, typeof(UIItem_CrushMaterial_Result), buttons, depth).gameObject);
		// A material row's essence icons, one an element.
		UIItem_Material material = component as UIItem_Material;
		if (material != null)
			for (int i = 0; i < material.sprite_Essence.Length; ++i)
				if (material.sprite_Essence[i] == null)
					material.sprite_Essence[i] = Blank(material.gameObject, "sprite_Essence" + i);
	}

	static System.Collections.Generic.IEnumerable<UIItem_RuneConvertSlot> RuneSlots(Component screen, int count, bool buttons, int depth)
	{
		for (int i = 0; i < count; ++i)
		{
			UIItem_RuneConvertSlot slot = (UIItem_RuneConvertSlot)Part(screen.gameObject, screen.GetType().Name + "_Slot" + i, typeof(UIItem_RuneConvertSlot), buttons, depth);
			slot.index = i;
			yield return slot;
		}
	}

	/// <summary>The OnClick_X handler's button is the prefab's own object (shown and hidden by the code) in place of the made X.</summary>
	static void HandlerOn(GameObject owner, string name, GameObject button)
	{
		Transform made = owner.transform.Find(name);
		if (made == null || button == null) return;
		UIButtonMessage message = made.GetComponent<UIButtonMessage>();
		UIButtonMessage moved = button.AddComponent<UIButtonMessage>();
		moved.target = message.target;
		moved.functionName = message.functionName;
		moved.trigger = message.trigger;
		if (button.GetComponents<Collider>().Length == 0) button.AddComponent<BoxCollider>();
		Object.DestroyImmediate(made.gameObject);
	}
}
