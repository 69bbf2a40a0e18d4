using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One guest signed in to the lobby, shared by the hero and rune tests (a process holds one session).</summary>
public class HeroLobby
{
	public HeroLobby()
	{
		LobbyTests.ToLobby();
	}
}

/// <summary>
/// The lobby's hero and rune jobs through their panels, as the typed clicks run them, against the stand-in server; a new
/// account starts with 50000 gold, 10 gems, 1000 honor, three spares of each starting hero, five of each grade-1 rune and one of each grade-2, a
/// grade-1 hero at its top level and enchant with a material of that enchant, two grade-6 heroes of one record at their top
/// level and enchant, and a crush stamp.
/// </summary>
public class HeroTests : IClassFixture<HeroLobby>
{
	static Player_Info Me { get { return Player_Info.instance; } }

	/// <summary>A screen opened as its button does, through the lobby's UIEventReceiver_SelectCharState (internal to the game).</summary>
	static void Open(string screen, HeroInfo hero = null)
	{
		if (hero == null) GameObject.Find("SceneState").SendMessage(screen);
		else GameObject.Find("SceneState").SendMessage(screen, hero);
	}

	/// <summary>A click on a panel's handler, as UIButtonMessage sends it once the touch lock is free.</summary>
	static void Click(MonoBehaviour panel, string handler)
	{
		UITouchBlocker.Unlock();
		panel.gameObject.SendMessage(handler);
	}

	/// <summary>A hero of the account outside every party (not yet used by another test).</summary>
	static HeroInfo Spare(int index = 0, HeroInfo not = null)
	{
		HeroInfo hero = Me.HeroList.Values.FirstOrDefault(h => !h.used && h != not && (index == 0 || h.index == index) && h.enchant_lv == 0 && h.transcend_Step == 0);
		Assert.NotNull(hero);
		return hero;
	}

	/// <summary>Button_TeamSetting clicked (again each second while a fade holds the touch) until the hero inventory is up.</summary>
	static void OpenInventory()
	{
		DateTime next = DateTime.Now;
		LobbyTests.RunUntil(() =>
		{
			if (DateTime.Now > next && GameObject.Find("Button_TeamSetting") != null) { Commands.Execute("click Button_TeamSetting"); next = DateTime.Now.AddSeconds(1); }
			return PanelRoot.Contains<UIPanel_Inventory>();
		});
	}

	/// <summary>As LobbyTests.RunUntil; a timeout names the message the lobby shows.</summary>
	static void Until(Func<bool> done)
	{
		for (DateTime end = DateTime.Now.AddSeconds(30); !done(); LobbyTests.Frame())
			Assert.True(DateTime.Now < end, "timed out; message: " + (PanelRoot.Contains<UIPanel_Message_Confirm>() ? PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text : "none")
				+ (PanelRoot.Contains<UIPanel_Message_Notice>() ? ", a notice up" : ""));
	}

	static void Frames(float seconds)
	{
		DateTime end = DateTime.Now.AddSeconds(seconds);
		LobbyTests.RunUntil(() => DateTime.Now > end);
	}

