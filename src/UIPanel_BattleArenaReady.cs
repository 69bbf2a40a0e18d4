/*
 * Shows the player's arena record and current party beside the loaded opponent's record and party,
 * lets the player reroll the opponent for gold or gems, and starts the arena battle. Each time the
 * panel is shown (through the ShowHidePanel hook set in Awake), the player side is filled first,
 * then the enemy side if ArenaManager holds an opponent, then a win-streak panel may open. The
 * `start` flag keeps battle start and reroll from overlapping: each sets it before launching its
 * coroutine, and it is cleared on failure, after a reroll, or on exit. Battle start asks the
 * server to open a round, copies both parties into StartLevel_Info's static fields and loads the
 * "Level" scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using CoroutineExention;

[UIPanelPrefab("Prefabs/UI/Arena/Panel_BattleArenaReady" , "Anchor_Center")]
public class UIPanel_BattleArenaReady : MonoBehaviour {

	/// <summary>
	/// Placeholders for party slot indexes 1 and 2, shown when that slot has no hero; slot 0 has no
	/// placeholder.
	/// </summary>
	public	GameObject			PartySlotEmpty1;
	public	GameObject			PartySlotEmpty2;
	public	UILabel				Label_Name;
	public	UILabel				Label_RankPoint_Value;
	public	UILabel				Label_Strikerate_Value;
	/// <summary>
	/// Same placeholders for the enemy side, driven by the position in slot order rather than by
	/// slot_no.
	/// </summary>
	public	GameObject			EnemyPartySlotEmpty1;
	public	GameObject			EnemyPartySlotEmpty2;
	public	UILabel				Label_EnemyName;
	public	UILabel				Label_EnemyRankPoint_Value;
	public	UILabel				Label_EnemyStrikerate_Value;
	/// <summary>
	/// Set to the fixed text "1,000", which matches the value of cost below.
	/// </summary>
	public	UILabel				Label_ReserchEnemyGem;
	public	UILabel				Label_gemValue;
	public	UILabel				Label_goldValue;
	public	UITextureFromAssetBundle			textureBack;
	/// <summary>
	/// True while a battle start or reroll is in progress; the click handlers return early while it
	/// is set, so repeated clicks do nothing.
	/// </summary>
	private bool						start		= false;
	/// <summary>
	/// Entry i shows the hero in ePartySlot i, so the list order in the inspector must follow the
	/// slot enum.
	/// </summary>
	public	List<UIHero_Icon>	m_PartySlotInfoList		= new List<UIHero_Icon>();
	/// <summary>
	/// Filled in ascending slot_no order of the opponent's heroes; entries past the opponent's hero
	/// count are hidden.
	/// </summary>
	public	List<UIHero_Icon>	m_EnemyPartySlotInfoList	= new List<UIHero_Icon>();
	
	/// <summary>
	/// Gold price of an opponent reroll; when gold is short it is converted to a gem price with
	/// ClacGoldToGemCost.
	/// </summary>
	private int cost = 1000;
	
	void Awake()
	{
		// Registers this instance so PanelRoot.Show and Hide calls for this panel type can reach
		// it.
		PanelRoot.Register< UIPanel_BattleArenaReady >(this , null);
		
		// Hooked to show-begin so the labels and slots are rebuilt on every show, not only on the
		// first.
		gameObject.GetComponent<ShowHidePanel>().onShowBegin = startUpdateBattleArenaReady;

		start		= false;
	}
	
	/// <summary>
	/// The panel is refreshed before the win-streak check, so the streak panel opens over
	/// up-to-date data.
	/// </summary>
	void startUpdateBattleArenaReady()
	{
		UpdateBattleArenaReady();
		
		OnCheck_Arena_WinCntAcc_Prev();

	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Refreshed every frame so gem and gold reflect purchases made in panels opened on top,
		// such as the gem shop.
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		Label_goldValue.text = string.Format("{0:#,0}", Player_Info.instance.Gold);
	}

	private	void	UpdateBattleArenaReady()
	{
		Label_ReserchEnemyGem.text = "1,000";
		Label_Name.text = Player_Info.instance.NicName;
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		
		// Wins and defeats are summed as floats so the division below is not integer division;
		// e.g. 3 wins and 1 defeat give 4.
		float fTotalBattle = (float)(int)Player_Info.instance.Arena_win_count + (float)(int)Player_Info.instance.Arena_defeat_count;
		// With no battles the ratio would be 0/0, so a fixed "0%" is shown instead.
		if( 0.0f == fTotalBattle )
		{
			Label_Strikerate_Value.text = "0%";
		}
		else
		{
			float fTemp = ((float)(int)Player_Info.instance.Arena_win_count / fTotalBattle) * 100;
			// Two decimals: 2 wins out of 3 give 66.666…, shown as "66.67%".
			Label_Strikerate_Value.text = fTemp.ToString("0.00") + "%";
		}
		
		// Rank points are followed by the localized unit text.
		Label_RankPoint_Value.text = Player_Info.instance.Arena_rank_point.ToString() + LocaleString.Find("Arena.point");
		
		//파티 슬롯 
		for(int i = 0; i < m_PartySlotInfoList.Count; ++i)
		{
			// The hero is looked up by the current party group and the slot index i.
			if(Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
			{
				m_PartySlotInfoList[i].gameObject.SetActive(true);
				m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
				// Only slots 1 and 2 have empty placeholders to toggle.
				if(i == 1)
				{
					PartySlotEmpty1.SetActive(false);
				}
				else if(i == 2)
				{
					PartySlotEmpty2.SetActive(false);
				}
			}	
			else
			{
				// An empty slot's icon is hidden here; a filled slot re-activates its icon above,
				// so it shows again on later shows.
				m_PartySlotInfoList[i].gameObject.SetActive(false);
				if(i == 1)
				{
					PartySlotEmpty1.SetActive(true);
				}
				else if(i == 2)
				{
					PartySlotEmpty2.SetActive(true);
				}
			}
		}
		
		// With no opponent loaded, the enemy slots and labels keep whatever they showed before.
		if (ArenaManager.instance.EnemyUserInfo != null)
		{
			UpdateBattleArenaEnemyInfo();
		}
	}

	/// <summary>
	/// Builds a HeroInfo for each enemy entry, attaches its runes, orders the heroes by slot_no and
	/// fills the enemy icons in that order, hiding the rest. Called on show and again after a
	/// successful reroll.
	/// </summary>
	private	void	UpdateBattleArenaEnemyInfo()
	{
		// Needed because the reroll coroutine calls this directly.
		if (ArenaManager.instance.EnemyUserInfo == null)
		{
			return;
		}
		
		Label_EnemyName.text = ArenaManager.instance.EnemyUserInfo.o_target_nick_name;
		Label_gemValue.text = string.Format("{0:#,0}", Player_Info.instance.Gem);
		
		// Same rate formula as the player side, using the opponent's counts.
		float fTotalBattle = (float)ArenaManager.instance.EnemyUserInfo.o_target_win_cnt + (float)ArenaManager.instance.EnemyUserInfo.o_target_defeat_cnt;
		
		if (0.0f == fTotalBattle)
		{
			Label_EnemyStrikerate_Value.text = "0%";
		}
		else
		{
			float fTemp = ((float)ArenaManager.instance.EnemyUserInfo.o_target_win_cnt / fTotalBattle) * 100;
			Label_EnemyStrikerate_Value.text = fTemp.ToString("0.00") + "%";
		}
		
		Label_EnemyRankPoint_Value.text = ArenaManager.instance.EnemyUserInfo.o_target_rank_point.ToString() + LocaleString.Find("Arena.point");
		
		//적 정보 파악
		SortedList<int, HeroInfo> pCharInfoBySlot = new SortedList<int, HeroInfo>();
		
		// One descriptor is reused for every entry and cleared first so no field carries over.
		CreateHeroDesc pDesc = new CreateHeroDesc();
		foreach (arena_character_info pCharEntry in ArenaManager.instance.EnemyUserInfo.character_info_list)
		{
			pDesc.Clear();
			
			pDesc.char_no			= pCharEntry.char_no;
			pDesc.char_index		= pCharEntry.char_index;
			pDesc.char_level		= pCharEntry.char_level;
			// enchant_level is narrowed to a byte here.
			pDesc.enchant_lv 		= (byte)pCharEntry.enchant_level;
			pDesc.transcend_Step	= pCharEntry.enchant_level2;
			pDesc.ultimate_dataField= pCharEntry.ultimate_data;
			
			HeroInfo pHeroInfo = Player_Info.instance.CreateHero(pDesc);
			if (pHeroInfo != null)
			{
				// The twelve rune fields in order, so an array index is also the rune position
				// passed to InsertRuneInfo.
				long[] arrTmp = new long[]{pCharEntry.rune_0, pCharEntry.rune_1, pCharEntry.rune_2, pCharEntry.rune_3, pCharEntry.rune_4, pCharEntry.rune_5, pCharEntry.rune_6, pCharEntry.rune_7, pCharEntry.rune_8, pCharEntry.rune_9, pCharEntry.rune_10, pCharEntry.rune_11};
				
				for(int j = 0; j < arrTmp.Length; ++j)
				{
					// A zero rune value marks an empty position and is skipped.
					if (arrTmp[j] == 0)
					{
						continue;
					}
					
					RuneInfo pTempInfo = Player_Info.instance.CreateRune((int)arrTmp[j], 1);
					
					if (pTempInfo != null)
					{
						pHeroInfo.InsertRuneInfo(j, pTempInfo);
					}
				}
				
				// Entries for which CreateHero returns null are left out and take no icon.
				pCharInfoBySlot.Add((int)pCharEntry.slot_no, pHeroInfo);
			}
		}
		
		
		//적 정보와 UI슬롯을 매핑
		int i = 0;
		// i counts heroes in slot_no order, not slot_no itself: slot_nos 0 and 2 fill icons 0 and
		// 1. Heroes beyond the icon count are counted but not shown.
		foreach (KeyValuePair<int, HeroInfo> pPair in pCharInfoBySlot)
		{
			if(i < m_EnemyPartySlotInfoList.Count)
			{
				m_EnemyPartySlotInfoList[i].gameObject.SetActive(true);
				m_EnemyPartySlotInfoList[i].heroInfo = pPair.Value;
				if(i == 1)
				{
					EnemyPartySlotEmpty1.SetActive(false);
				}
				else if(i == 2)
				{
					EnemyPartySlotEmpty2.SetActive(false);
				}
			}
			i++;
		}
		
		//비지 못한 슬롯은 끈다
		for(; i < m_EnemyPartySlotInfoList.Count; ++i)
		{
			m_EnemyPartySlotInfoList[i].gameObject.SetActive(false);
			if(i == 1)
			{
				EnemyPartySlotEmpty1.SetActive(true);
			}
			else if(i == 2)
			{
				EnemyPartySlotEmpty2.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// A positive previous accumulated win count opens the win-streak panel over this one.
	/// </summary>
	private	void	OnCheck_Arena_WinCntAcc_Prev()
	{
		if (ArenaManager.instance.Arena_WinCntAcc_Prev > 0)
		{
			PanelRoot.Show< UIPanel_ArenaKeepWin >();
		}
	}


	//! -----------------------------------------------
	//!	버튼 클릭 핸들러
	//! -----------------------------------------------
	private	void			OnClick_BattleStart()
	{
		if (start)
		{
			return;
		}
		start = true;
		
		// The coroutine clears start only when the round start or stage lookup fails.
		StartCoroutine(Coroutine_BattleStart());
	}
	
	private	void			OnClick_BattleExit()
	{
		// On "yes" OnBattleExit runs; "no" has no callback.
		UIPanel_Message_YesNo pNextPanel = PanelRoot.Show< UIPanel_Message_YesNo >();
		
		pNextPanel.ShowMessage(LocaleString.Find("Arena.BattleReady.Exit"), OnBattleExit, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
	}
	
	void			OnBattleExit()
	{
		// Clears the flag, sends the select-character state back to the arena screen and hides
		// this panel.
		start = false;
		RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArena();
		PanelRoot.Hide(this);
	}

	private	void			OnClick_ReserchEnemy()
	{
		// Returns early when the touch lock cannot be taken.
		if (UITouchBlocker.TryLock(string.Empty) == false)
		{
			return;
		}
		
		if (start)
		{
			return;
		}
	
		// The reroll is refused while no opponent is loaded or the opponent's o_arena_start_flag
		// is below 2.
		if (ArenaManager.instance.EnemyUserInfo == null || 2 > ArenaManager.instance.EnemyUserInfo.o_arena_start_flag)
		{
			return;
		}
		
		// With too little gold, the gem price is offered through the shortage panel, which calls
		// OnReserchEnemy_Gem on accept.
		if (Player_Info.instance.Gold < cost)
		{
			int needGem = ShopManager.instance.ClacGoldToGemCost(cost);
			
			UIPanel_Store_GoldShortageUseGem pNextPanel = PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>();
			pNextPanel.UpdateInfo(needGem, OnReserchEnemy_Gem, null);
			return;
		}
		
		// Paying with gold: currency_type 0 in the coroutine.
		start = true;
		StartCoroutine(Coroutine_BATTLE_USER_R(false));
	}
	
	/// <summary>
	/// Runs from the gold-shortage panel; start is checked again since time has passed since the
	/// click.
	/// </summary>
	private	void			OnReserchEnemy_Gem()
	{
		if (start)
		{
			return;
		}
		
		int nCost = ShopManager.instance.ClacGoldToGemCost(cost);		
		
		// With too few gems the player is offered the gem shop instead, and no reroll happens.
		if (Player_Info.instance.Gem < nCost)
		{
			UIPanel_Message_YesNo pNextPanel = PanelRoot.Show< UIPanel_Message_YesNo >();
			
			pNextPanel.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			
			return;
		}
		
		start = true;
		StartCoroutine(Coroutine_BATTLE_USER_R(true));
		
	}
	
	private	void			OnOpenGemShop()
	{	
		PanelRoot.Show<UIPanel_GemShop>();
	}
	
	//! 아레나 리스트 보기.
	//! i_useGem.	false:소비성향	true:젬사용
	private	IEnumerator		Coroutine_BATTLE_USER_R(bool i_useGem)
	{
		// Currency sent to the server request: 0 for gold, 1 for gems.
		byte currency_type = 0;
		if (i_useGem)
		{
			currency_type = 1;
		}
		
		// Fades out first so the enemy refresh happens while the screen is covered.
		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_FadeOut(0.2f));
		
		// Wraps the server request so its int result can be read after it finishes.
		CoroutineExention.Coroutine<int> readBattleUser = this.StartCoroutine<int>(ArenaManager.instance.Coroutine_P_ARENA_BATTLE_USER_R(currency_type));
		yield return readBattleUser.coroutine;
		int readBattleUserResult = readBattleUser.Value;
		
		// A result of 0 reloads the enemy side; any other result leaves the old opponent on
		// screen.
		if(readBattleUserResult == 0)
		{
			UpdateBattleArenaEnemyInfo();
		}
		
		// Cleared before the fade-in, so the buttons work again while it plays.
		start = false;
		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein(0.2f));
		
		yield break;
	}
	
	private	IEnumerator		Coroutine_BattleStart()
	{
		CoroutineExention.Coroutine<int> pCoroutine = this.StartCoroutine<int>(ArenaManager.instance.Coroutine_P_ARENA_ROUND_START_U());
		
		yield return pCoroutine.coroutine;
		
		int result = pCoroutine.Value;
		
		// Any non-zero result aborts and re-enables the buttons.
		if (result != 0)
		{
			start		= false;
			
			yield break;
		}
		
		// Looks up the stage record with id 9000; if it is missing, the battle is aborted.
		Stage_Info pStageInfo = WorldMapManager.instance.FindRecordStageInfo(9000);
		
		if (pStageInfo == null)
		{
			start		= false;
			
			yield break;
		}
		
		// Indexed by party slot; keys of 3 or more are skipped, and slots without a hero stay
		// null.
		Play_Hero_Info[]	pPartyList	= new Play_Hero_Info[3];
		
		// The player's team deck skill list, passed to every player hero.
		List<SecureInt>		skillIndexList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
		
		foreach(var pair in Player_Info.instance.CurrentPartyList)
		{		
			if ((int)pair.Key >= 3)
			{
				continue;
			}
			
			Play_Hero_Info		pHeroInfo	= Builder_Play_Hero_Info.Build(
			                                                           	(int)pair.Value.index,
			                                                           	pair.Value.lv,
			                                                           	pair.Value.enchant_lv,
			                                                           	pair.Value.transcend_Step,
			                                                           	(int)pair.Value.exp,
			                                                           	pair.Value.char_no,
			                                                           	pair.Value.Runes(),
																		(SecureInt)0,
			                                                           	skillIndexList,
			                                                           	Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																		pair.Value.EssenceStempList
			                                                           	);
			pHeroInfo.recordHeroInfo = pair.Value.recordHeroInfo;

			pPartyList[(int)pair.Key] = pHeroInfo;				
		}	

		// These static fields keep their values across the scene load started at the end.
		StartLevel_Info.partyList = pPartyList;
		StartLevel_Info.recordStageInfo = pStageInfo;

		StartLevel_Info.arenaWinCount = Player_Info.instance.Arena_win_cnt_acc;
		StartLevel_Info.playerNickName = Player_Info.instance.NicName;
		
		// The scene load happens only inside this branch, so with no opponent nothing loads.
		if (ArenaManager.instance.EnemyUserInfo != null)
		{
			// One effect list, shared by all enemy heroes.
			List<SecureInt>		effectSecureList;
			effectSecureList = new List<SecureInt>();
			
			//팀덱 효과 초기화 (영웅덱 , 상황덱 순서)
			if( 3 <= ArenaManager.instance.EnemyUserInfo.character_info_list.Length )
			{
				int	nTeamIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.hero, 
				                                                                  ArenaManager.instance.EnemyUserInfo.character_info_list[0].char_index, 
				                                                                  ArenaManager.instance.EnemyUserInfo.character_info_list[1].char_index, 
				                                                                  ArenaManager.instance.EnemyUserInfo.character_info_list[2].char_index );
				// 0 means no hero-deck match, so the type deck is tried next.
				if( 0 == nTeamIndex )
				{
					nTeamIndex = Player_Info.instance.FindTeamDeckEffectIndex(Record_TeamDeckEffect_Info.eDeckType.type, 
					                                                          ArenaManager.instance.EnemyUserInfo.character_info_list[0].char_index, 
					                                                          ArenaManager.instance.EnemyUserInfo.character_info_list[1].char_index, 
					                                                          ArenaManager.instance.EnemyUserInfo.character_info_list[2].char_index );			
				}
				
				// The effect is added only when either lookup found one.
				if( 0 != nTeamIndex )
				{
					effectSecureList.Add((SecureInt)nTeamIndex);
				}
			}
			//상대 캐릭터들의 각인 정보를 추가한다.
			
			SortedList<int, Play_Hero_Info>	pCharInfoBySlot = new SortedList<int, Play_Hero_Info>();
			
			foreach (arena_character_info charInfo in ArenaManager.instance.EnemyUserInfo.character_info_list)
			{
				//거주지 각인 정리
				Dictionary<int, SecureInt>	pRuneList = new Dictionary<int, SecureInt>();
				
				if( 0 != charInfo.rune_0 )
				{
					pRuneList.Add( 0, (SecureInt)(int)charInfo.rune_0 );
				}
				if( 0 != charInfo.rune_1 )
				{
					pRuneList.Add( 1, (SecureInt)(int)charInfo.rune_1 );
				}
				if( 0 != charInfo.rune_2 )
				{
					pRuneList.Add( 2, (SecureInt)(int)charInfo.rune_2 );
				}
				if( 0 != charInfo.rune_3 )
				{
					pRuneList.Add( 3, (SecureInt)(int)charInfo.rune_3 );
				}
				if( 0 != charInfo.rune_4 )
				{
					pRuneList.Add( 4, (SecureInt)(int)charInfo.rune_4 );
				}
				if( 0 != charInfo.rune_5 )
				{
					pRuneList.Add( 5, (SecureInt)(int)charInfo.rune_5 );
				}
				if( 0 != charInfo.rune_6 )
				{
					pRuneList.Add( 6, (SecureInt)(int)charInfo.rune_6 );
				}
				if( 0 != charInfo.rune_7 )
				{
					pRuneList.Add( 7, (SecureInt)(int)charInfo.rune_7 );
				}
				if( 0 != charInfo.rune_8 )
				{
					pRuneList.Add( 8, (SecureInt)(int)charInfo.rune_8 );
				}
				if( 0 != charInfo.rune_9 )
				{
					pRuneList.Add( 9, (SecureInt)(int)charInfo.rune_9 );
				}
				if( 0 != charInfo.rune_10 )
				{
					pRuneList.Add( 10, (SecureInt)(int)charInfo.rune_10 );
				}
				if( 0 != charInfo.rune_11 )
				{
					pRuneList.Add( 11, (SecureInt)(int)charInfo.rune_11 );
				}	
				
				
				//캐릭터들의 영지 정보 정리.
				Dictionary<string, SecureInt>	pEffectList = new Dictionary<string, SecureInt>();
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_R1 )
				{
					pEffectList.Add( "R1", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_R1 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_R2 )
				{
					pEffectList.Add( "R2", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_R2 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_R3 )
				{
					pEffectList.Add( "R3", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_R3 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_R4 )
				{
					pEffectList.Add( "R4", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_R4 );
				}			
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_B1 )
				{
					pEffectList.Add( "B1", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_B1 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_B2 )
				{
					pEffectList.Add( "B2", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_B2 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_B3 )
				{
					pEffectList.Add( "B3", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_B3 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_B4 )
				{
					pEffectList.Add( "B4", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_B4 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_G1 )
				{
					pEffectList.Add( "G1", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_G1 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_G2 )
				{
					pEffectList.Add( "G2", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_G2 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_G3 )
				{
					pEffectList.Add( "G3", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_G3 );
				}
				if( 0 != ArenaManager.instance.EnemyUserInfo.o_G4 )
				{
					pEffectList.Add( "G4", (SecureInt)ArenaManager.instance.EnemyUserInfo.o_G4 );
				}			
				
				Dictionary<int, HeroEssenceStempInfoDesc> pEssenceStempInfoList = Player_Info.instance.GetUltimateDataInfo(charInfo.ultimate_data);			
				// Experience and char_no are passed as 0 for enemy heroes.
				Play_Hero_Info			pHeroInfo = Builder_Play_Hero_Info.Build(
				                                                                 (int)charInfo.char_index,
				                                                                 (SecureInt)charInfo.char_level,
				                                                                 (SecureInt)charInfo.enchant_level,
				                                                                 (SecureInt)(int)charInfo.enchant_level2,
				                                                                 0 ,
				                                                                 0 ,
				                                                                 pRuneList,
				                                                                 (SecureInt)0,
				                                                                 effectSecureList,
				                                                                 pEffectList,
				                                                                 pEssenceStempInfoList
				                                                                 );
				// The hero record is looked up by char_index in Table_Hero_Info.
				pHeroInfo.recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", charInfo.char_index) as Record_Hero_Info;
				
				// A duplicate slot_no would make Add throw here.
				pCharInfoBySlot.Add((int)charInfo.slot_no, pHeroInfo);
			}
			// Values come out in ascending slot_no order, so enemyList follows slot order rather
			// than the server's array order.
			List<Play_Hero_Info> sortedHeroInfoList = new List<Play_Hero_Info>(pCharInfoBySlot.Values);
			StartLevel_Info.enemyList = sortedHeroInfoList.ToArray();
			StartLevel_Info.enemyNickName = ArenaManager.instance.EnemyUserInfo.o_target_nick_name;
			StartLevel_Info.enemyWinMessage = ArenaManager.instance.EnemyUserInfo.o_target_victory_message;
			StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
			
			// Falls back to a localized default when the opponent has no victory message.
			if( string.IsNullOrEmpty(ArenaManager.instance.EnemyUserInfo.o_target_victory_message) )
			{
				StartLevel_Info.enemyWinMessage = LocaleString.Find("Arena.DefaultWinMessage");
			}
			
			StartLevel_Info.arenaMode = true;
			
			// Fades out and loads the "Level" scene with the StartLevel_Info set above.
			SceneState_SelectChar.instance.GetComponent<SceneState_SelectChar>().FadeOutLoadLevel("Level");		
		}
	}
}
