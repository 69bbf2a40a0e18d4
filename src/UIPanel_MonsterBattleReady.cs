/*
 * Shows the monster-arena screen before a battle: the player's and the current opponent's names,
 * win rates, rank points and parties, plus live gem and gold totals. Each time the panel begins to
 * show, both sides are filled from Player_Info and ArenaManager.instance.MonsterEnemyUserInfo. The
 * start and re-search clicks share the start flag, so only one request runs at a time.
 * Re-searching costs gold, or gems after a confirmation panel, and then fills the enemy side
 * again. Starting a battle sends the round-start request, copies both teams into StartLevel_Info
 * and loads the level scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SimpleJsonForUnity;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/MonsterBattle/Panel_MonsterBattleReady", "Anchor_Center")]
public class UIPanel_MonsterBattleReady : MonoBehaviour
{
	public UILabel Label_Name;
	public UILabel Label_RankPoint_Value;
	public UILabel Label_Strikerate_Value;

	public UILabel Label_EnemyName;
	public UILabel Label_EnemyRankPoint_Value;
	public UILabel Label_EnemyStrikerate_Value;

	public UILabel Label_ReserchEnemyGem;
	public UILabel Label_gemValue;
	public UILabel Label_goldValue;
	public UITextureFromAssetBundle textureBack;
	/// <summary>
	/// Guard shared by both button paths. It is set before a request coroutine starts and cleared
	/// when a re-search finishes or a start attempt fails. After a successful battle start it stays
	/// true.
	/// </summary>
	bool start = false;

	/// <summary>
	/// Gold price of a re-search. When gold is short, the same amount is turned into a gem price
	/// through ShopManager.ClacGoldToGemCost.
	/// </summary>
	private int cost = 1000;
	// 아군
	public List<UIHero_Icon> m_PartySlotInfoList = new List<UIHero_Icon>();
	/// <summary>
	/// Matches m_PartySlotInfoList by index: each entry is the placeholder shown when that slot has
	/// no hero, so this list needs at least as many entries.
	/// </summary>
	public List<GameObject> m_PartySlotEmptyList = new List<GameObject>();

	// 적
	public List<UIHero_Icon> m_EnemyPartySlotInfoList = new List<UIHero_Icon>();
	/// <summary>
	/// Matches m_EnemyPartySlotInfoList by index and needs the same length.
	/// </summary>
	public List<GameObject> m_EnemyPartySlotEmptyList = new List<GameObject>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_MonsterBattleReady>(this);

		// Both sides are rebuilt every time the panel begins to show, not only once.
		GetComponent<ShowHidePanel>().onShowBegin = OnCallback_ShowBegin;
		start = false;
	}

	void Update()
	{
		// These labels are refreshed every frame, so currency spent through the shortage or shop
		// panels shows here with no extra callback.
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		Label_goldValue.text = string.Format("{0:#,0}", Player_Info.instance.Gold);
	}

	void OnCallback_ShowBegin()
	{
		textureBack.spriteName = "pvp_bg";
		UpdateMyMonsterBattleReady();
		UpdateEnemyMonsterBattleReady();
	}

	private void UpdateMyMonsterBattleReady()
	{
		Label_ReserchEnemyGem.text = "1,000";
		Label_Name.text = Player_Info.instance.NicName;
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);

		// Example: 3 wins and 1 defeat make 4 matches, and 3 / 4 * 100 = 75, shown as "75.00%".
		// The zero check keeps a player with no matches from dividing by zero.
		float fTotalMatchCount = (float)(int)Player_Info.instance.Monster_win_count + (float)(int)Player_Info.instance.Monster_defeat_count;

		if (fTotalMatchCount == 0)
			Label_Strikerate_Value.text = "0%";
		else
		{
			float winRate = ((int)Player_Info.instance.Monster_win_count / fTotalMatchCount) * 100;
			Label_Strikerate_Value.text = winRate.ToString("0.00") + "%";
		}
		Label_RankPoint_Value.text = Player_Info.instance.Monster_rank_point.ToString() + LocaleString.Find("Monster.point");
		// List index i is cast to ePartySlot, so UI slot i always mirrors party slot i, and empty
		// party slots keep their place.
		for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
		{
			if (Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster,(Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.ePartyGroup.eGroup_Monster, (Player_Info.ePartySlot)i);
				m_PartySlotInfoList[i].gameObject.SetActive(true);
				m_PartySlotEmptyList[i].SetActive(false);
			}
			else
			{
				// Only the icon is hidden here; the filled branch shows it again.
				m_PartySlotInfoList[i].gameObject.SetActive(false);
				m_PartySlotEmptyList[i].SetActive(true);
			}
		}
	}

	void UpdateEnemyMonsterBattleReady()
	{
		// Without opponent data, the enemy labels and slots are left as they were.
		if (null == ArenaManager.instance.MonsterEnemyUserInfo)
			return;

		Label_EnemyName.text = ArenaManager.instance.MonsterEnemyUserInfo.o_target_nick_name;
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		float fTotalMatchCount = (float)ArenaManager.instance.MonsterEnemyUserInfo.o_target_win_cnt + (float)ArenaManager.instance.MonsterEnemyUserInfo.o_target_defeat_cnt;
		if (fTotalMatchCount == 0)
			Label_EnemyStrikerate_Value.text = "0%";
		else
		{
			float fWinRate = (ArenaManager.instance.MonsterEnemyUserInfo.o_target_win_cnt / fTotalMatchCount) * 100;
			Label_EnemyStrikerate_Value.text = fWinRate.ToString("0.00")  + "%";
		}
		Label_EnemyRankPoint_Value.text = ArenaManager.instance.MonsterEnemyUserInfo.o_target_rank_point.ToString() + LocaleString.Find("Monster.point");
		
		// Keyed by slot_no, so enemies come out in slot order whatever order char_info_list uses.
		// A repeated slot_no makes SortedList.Add throw.
		SortedList<int, HeroInfo> EnemyTeam = new SortedList<int, HeroInfo>();

		// 적 정보 갱신
		CreateHeroDesc HeroInfo = new CreateHeroDesc();
		HeroInfo HeroRecord;

		foreach(minor_arena_character_info character_info in ArenaManager.instance.MonsterEnemyUserInfo.char_info_list )
		{
			HeroInfo.Clear();

			HeroInfo.char_no = character_info.char_no;
			HeroInfo.char_index = character_info.char_index;
			HeroInfo.char_level = character_info.char_level;
			HeroInfo.enchant_lv = (byte)character_info.enchant_level;
			HeroInfo.transcend_Step = character_info.enchant_level2;
			HeroInfo.ultimate_dataField = character_info.ultimate_data;

			HeroRecord = Player_Info.instance.CreateHero(HeroInfo);

			if(null != HeroRecord)
			{
				long[] runes = {character_info.rune_0,
									 character_info.rune_1,
									 character_info.rune_2,
									 character_info.rune_3,
									 character_info.rune_4,
									 character_info.rune_5,
									 character_info.rune_6,
									 character_info.rune_7,
									 character_info.rune_8,
									 character_info.rune_9,
									 character_info.rune_10,
									 character_info.rune_11};

				// A rune id of zero means an empty socket and is skipped. The socket position i is
				// kept, so each rune lands at the index it had in char_info_list.
				for (int i = 0; i < runes.Length; ++i)
				{
					if (runes[i] == 0) continue;
					RuneInfo RuneInfo = Player_Info.instance.CreateRune((int)runes[i], 1);
					if (null != RuneInfo)
						HeroRecord.InsertRuneInfo(i, RuneInfo);
				}
				EnemyTeam.Add((int)character_info.slot_no, HeroRecord);
			}
		}
		// Enemies fill the UI slots in slot order with no gaps, not by slot number: slots 0 and 2
		// go to UI slots 0 and 1. Heroes beyond the UI list are skipped, but the counter still
		// advances, and the next loop blanks any UI slots that remain.
		int enemySlotCount = 0;
		foreach (KeyValuePair<int, HeroInfo> pair in EnemyTeam)
		{
			if (enemySlotCount < m_EnemyPartySlotInfoList.Count)
			{
				m_EnemyPartySlotInfoList[enemySlotCount].gameObject.SetActive(true);
				m_EnemyPartySlotInfoList[enemySlotCount].heroInfo = pair.Value;
				m_EnemyPartySlotEmptyList[enemySlotCount].SetActive(false);
			}
			++enemySlotCount;
		}
		for (; enemySlotCount < m_EnemyPartySlotInfoList.Count; ++enemySlotCount)
		{
			m_EnemyPartySlotInfoList[enemySlotCount].gameObject.SetActive(false);
			m_EnemyPartySlotEmptyList[enemySlotCount].SetActive(true);
		}
	}

	private void OnButtonClick_BattleStart()
	{
		if (start)
			return;

		start = true;

		StartCoroutine(Coroutine_BattleStart());
	}

	/// <summary>
	/// A re-search needs opponent data with o_arena_start_flag of at least 2. If gold covers cost,
	/// gold is spent directly. Otherwise the gold-shortage panel opens with the gem price and uses
	/// OnClick_ResearchEnemyGem as its confirmation.
	/// </summary>
	private void OnClick_ReserchEnemy()
	{
		if (!UITouchBlocker.TryLock(string.Empty))
			return;

		if (start)
			return;

		if (null == ArenaManager.instance.MonsterEnemyUserInfo || ArenaManager.instance.MonsterEnemyUserInfo.o_arena_start_flag < 2)
			return;


		if (Player_Info.instance.Gold < cost)
		{
			int iGemShortage = ShopManager.instance.ClacGoldToGemCost(cost);
			UIPanel_Store_GoldShortageUseGem.on_Callback onOK = OnClick_ResearchEnemyGem;
			PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(iGemShortage, onOK, null);
			return;
		}
		start = true;
		StartCoroutine(Coroutine_BATTLE_USER_R(false));
	}

	/// <summary>
	/// Confirmation path from the gold-shortage panel. If gems also fall short, it asks whether to
	/// open the gem shop and sends no request, so start stays false.
	/// </summary>
	private void OnClick_ResearchEnemyGem()
	{
		if (start)
			return;


		int gemValue = ShopManager.instance.ClacGoldToGemCost(cost);
		if (Player_Info.instance.Gem < gemValue)
		{
			UIPanel_Message_YesNo.on_Callback onOK = OnOpenGemShop;

			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"),
				onOK, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		start = true;
		StartCoroutine(Coroutine_BATTLE_USER_R(true));
	}

	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	private void AddRuneToDictionary(ref Dictionary<int, SecureInt> dic, params long[] runeIndex)
	{
		for (int i = 0; i < 12; ++i)
		{
			dic.Add(i, (SecureInt)(int)runeIndex[i]);
		}
	}

	/// <summary>
	/// Steps run in order: the round-start request, then the stage lookup, then team building. A
	/// non-zero result or a missing stage clears start and stops before StartLevel_Info is touched.
	/// </summary>
	IEnumerator Coroutine_BattleStart()
	{
		// 1. P_MINOR_ARENA_ROUND_START_U 호출
		CoroutineExention.Coroutine<int> readBattleStartResult =
			CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_START_U());

		yield return readBattleStartResult.coroutine;
		int i_readBattleStartResult = readBattleStartResult.Value;
		if (0 != i_readBattleStartResult)
		{
			start = false;
			yield break;
		}

		// 2. 시작
		Stage_Info startStage = WorldMapManager.instance.FindRecordStageInfo(9003);
		if(null == startStage)
		{
			start = false;
			yield break;
		}

		// Indexed by party slot, so empty slots stay null and keys at or above Max are dropped.
		Play_Hero_Info[] myTeam = new Play_Hero_Info[(int)Player_Info.ePartySlot.Max];
		Play_Hero_Info pfHero;

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> pair in Player_Info.instance.MonsterPartyList)
		{
			if ((int)pair.Key < (int)Player_Info.ePartySlot.Max)
			{
				pfHero = Builder_Play_Hero_Info.Build(
					(int)pair.Value.index, pair.Value.lv, pair.Value.enchant_lv, pair.Value.transcend_Step,
					(int)pair.Value.exp, pair.Value.char_no,
					pair.Value.Runes(), 0,
					null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
					pair.Value.EssenceStempList);
				pfHero.recordHeroInfo = pair.Value.recordHeroInfo;
				myTeam[(int)pair.Key] = pfHero;
			}
		}

		// StartLevel_Info carries the battle setup into the loaded level.
		StartLevel_Info.partyList = myTeam;
		StartLevel_Info.recordStageInfo = startStage;
		StartLevel_Info.playerNickName = Player_Info.instance.NicName;

		if(null != ArenaManager.instance.MonsterEnemyUserInfo)
		{
			// 3. 적 정보 파싱
			SortedList<int, Play_Hero_Info> playHeroes = new SortedList<int, Play_Hero_Info>();

			minor_arena_character_info[] char_info_list = ArenaManager.instance.MonsterEnemyUserInfo.char_info_list;
			for (int i = 0; i < char_info_list.Length; i++)
			{
				minor_arena_character_info info = char_info_list[i];

				// Only filled sockets are added, keyed by socket index, matching how the enemy
				// display handles runes.
				Dictionary<int, SecureInt> runes = new Dictionary<int, SecureInt>();
				if (info.rune_0 != 0) runes.Add(0, (int)info.rune_0);
				if (info.rune_1 != 0) runes.Add(1, (int)info.rune_1);
				if (info.rune_2 != 0) runes.Add(2, (int)info.rune_2);
				if (info.rune_3 != 0) runes.Add(3, (int)info.rune_3);
				if (info.rune_4 != 0) runes.Add(4, (int)info.rune_4);
				if (info.rune_5 != 0) runes.Add(5, (int)info.rune_5);
				if (info.rune_6 != 0) runes.Add(6, (int)info.rune_6);
				if (info.rune_7 != 0) runes.Add(7, (int)info.rune_7);
				if (info.rune_8 != 0) runes.Add(8, (int)info.rune_8);
				if (info.rune_9 != 0) runes.Add(9, (int)info.rune_9);
				if (info.rune_10 != 0) runes.Add(10, (int)info.rune_10);
				if (info.rune_11 != 0) runes.Add(11, (int)info.rune_11);

				// Entries equal to -1 are left out. The values come from the opponent record
				// rather than from info, so every enemy hero gets the same dictionary contents.
				Dictionary<string, SecureInt> runeCounts = new Dictionary<string, SecureInt>();
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_R1) runeCounts.Add("R1", ArenaManager.instance.MonsterEnemyUserInfo.o_R1);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_R2) runeCounts.Add("R2", ArenaManager.instance.MonsterEnemyUserInfo.o_R2);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_R3) runeCounts.Add("R3", ArenaManager.instance.MonsterEnemyUserInfo.o_R3);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_R4) runeCounts.Add("R4", ArenaManager.instance.MonsterEnemyUserInfo.o_R4);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_B1) runeCounts.Add("B1", ArenaManager.instance.MonsterEnemyUserInfo.o_B1);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_B2) runeCounts.Add("B2", ArenaManager.instance.MonsterEnemyUserInfo.o_B2);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_B3) runeCounts.Add("B3", ArenaManager.instance.MonsterEnemyUserInfo.o_B3);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_B4) runeCounts.Add("B4", ArenaManager.instance.MonsterEnemyUserInfo.o_B4);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_G1) runeCounts.Add("G1", ArenaManager.instance.MonsterEnemyUserInfo.o_G1);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_G2) runeCounts.Add("G2", ArenaManager.instance.MonsterEnemyUserInfo.o_G2);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_G3) runeCounts.Add("G3", ArenaManager.instance.MonsterEnemyUserInfo.o_G3);
				if (-1 != ArenaManager.instance.MonsterEnemyUserInfo.o_G4) runeCounts.Add("G4", ArenaManager.instance.MonsterEnemyUserInfo.o_G4);

				var TmpList = Player_Info.instance.GetUltimateDataInfo(info.ultimate_data);

				Play_Hero_Info pfEnemyotHero;
				pfEnemyotHero = Builder_Play_Hero_Info.Build(
					info.char_index, info.char_level, info.enchant_level, info.enchant_level2, 0, 0,
					runes, 0,
					null, runeCounts, TmpList);
				pfEnemyotHero.recordHeroInfo = GameDatabase.FindRecord(Table_Hero_Info.Name, info.char_index) as Record_Hero_Info;
				playHeroes.Add(info.slot_no, pfEnemyotHero);
			}

			// SortedList values come out in ascending slot_no order, so enemyList is ordered by
			// slot.
			var EnemyHero = new List<Play_Hero_Info>(playHeroes.Values);
			StartLevel_Info.enemyList = EnemyHero.ToArray();
			StartLevel_Info.enemyNickName = ArenaManager.instance.MonsterEnemyUserInfo.o_target_nick_name;
			StartLevel_Info.enemyWinMessage = ArenaManager.instance.MonsterEnemyUserInfo.o_target_victory_message;

			StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

			// A null or empty victory message is replaced by the localized default.
			if (string.IsNullOrEmpty(ArenaManager.instance.MonsterEnemyUserInfo.o_target_victory_message))
			{
				StartLevel_Info.enemyWinMessage = LocaleString.Find("Monster.DefaultWinMessage");
			}

			StartLevel_Info.monsterArenaMode = true;
			SceneState_SelectChar.instance.GetComponent<SceneState_SelectChar>().FadeOutLoadLevel("Level");
		}
		else
		{
			start = false;
		}

	}

	/// <summary>
	/// Re-search request: fades out, sends the currency type and, on a zero result, fills the enemy
	/// side again. Both outcomes clear start and fade back in.
	/// </summary>
	IEnumerator Coroutine_BATTLE_USER_R(bool i_useGem)
	{
		byte currency_type = 0;							// 골드
		if (i_useGem)
			currency_type = 1;							// 젬

		// 1. P_MINOR_ARENA_BATTLE_USER_R 호출
		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_FadeOut(0.2f));
		CoroutineExention.Coroutine<int> readBattleUser =
			CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(
			this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currency_type));

		yield return readBattleUser.coroutine;

		int readBattleUserResult = readBattleUser.Value;
		if (0 == readBattleUserResult)
		{
			// 2. 결과 받아서 적 정보 갱신
			UpdateEnemyMonsterBattleReady();
			start = false;
			yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein(0.2f));
		}
		else
		{
			// 3. 실패 했다면... UpdateEnemyMonsterBattleReady() 호출을 하지 않으니 fadein만 해줌
			start = false;
			yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein(0.2f));
		}
	}
}