	static HeroInfo Leader
	{
		get { return Me.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eLeader); }
	}

	/// <summary>The account as the server holds it: heroes, parties and runes read again.</summary>
	static void ReadAgain()
	{
		LobbyTests.Run(Me.Coroutine_ReadHeroInfo());
	}

	[Fact]
	public void InventoryListsThePartyAndTheSpares()
	{
		// A new account: the first three of its five starting heroes in the party, spares of each outside it; the panel counts them against
		// the account's slots (20, and one for each spare and each of the four heroes of the evolution and transcend jobs).
		Assert.Equal(3, Me.HeroList.Values.Count(h => h.used));
		Assert.True(Me.HeroList.Values.Count(h => !h.used) > 0);
		Open("OnOpenTeamSetting");
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Inventory>() && PanelRoot.Get<UIPanel_Inventory>().Own_Value.text == Me.HeroList.Count + "/39");
	}

	[Fact]
	public void StrengthenAddsTheMaterialsExpAndLevelsUpPastTheTablesStep()
	{
		HeroInfo target = Spare(1001);
		uint gold = Me.Gold;
		Open("OnOpenStrengthen", target);
		UIPanel_Strengthen panel = PanelRoot.Get<UIPanel_Strengthen>();
		var materials = new[] { Spare(1002), Spare(1003), Spare(1002, Spare(1002)) };
		foreach (HeroInfo material in materials)
			Assert.True(panel.InsertMaterialHero(material));
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_ENCHANT_UD(false));
		LobbyTests.RunUntil(() => (int)target.enchant_lv == 1);

		// Three grade-0 materials give 3 x 20 exp (Table_Hero_Enchant_Material_Exp_Info); level 0 needs 50: level 1 with 10 left,
		// at 3 x 100 gold (level 0's Cost).
		Assert.Equal(1, (int)target.enchant_lv);
		Assert.Equal(10, (int)target.enchant_exp);
		Assert.Equal(gold - 300, Me.Gold);
		ReadAgain();
		Assert.Equal(1, (int)Me.HeroList[target.char_no].enchant_lv);
		Assert.True(materials.All(m => !Me.HeroList.ContainsKey(m.char_no)));
	}

	[Fact]
	public void EvolutionMakesTheTargetAHeroOfTheNextGradeAndSpendsTheMaterialAndItsRerollAndChoiceAndBookQuestPay()
	{
		ShopTests.TakeGemMail();
		HeroInfo target = Spare(1001), material = Spare(0, target);
		long targetNo = target.char_no;
		uint gold = Me.Gold;
		Open("OnOpenEvolution", target);
		UIPanel_Evolution panel = PanelRoot.Get<UIPanel_Evolution>();
		panel.MaterialHeroInfo = material;
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_EVOLUTION_CD(false));
		LobbyTests.RunUntil(() => (int)Me.HeroList[targetNo].index == 11001);

		// Grade 1 becomes the grade-2 hero of Table_Hero_Info at Table_Hero_Price_Info's EvolutionPrice of grade 1.
		Assert.Equal(11001, (int)Me.HeroList[targetNo].index);
		Assert.Equal(2, Me.HeroList[targetNo].Class);
		Assert.Equal(gold - 1000, Me.Gold);
		ReadAgain();
		Assert.Equal(11001, (int)Me.HeroList[targetNo].index);
		Assert.False(Me.HeroList.ContainsKey(material.char_no));

		// The random evolution (Evolution.Random.Open): the result popup's gem re-roll, at Table_Hero_Price_Info's RandomPrice_Phase_1
		// of grade 1 (10 gems), draws a second grade-2 candidate; the select popup's choice of the first keeps it as the evolved hero.
		// (Each popup is tapped once the white fade has let go of the touch.)
		Until(() => PanelRoot.Contains<UIPanel_Evolution_Result_Popup>() && UITouchBlocker.TryLock());
		uint gems = Me.Gem;
		Click(PanelRoot.Get<UIPanel_Evolution_Result_Popup>(), "OnClick_Button_RetryByGem");
		Until(() => PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>());
		Click(PanelRoot.Get<UIPanel_Message_YesNo_UseGem>(), "OnClick_Accept");
		Until(() => PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>() && UITouchBlocker.TryLock());
		Assert.Equal(gems - 10, Me.Gem);
		List<HeroInfo> candidates = panel.EvolutionNewHeroList.ToList();
		Assert.Equal(2, candidates.Count);
		Assert.Equal(2, candidates[1].Class);
		UIPanel_Evolution_Result_Select_Popup select = PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>();
		select.ChoiceNum = 0;
		Click(select, "OnClick_Button_Select");
		Until(() => !PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>());
		ReadAgain();
		Assert.Equal(candidates[0].index, Me.HeroList[targetNo].index);

		// The chosen hero is in the book, so the book quest of Table_Quest_Illust_Info (hero 11001) pays its 10 gems and leaves the list.
		Assert.True(Me.OwnHeroIllustCheck(11001));
		gems = Me.Gem;
		LobbyTests.Run(QuestManager.instance.Coroutine_RequestIllustComplete(101));
		Assert.Equal(gems + 10, Me.Gem);
		Assert.False(QuestManager.instance.IllustQuestList.ContainsKey(101));
	}

	[Fact]
	public void EvolutionOffersAsMaterialOnlyHeroesOfTheTargetsGradeAndEnchant()
	{
		// The grade-1 hero at its top level and full enchant: of the spares, only the one of that enchant is material.
		HeroInfo target = Me.HeroList.Values.First(h => h.Class == 1 && h.enchant_lv == 5 && h.lv == h.LvMax);
		Open("OnOpenEvolution", target);
		Until(() => PanelRoot.Contains<UIPanel_MaterialInventory>() && PanelRoot.Get<UIPanel_MaterialInventory>().Own_Value.text == "1");
		Open("OnCloseEvolution");
	}

	[Fact]
	public void CrushGivesTheEssenceThatFinalityStrengthenSpends()
	{
		// A grade-1 and a grade-6 fire hero crushed for the stamp: 10 fire essence and 5 karma a grade.
		HeroInfo crushed = Spare(1001), top = Me.HeroList.Values.First(h => h.Class == 6), crushedTop = Me.HeroList.Values.First(h => h.Class == 6 && h != top);
		int fire = Me.FireEssence, karma = Me.Karma;
		var list = new List<ultimate_crush_elem> { new ultimate_crush_elem { char_no = crushed.char_no, char_index = crushed.index }, new ultimate_crush_elem { char_no = crushedTop.char_no, char_index = crushedTop.index } };
		LobbyTests.Run(Me.Coroutine_P_CHARACTER_ULTIMATE_C(list));
		Assert.Equal(fire + 70, Me.FireEssence);
		Assert.Equal(karma + 35, Me.Karma);
		Assert.Equal(0, Me.CrushStamp);
		// With no stamp left the server refuses the next one (the procedure's band plus 2), and the hero stays.
		HeroInfo kept = Spare(1001, crushed);
		list = new List<ultimate_crush_elem> { new ultimate_crush_elem { char_no = kept.char_no, char_index = kept.index } };
		RootScript.StartRootCoroutine(Me.Coroutine_P_CHARACTER_ULTIMATE_C(list));
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Message_Confirm>() && PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text.Contains("221470002"));
		Click(PanelRoot.Get<UIPanel_Message_Confirm>(), "OnClick_Confirm");

		// Steps 1 and 2 of the other grade-6 fire hero, as the setting view's Accept sends them: Table_Hero_EssenceStamp_Price_Info's
		// 10 essence and 5 karma, then 20 and 10.
		LobbyTests.Run(Me.Coroutine_P_CHARACTER_ULTIMATE_U(top, 1, 1, (byte)Record_HeroEssenceStempInfo.eOption.AttackPower));
		LobbyTests.Run(Me.Coroutine_P_CHARACTER_ULTIMATE_U(top, 1, 2, (byte)Record_HeroEssenceStempInfo.eOption.HpMax));
		Assert.Equal(fire + 40, Me.FireEssence);
		Assert.Equal(karma + 20, Me.Karma);
		Assert.Equal(Record_HeroEssenceStempInfo.eOption.AttackPower, top.EssenceStempList[1].OptionType);
		Assert.Equal(Record_HeroEssenceStempInfo.eOption.HpMax, top.EssenceStempList[2].OptionType);
		ReadAgain();
		Assert.False(Me.HeroList.ContainsKey(crushed.char_no));
		Assert.True(Me.HeroList.ContainsKey(kept.char_no));
		Assert.Equal(2, (int)Me.HeroList[top.char_no].EssenceStemp_Step);
	}

	[Fact]
	public void TranscendRaisesTheStepWithAHeroOfTheSameRecord()
	{
		HeroInfo target = Spare(1003), material = Spare(1003, target);
		uint gold = Me.Gold;
		Open("OnOpenTranscend", target);
		UIPanel_Transcend panel = PanelRoot.Get<UIPanel_Transcend>();
		panel.MaterialHeroInfo = material;
		Click(panel, "OnClick_Transcend");
		LobbyTests.RunUntil(() => (int)target.transcend_Step == 1);
		// Table_Console_Value's HeroTranscendEnableLevel and HeroTranscendEnableAddLvMAX.
		Assert.Equal("Max level 5 (limit 25)", panel.Label_Transcend_Msg.text);

		// Step 0's Money of TranscendenceConfiguration.
		Assert.Equal(gold - 5000, Me.Gold);
		ReadAgain();
		Assert.Equal(1, (int)Me.HeroList[target.char_no].transcend_Step);
		Assert.False(Me.HeroList.ContainsKey(material.char_no));
	}

	[Fact]
	public void RandomLevelUpBuysLevelsWithGems()
	{
		HeroInfo hero = Leader;
		int level = hero.lv;
		uint gems = Me.Gem;
		UIPanel_HeroInfo_Popup info = PanelRoot.Show<UIPanel_HeroInfo_Popup>();
		info.heroInfo = hero;
		// A tap on the first skill shows its name (and mana) in the skill description.
		Click(info, "OnClick_Sprite_Skill_1");
		Assert.StartsWith(hero.recordHeroInfo.HeroSkillList[0].recordSkillInfo.Name + "(", GameObject.Find("Panel_SkillDesc_Popup(Clone)/label_Name").GetComponent<UILabel>().text);
		// A hero of two skills (each starting hero): its second skill's button shows, its third's is hidden with the empty preview.
		Assert.Equal(2, hero.recordHeroInfo.HeroSkillList.Length);
		Assert.NotNull(GameObject.Find("Panel_HeroInfo_Popup(Clone)/Sprite_Skill_2"));
		Assert.Null(GameObject.Find("Panel_HeroInfo_Popup(Clone)/Sprite_Skill_3"));
		// The Yes of the panel's gem question (UIPanel_Message_YesNo_UseGem calls the panel's OnRandomLvUp).
		Click(info, "OnRandomLvUp");
		LobbyTests.RunUntil(() => (int)hero.lv > level);

		// Table_Hero_Random_LvUp_Price_Info of grade 1 up to level 30: 10 gems.
		Assert.Equal(gems - 10, Me.Gem);
		Assert.InRange((int)hero.lv, level + 1, level + 5);
		ReadAgain();
		Assert.Equal((int)hero.lv, (int)Me.HeroList[hero.char_no].lv);
	}

	[Fact]
	public void SellPaysThePriceAndAHeroInThePartyIsNotSold()
	{
		OpenInventory();
		HeroInfo hero = Spare(1002);
		uint gold = Me.Gold;
		UIPanel_HeroSell_Popup sell = PanelRoot.Show<UIPanel_HeroSell_Popup>();
		sell.heroInfo = hero;
		Click(sell, "OnClick_Button_Sell");
		LobbyTests.RunUntil(() => Me.Gold != gold);
		Assert.Equal(gold + 100, Me.Gold);
		// The sale's quest calls take frames of their own before the popup closes; the next sale waits for it.
		LobbyTests.RunUntil(() => sell == null);

		// The server refuses a party hero (the popup's own check is passed by): gold and hero stay.
		HeroInfo leader = Leader;
		gold = Me.Gold;
		sell = PanelRoot.Show<UIPanel_HeroSell_Popup>();
		sell.heroInfo = leader;
		sell.StartCoroutine(sell.Coroutine_P_CHARACTER_DELETE());
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_Message_Confirm>() && PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text.Contains("220040003"));
		Click(PanelRoot.Get<UIPanel_Message_Confirm>(), "OnClick_Confirm");
		Assert.Equal(gold, Me.Gold);
		ReadAgain();
		Assert.True(Me.HeroList.ContainsKey(leader.char_no));
		Assert.False(Me.HeroList.ContainsKey(hero.char_no));
	}

	[Fact]
	public void HeroBookMarksTheOwnedHeroes()
	{
		// The book's string: bit i is Table_Hero_Illust's record i (heroes 1001, 1002, 1003, 11001, 51001, 1004, 1005); the account's heroes
		// are marked (another test of the class may have made an Archon).
		LobbyTests.Run(Me.Coroutine_UpdateIllust(new[] { 1001, 1002, 1003 }));
		Assert.True(Me.OwnHeroIllustCheck(1001) && Me.OwnHeroIllustCheck(1002) && Me.OwnHeroIllustCheck(1003));
		Assert.Equal(7, Convert.FromBase64String(Me.IllustString)[0] & 7);
		// The book lists the seven player heroes of Table_Hero_Info (index above 1000), the marked ones owned.
		int[] marked = new[] { 1001, 1002, 1003, 1004, 1005, 11001, 51001 }.Where(i => Me.OwnHeroIllustCheck(i)).ToArray();
		Open("OnOpenHeroBook");
		Func<UIItem_Book[]> shown = () => PanelRoot.Get<UIPanel_HeroBook>().GetComponentsInChildren<UIItem_Book>().Where(r => r.herobookInfo != null).ToArray();
		LobbyTests.RunUntil(() => PanelRoot.Contains<UIPanel_HeroBook>() && PanelRoot.Get<UIPanel_HeroBook>().Own_Value.text == marked.Length + "/7" && shown().Length == 7);
		UIItem_Book[] rows = shown();
		Assert.Equal(new[] { 1001, 1002, 1003, 1004, 1005, 11001, 51001 }, rows.Select(r => (int)r.herobookInfo.index).OrderBy(i => i));
		Assert.Equal(marked, rows.Where(r => r.herobookInfo.owned).Select(r => (int)r.herobookInfo.index).OrderBy(i => i));
	}

	[Fact]
	public void PartySwapEmptyAndAutoDeckRefillTheTeamDeck()
	{
		HeroInfo leader = Leader, second = Me.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eParty_1);
		// The starting party is Table_TeamDeckEffect_Info's deck 1 (heroes 1001, 1002, 1003).
		Assert.Equal(1, Me.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, leader.index, second.index, Me.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eParty_2).index));
		LobbyTests.Run(Me.Coroutine_SwapPartyList(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eLeader, Player_Info.ePartySlot.eParty_1));
		ReadAgain();
		Assert.Equal(second.char_no, Leader.char_no);

		// Slot 2 emptied, then the auto-deck of deck 1 fills it again with the strongest hero 3.
		LobbyTests.Run(Me.Coroutine_RemovePartyList(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eParty_2));
		ReadAgain();
		Assert.Null(Me.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eParty_2));
		LobbyTests.Run(Me.Coroutine_AutoEquip_TeamDeckEffect(Player_Info.ePartyGroup.eGroup_1, 1));
		ReadAgain();
		Assert.Equal(1003, (int)Me.FindParty(Player_Info.ePartyGroup.eGroup_1, Player_Info.ePartySlot.eParty_2).index);
	}

	/// <summary>A rune panel's slots, as its prefab holds them.</summary>
	static List<UIItem_RuneConvertSlot> Slots(MonoBehaviour panel, int count)
	{
		var slots = new List<UIItem_RuneConvertSlot>();
		for (int i = 0; i < count; ++i)
		{
			GameObject slot = new GameObject("Slot" + i);
			slot.transform.parent = panel.transform;
			slots.Add(slot.AddComponent<UIItem_RuneConvertSlot>());
			Scenes.Wire(slots[i]);
			slots[i].index = i;
		}
		return slots;
	}

	static int Runes(int index)
	{
		return Me.RuneList.ContainsKey(index) ? (int)Me.RuneList[index].count : 0;
	}

	[Fact]
	public void RuneEquippedInASlotAndReleasedBackToTheStock()
	{
		HeroInfo hero = Spare(1001);
		int count = Runes(101);
		uint gold = Me.Gold;
		Open("OnOpenRuneSetting", hero);
		UIPanel_RuneSetting panel = PanelRoot.Get<UIPanel_RuneSetting>();
		panel.targetRuneInfo = Me.RuneList[101];
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_RUNE_C(0));
		Until(() => hero.RuneCount() == 1);
		Assert.Equal(count - 1, Runes(101));
		ReadAgain();
		Assert.Equal(1, Me.HeroList[hero.char_no].RuneCount());

		// Released with extraction at the grade's Release cost (Table_Rune_Cost_Info).
		hero = Me.HeroList[hero.char_no];
		panel.targetHeroInfo = hero;
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_RUNE_D(0));
		Until(() => hero.RuneCount() == 0);
		Assert.Equal(count, Runes(101));
		Assert.Equal(gold - 100, Me.Gold);
	}

	[Fact]
	public void RuneInfoPopupReopenedForAnotherRuneShowsThatRunesReleaseCost()
	{
		// A slot's rune tapped as UIPanel_RuneSetting opens its popup: release mode, Table_Rune_Cost_Info's Release of its grade.
		UIPanel_RuneInfo_Popup info = PanelRoot.Show<UIPanel_RuneInfo_Popup>();
		info.ReleaseSlot = 0;
		info.IsReleaseMode = true;
		info.runeInfo = Me.RuneList[101];
		Assert.Equal("100", info.Label_Price_Value.text);
		PanelRoot.Hide(info);

		// Another slot's grade-2 rune: 200 gold.
		info = PanelRoot.Show<UIPanel_RuneInfo_Popup>();
		info.ReleaseSlot = 1;
		info.IsReleaseMode = true;
		info.runeInfo = Me.RuneList[201];
		Assert.Equal("200", info.Label_Price_Value.text);
		PanelRoot.Hide(info);
	}

	[Fact]
	public void RuneEquippedRaisesTheHerosAttackAtOnce()
	{
		// Rune 101 (attackpower_rate 0.05 in Table_Rune_Info): the hero's attack is as the account read again shows it.
		HeroInfo hero = Spare(1001);
		int attack = hero.formula.currentStatus.attackPower;
		Open("OnOpenRuneSetting", hero);
		UIPanel_RuneSetting panel = PanelRoot.Get<UIPanel_RuneSetting>();
		panel.targetRuneInfo = Me.RuneList[101];
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_RUNE_C(0));
		Until(() => hero.RuneCount() == 1);
		int equipped = hero.formula.currentStatus.attackPower;
		ReadAgain();
		Assert.True(equipped > attack);
		Assert.Equal(Me.HeroList[hero.char_no].formula.currentStatus.attackPower, equipped);

		hero = Me.HeroList[hero.char_no];
		panel.targetHeroInfo = hero;
		RootScript.StartRootCoroutine(panel.Coroutine_P_CHARACTER_RUNE_D(0));
		Until(() => hero.RuneCount() == 0);
	}

	[Fact]
	public void RuneComposeTakesItsMaterialsAndHonorForTheNextGrade()
	{
		Open("OnOpenRuneConvert");
		UIRune_Compose compose = PanelRoot.Get<UIPanel_RuneConvert>().GetComponent<UIRune_Compose>();
		compose.m_runeSlotList = Slots(compose, 2);
		int red = Runes(101), blue = Runes(102), red2 = Runes(201), honor = Me.Honor_point;
		compose.FirstInsertRune(Me.RuneList[101]);
		Assert.True(compose.AutoInsertRune(Me.RuneList[102]));
		RootScript.StartRootCoroutine(compose.Coroutine_P_MEMBER_RUNE_COMPOSE());
		Until(() => Me.Honor_point != honor);

		// The first rune's colour at the next grade, for the grade's Compose honor.
		Assert.Equal(honor - 100, Me.Honor_point);
		Assert.Equal(red - 1, Runes(101));
		Assert.Equal(blue - 1, Runes(102));
		Assert.Equal(red2 + 1, Runes(201));

		// A gold rune with a red one (the panel's own check passed by) is refused by the server: nothing is taken.
		compose.m_runeSlotList[0].runeInfo = Me.RuneList[101];
		compose.m_runeSlotList[1].runeInfo = Me.RuneList[104];
		RootScript.StartRootCoroutine(compose.Coroutine_P_MEMBER_RUNE_COMPOSE());
		Until(() => PanelRoot.Contains<UIPanel_Message_Confirm>() && PanelRoot.Get<UIPanel_Message_Confirm>().Label_messageTxt.text.Contains("220520003"));
		Click(PanelRoot.Get<UIPanel_Message_Confirm>(), "OnClick_Confirm");
		ReadAgain();
		Assert.Equal(red - 1, Runes(101));
		Assert.Equal(honor - 100, Me.Honor_point);
	}

	[Fact]
	public void RuneConvertEvolutionAndSellPayTheTablesPrices()
	{
		Open("OnOpenRuneConvert");
		GameObject convertPanel = PanelRoot.Get<UIPanel_RuneConvert>().gameObject;
		int green = Runes(103), gold = (int)Me.Gold, honor = Me.Honor_point;

		// Convert (phase 1, gold): another colour of the same grade.
		UIRune_Convert convert = convertPanel.GetComponent<UIRune_Convert>();
		convert.runeTarget.runeInfo = Me.RuneList[103];
		RootScript.StartRootCoroutine(convert.Coroutine_P_MEMBER_RUNE_CONVERT(1000, 0, 1));
		Until(() => Runes(103) == green - 1);
		Assert.Equal(gold - 1000, (int)Me.Gold);

		// Evolution: a blue rune with a material of the next grade (green) becomes the blue grade-2 rune (EvolutionIndex 202)
		// for 200 honor.
		UIRune_Evolution evolution = convertPanel.GetComponent<UIRune_Evolution>();
		int blue = Runes(102);
		evolution.m_runeSlotList = Slots(evolution, 1);
		evolution.runeTarget.runeInfo = Me.RuneList[102];
		evolution.m_runeSlotList[0].runeInfo = Me.RuneList[203];
		RootScript.StartRootCoroutine(evolution.Coroutine_P_MEMBER_RUNE_EVOLUTION());
		Until(() => Runes(102) == blue - 1);
		Assert.Equal(2, Runes(202));
		Assert.Equal(0, Runes(203));
		Assert.Equal(honor - 200, Me.Honor_point);

		// Sell: 50 gold a grade-1 rune.
		UIRune_Sell sell = convertPanel.GetComponent<UIRune_Sell>();
		sell.m_runeSlotList = Slots(sell, 1);
		int gems = Runes(104);
		gold = (int)Me.Gold;
		sell.m_runeSlotList[0].runeInfo = Me.RuneList[104];
		RootScript.StartRootCoroutine(sell.Coroutine_P_MEMBER_RUNE_D());
		Until(() => Runes(104) == gems - 1);
		Assert.Equal(gold + 50, (int)Me.Gold);
		ReadAgain();
		Assert.Equal(gems - 1, Runes(104));
		Assert.Equal(2, Runes(202));
	}
}
