/*
 * Runs the pre-battle panel where the player picks round buffs, an optional wave skip and a helper
 * friend before a battle starts. Start clears the selection and fills either the full or the
 * compact layout from the round-buff table, depending on CurrentBattleState. It then rebuilds up
 * to ten helper entries under Grid. Toggle handlers keep buffList and WaveManager.QuickStart in
 * step with the checkboxes. The start button checks gold and hero slots, then Coroutine_Start
 * branches by battle state, may ask about spending gems, and runs one per-mode coroutine that
 * fills StartLevel_Info, starts the round, refreshes helper tags and friend quests, and loads the
 * level scene. The start flag and Blocker lock the panel from the moment a start is committed
 * until a failure path releases them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_BuffShopNFriends", "Anchor_Center")]
public class UIPanel_BuffShopNFriends : MonoBehaviour
{
	/// <summary>
	/// Parent of the helper entries. The enclosing UIPanel is looked up from it, and its own parent
	/// carries the UIDraggablePanel that is reset after each rebuild.
	/// </summary>
	public GameObject Grid;
	/// <summary>
	/// Instantiated once per helper entry. It must carry a UIHelperInfo component, which receives
	/// the FriendInfo to display.
	/// </summary>
	public GameObject FriendInfoPrefab;

	/// <summary>
	/// Chooses which start path Coroutine_Start takes. In UpdateInfo only Wave selects the compact
	/// layout with the two skip options. None is what closing resets to, and Coroutine_Start starts
	/// nothing for it.
	/// </summary>
	public enum eBattleState
	{
		eBattleState_None,
		eBattleState_Wave,
		eBattleState_Tower,
		eBattleState_PikunMoution,
		eBattleState_GuildDungeon,
		eBattleState_AttributeDungeon,
		eBattleState_EventDungeon,
	}

	/// <summary>
	/// Answer to the wave gem-for-stamina prompt. It is none when no prompt was shown or it is
	/// unanswered, useJem after Yes, and notUseJem after No, which cancels the start.
	/// </summary>
	private enum E_UseJemStart
	{
		none,
		useJem,
		notUseJem,
	}

	/// <summary>
	/// Mission index used by every mode except Wave to look up the Stage_Info record and sent to
	/// the server as i_mission_index. Wave uses a fixed stage record instead.
	/// </summary>
	public int stageIndex
	{
		get { return m_stageIndex; }
		set { m_stageIndex = value; }
	}

	/// <summary>
	/// Shared description line. Each toggle writes its record's description here when ticked, and
	/// clears it when unticked or refused.
	/// </summary>
	public UILabel label_ItemExplain;

	/// <summary>
	/// Switched on together with start = true to cover the panel while a start is in progress, and
	/// switched off again on every failure path.
	/// </summary>
	public GameObject Blocker;

	/// <summary>
	/// Set once a start is committed. Every click handler and the close button return early while
	/// it is true, so a second tap cannot launch a second request. Only failure paths clear it; the
	/// success path loads the level with it still set.
	/// </summary>
	private bool start;

	private int m_stageIndex;

	/// <summary>
	/// Round-buff record indices 1 to 4 that are ticked, in tick order and without duplicates.
	/// CalcCost prices this list, and every start coroutine copies it into
	/// StartLevel_Info.startSkillList. Skip options never enter it.
	/// </summary>
	private List<int> buffList = new List<int>();

	// 일반버전
	public GameObject Big;

	/// <summary>
	/// Full-layout rows for buffs 1 to 4. UpdateInfo fills these labels in every state except Wave,
	/// and Start unticks these four checkboxes.
	/// </summary>
	public UICheckbox checkbox_Add_HP;
	public UILabel Label_Add_HP_Explain;
	public UILabel Label_Add_HP_Price;

	public UICheckbox checkbox_Add_Atk;
	public UILabel Label_Add_Atk_Explain;
	public UILabel Label_Add_Atk_Price;

	public UICheckbox checkbox_Add_Def;
	public UILabel Label_Add_Def_Explain;
	public UILabel Label_Add_Def_Price;

	public UICheckbox checkbox_Add_FriendTime;
	public UILabel Label_Add_FriendTime_Explain;
	public UILabel Label_Add_FriendTime_Price;

	// 출격 버전
	public GameObject Small;

	/// <summary>
	/// Compact-layout counterparts, filled by UpdateInfo only in Wave state. Start does not untick
	/// these checkboxes.
	/// </summary>
	public UICheckbox checkbox_Add_HP_Small;
	public UILabel Label_Add_HP_Explain_Small;
	public UILabel Label_Add_HP_Price_Small;

	public UICheckbox checkbox_Add_Atk_Small;
	public UILabel Label_Add_Atk_Explain_Small;
	public UILabel Label_Add_Atk_Price_Small;

	public UICheckbox checkbox_Add_Def_Small;
	public UILabel Label_Add_Def_Explain_Small;
	public UILabel Label_Add_Def_Price_Small;

	public UICheckbox checkbox_Add_FriendTime_Small;
	public UILabel Label_Add_FriendTime_Explain_Small;
	public UILabel Label_Add_FriendTime_Price_Small;

	/// <summary>
	/// Skip rows exist only in the compact layout. Their labels show Value_1 and GemPrice from
	/// records 5 and 6, and ticking one sets WaveManager.QuickStart instead of adding to buffList.
	/// </summary>
	public UICheckbox checkbox_Skip_Stage_1_Small;
	public UILabel Label_Skip_Stage_1_Value_Small;
	public UILabel Label_Skip_Stage_1_Explain_Small;
	public UILabel Label_Skip_Stage_1_Price_Small;

	public UICheckbox checkbox_Skip_Stage_2_Small;
	public UILabel Label_Skip_Stage_2_Value_Small;
	public UILabel Label_Skip_Stage_2_Explain_Small;
	public UILabel Label_Skip_Stage_2_Price_Small;

	/// <summary>
	/// Read by UpdateInfo during Start, by OnClick_Button_Start and by Coroutine_Start. It is reset
	/// to None on close but not by OnMoveTeamSetting.
	/// </summary>
	private eBattleState currentBattleState;

	/// <summary>
	/// Written by the wave stamina prompt callbacks. It is read after that prompt closes, both in
	/// Coroutine_Start and in OnClickJumpYes.
	/// </summary>
	private E_UseJemStart useJemStart;

	//-------------------------------------------------------------
	// Public Functions
	public eBattleState CurrentBattleState
	{
		// Must be assigned before Unity calls Start, because Start calls UpdateInfo only once and
		// the layout is not rebuilt if the state changes later.
		set
		{
			currentBattleState = value;
		}
		get
		{
			return currentBattleState;
		}
	}

	//-------------------------------------------------------------
	void Awake()
	{
		// Registers the instance with PanelRoot and stacks OnClick_Button_Close as its undo
		// command, so that path also respects the start guard.
		PanelRoot.Register<UIPanel_BuffShopNFriends>(this);
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	//-------------------------------------------------------------
	void Start()
	{
		// Each Start begins from an empty buff selection, a hidden blocker and an unlocked panel.
		buffList.Clear();
		Blocker.SetActive(false);
		start = false;

		label_ItemExplain.text = string.Empty;

		checkbox_Add_HP.isChecked = false;
		checkbox_Add_Atk.isChecked = false;
		checkbox_Add_Def.isChecked = false;
		checkbox_Add_FriendTime.isChecked = false;

		// Defaults to no stage skip. QuickStartStage is set to 1 here and is not changed anywhere
		// else in this panel.
		WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0;
		WaveManager.instance.QuickStartStage = 1;

		// The layout is chosen from the state set by the caller, and the helper list is then built
		// from CommunityManager's current friend data.
		UpdateInfo();
		ReFreshFriendsList();
	}

	//////////////////////////////////////////////////////////////
	//
	// Button Event
	//
	//////////////////////////////////////////////////////////////
	void OnClick_Button_Close()
	{
		// Closing is ignored once a start has been committed.
		if (start) return;

		// Clears the chosen helper on both CommunityManager and Player_Info, so a later open of
		// the panel starts with no helper set.
		currentBattleState = eBattleState.eBattleState_None;
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		Blocker.SetActive(false);
		start = false;

		PanelRoot.Hide(this);
	}

	//-------------------------------------------------------------
	public void ReFreshFriendsList()
	{
		// Destroys existing entries before adding new ones, so calling it again rebuilds the list
		// instead of appending to it.
		DeleteAllFriendsList();
		AddFriendsList();
	}

	/// <summary>
	/// Shows one layout and fills its labels from Table_RoundBuffInfoList by record index. Records
	/// 1 to 4 (HP, attack, defence, friend time) fill both layouts; records 5 and 6 fill the
	/// compact layout only. A missing record leaves that row's labels as they were.
	/// </summary>
	private void UpdateInfo()
	{
		// 웨이브냐 아니냐에 따라
		if (currentBattleState == eBattleState.eBattleState_Wave)
		{
			Big.SetActive(false);
			Small.SetActive(true);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_HP_Explain_Small.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				// The format "{0:#,0}" adds group separators and drops decimals, so a Price of
				// 12000 shows as 12,000 under an English culture.
				Label_Add_HP_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_Atk_Explain_Small.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_Atk_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_Def_Explain_Small.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_Def_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_FriendTime_Explain_Small.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_FriendTime_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 5) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				// Skip rows show Value_1 on its own and inside the localized name, and their price
				// is GemPrice, not Price.
				Label_Skip_Stage_1_Value_Small.text = recordRoudbuffInfo.Value_1.ToString();
				Label_Skip_Stage_1_Explain_Small.text = string.Format(LocaleString.Find(recordRoudbuffInfo.NameKey), recordRoudbuffInfo.Value_1);
				Label_Skip_Stage_1_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.GemPrice);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 6) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Skip_Stage_2_Value_Small.text = recordRoudbuffInfo.Value_1.ToString();
				Label_Skip_Stage_2_Explain_Small.text = string.Format(LocaleString.Find(recordRoudbuffInfo.NameKey), recordRoudbuffInfo.Value_1);
				Label_Skip_Stage_2_Price_Small.text = string.Format("{0:#,0}", recordRoudbuffInfo.GemPrice);
			}
		}
		else
		{
			// The full layout has only the four buff rows; skip options are offered only in Wave.
			Big.SetActive(true);
			Small.SetActive(false);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_HP_Explain.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_HP_Price.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}
			
			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_Atk_Explain.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_Atk_Price.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_Def_Explain.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_Def_Price.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}

			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				Label_Add_FriendTime_Explain.text = LocaleString.Find(recordRoudbuffInfo.NameKey);
				Label_Add_FriendTime_Price.text = string.Format("{0:#,0}", recordRoudbuffInfo.Price);
			}
		}
	}

	/// <summary>
	/// Builds at most ten helper entries in three groups. The first is one example hero from
	/// Table_Hero_Example. The next is regular friends in HeroLevelComparer order. The last is
	/// friends with a live join tag, in JoinTimeComparer order.
	/// </summary>
	private void AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		// widgetsAreStatic is switched off while children are added and restored at the end, so
		// the panel handles the new widgets. DeleteAllFriendsList follows the same pattern.
		bool savedAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		//친구목록
		List<FriendInfo> sortedFriendInfoList = new List<FriendInfo>();
		// Only friends whose hero data is present all the way down to HeroDescInfo qualify for the
		// regular group.
		foreach (FriendInfo tempFriendInfo in CommunityManager.instance.FriendInfoList.Values)
		{
			if (tempFriendInfo.m_HeroInfo == null)
				continue;

			if (tempFriendInfo.m_HeroInfo.recordHeroInfo == null)
				continue;

			if (tempFriendInfo.m_HeroInfo.recordHeroInfo.HeroDescInfo == null)
				continue;

			sortedFriendInfoList.Add(tempFriendInfo);
		}
		sortedFriendInfoList.Sort(new HeroLevelComparer());

		// 도우미
		List<friend_tag_info_v25> sortedJoinList = new List<friend_tag_info_v25>();
		// Join candidates are friends with a join_friend tag whose remain_sec is above zero; a tag
		// at 0 or below is skipped.
		foreach (FriendInfo tempFriendInfo in CommunityManager.instance.FriendInfoList.Values)
		{
			friend_tag_info_v25 findInfo = CommunityManager.instance.FindFriendTagInfo(tempFriendInfo.ID, CommunityManager.E_TagType.join_friend);
			if (findInfo == null)
				continue;

			if (findInfo.remain_sec <= 0)
				continue;

			sortedJoinList.Add(findInfo);
		}
		sortedJoinList.Sort(new JoinTimeComparer());

		List<FriendInfo> sortedJoinFriendInfoList = new List<FriendInfo>();	
		// Maps the sorted tags back to FriendInfo by friend_user_no. A tag whose user number is
		// not a key in FriendInfoList is dropped.
		foreach(friend_tag_info_v25 info in sortedJoinList)
		{
			FriendInfo findFriendInfo = null;
			if(CommunityManager.instance.FriendInfoList.TryGetValue(info.friend_user_no, out findFriendInfo))
			{
				sortedJoinFriendInfoList.Add(findFriendInfo);
			}
		}

		// Counts every entry created, the example hero included, against the cap of ten that both
		// friend loops check.
		int AddFriendCount = 0;
		// 리더도우미
		GameKernel.TableBase tableHeroExample = GameKernel.GameDatabase.FindTable("Table_Hero_Example");
		if (tableHeroExample != null)
		{
			// Random.Range with int arguments excludes the upper bound, so with 8 table rows this
			// picks 1 to 8. If no record has that index, no example hero is added.
			int hero_index = UnityEngine.Random.Range(0, tableHeroExample.Values.Count) + 1;
			Record_Hero_Example record_Hero_Example = GameKernel.GameDatabase.FindRecord("Table_Hero_Example", hero_index) as Record_Hero_Example;			
			if (record_Hero_Example != null)
			{
				CreateHeroDesc createHeroDesc = new CreateHeroDesc();
				createHeroDesc.Clear();
				createHeroDesc.char_no = 0;
				createHeroDesc.char_index = (int)record_Hero_Example.HeroIndex;
				createHeroDesc.char_level = (int)record_Hero_Example.Level;
				createHeroDesc.enchant_lv = (byte)record_Hero_Example.Strengthen;

				HeroInfo tempHeroInfo = Player_Info.instance.CreateHero(createHeroDesc);
				if (tempHeroInfo != null)
				{
					FriendInfo tempFriendInfo = new FriendInfo();

					// ID 0 matters later: each start coroutine reports friend_join quest progress
					// only when JoinFriend.ID is not 0.
					tempFriendInfo.ID = 0;
					tempFriendInfo.m_HeroInfo = tempHeroInfo;
					tempFriendInfo.NicName = LocaleString.Find("Lobby.HeroExample.Name");
					tempFriendInfo.Lv = 30;
					tempFriendInfo.Flatform_Logined = FriendInfo.E_FlatformType.System;

					++AddFriendCount;

					GameObject gameObject = NGUITools.AddChild(Grid, FriendInfoPrefab);
					UIHelperInfo helperInfo = gameObject.GetComponent<UIHelperInfo>();
					helperInfo.friendInfo = tempFriendInfo;
					gameObject.SetActive(true);
				}
			}
		}

		foreach (FriendInfo tempFriendInfo in sortedFriendInfoList)
		{
			if (tempFriendInfo.m_HeroInfo == null)
				continue;

			bool isRegist = false;
			// A friend who also has a live join tag is skipped here, so it appears once, in the
			// join group at the end. Matching uses Platform_User_ID, not ID.
			foreach (FriendInfo tempJoinFriendInfo in sortedJoinFriendInfoList)
			{
				if (tempFriendInfo.Platform_User_ID.Equals(tempJoinFriendInfo.Platform_User_ID))
				{
					isRegist = true;
					break;
				}
			}

			if (isRegist)
				continue;

			// The cap is checked before the increment. With the example hero counted as 1, nine
			// regular friends fill places 2 to 10, and the join loop below then breaks on its
			// first entry.
			if (AddFriendCount == 10)
				break;
			++AddFriendCount;
			
			GameObject friendInfoObj = NGUITools.AddChild(Grid, FriendInfoPrefab);
			UIHelperInfo helperInfo = friendInfoObj.GetComponent<UIHelperInfo>();
			helperInfo.friendInfo = tempFriendInfo;
			friendInfoObj.SetActive(true);
		}

		// Join helpers come last and share the same cap of ten.
		foreach (FriendInfo tempJoinFriendInfo in sortedJoinFriendInfoList)
		{
			if (tempJoinFriendInfo.m_HeroInfo == null)
				continue;

			if (AddFriendCount == 10)
				break;
			++AddFriendCount;

			GameObject friendInfoObj = NGUITools.AddChild(Grid, FriendInfoPrefab);
			UIHelperInfo helperInfo = friendInfoObj.GetComponent<UIHelperInfo>();
			helperInfo.friendInfo = tempJoinFriendInfo;
			friendInfoObj.SetActive(true);
		}

		// 스크롤뷰 처음 상단으로 초기화
		Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		// Lays out the new children after the draggable panel has been reset.
		Grid.GetComponent<UIGrid>().Reposition();

		// Refresh runs while widgetsAreStatic is still false; the saved setting is restored
		// afterwards.
		panel.Refresh();
		panel.widgetsAreStatic = savedAreStatic;
	}

	/// <summary>
	/// Returns early when Grid has no children, so the panel lookup and the static toggle are
	/// skipped.
	/// </summary>
	private void DeleteAllFriendsList()
	{
		int childCount = Grid.transform.childCount;
		if (childCount <= 0)
			return;

		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool savedAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// For문으로 돌림...
		for (int i = childCount - 1; i >= 0; --i)
		{
			// Walks from the last child down, so indices still point at live children while
			// DestroyImmediate removes them one by one.
			Transform childTransform = Grid.transform.GetChild(i);
			if (childTransform == null)
				continue;

			GameObject child = childTransform.gameObject;
			if (child == null)
				continue;

			NGUITools.DestroyImmediate(child);
		}

		// Detaches anything still parented under Grid after the loop, so AddFriendsList starts
		// from an empty grid.
		Grid.transform.DetachChildren();

		panel.widgetsAreStatic = savedAreStatic;
	}

	/// <summary>
	/// Asks each entry's UIHelperInfo to clear its selection button. Entries are kept, not removed,
	/// and every child is expected to carry UIHelperInfo.
	/// </summary>
	public void ClearAllSelectFriendsList()
	{
		int childCount = Grid.transform.childCount;
		if (childCount <= 0)
			return;

		// For문으로 돌림...
		for (int i = childCount - 1; i >= 0; --i)
		{
			Transform childTransform = Grid.transform.GetChild(i);
			if (childTransform == null)
				continue;

			GameObject child = childTransform.gameObject;
			if (child == null)
				continue;

			UIHelperInfo helperInfo = child.GetComponent<UIHelperInfo>();
			helperInfo.Update_Button_Clear();
		}
	}

	/// <summary>
	/// Toggle for buff 1. Ticking adds index 1 to buffList once and shows the record's description;
	/// unticking removes it and clears the text. Buffs 2 and 3 follow the same pattern.
	/// </summary>
	void OnClick_AddHP(bool i_flag)
	{
		if (start) return;

		if (i_flag == true)
		{
			// The Contains check prevents a duplicate entry if a ticked state is reported twice,
			// so CalcCost never prices a buff twice.
			if (buffList.Contains(1) == false)
				buffList.Add(1);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(recordRoudbuffInfo.DescKey);
			}
		}
		else
		{
			if (buffList.Contains(1) == true)
				buffList.Remove(1);

			label_ItemExplain.text = string.Empty;
		}
	}

	void OnClick_AddAtk(bool i_flag)
	{
		if (start) return;

		if (i_flag == true)
		{
			if (buffList.Contains(2) == false)
				buffList.Add(2);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(recordRoudbuffInfo.DescKey);
			}
		}
		else
		{
			if (buffList.Contains(2) == true)
				buffList.Remove(2);

			label_ItemExplain.text = string.Empty;
		}
	}

	void OnClick_AddDef(bool i_flag)
	{
		if (start) return;

		if (i_flag == true)
		{
			if (buffList.Contains(3) == false)
				buffList.Add(3);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(recordRoudbuffInfo.DescKey);
			}
		}
		else
		{
			if (buffList.Contains(3) == true)
				buffList.Remove(3);

			label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Same as the other buff toggles, but buff 4 also requires a helper to be chosen in
	/// CommunityManager.JoinFriend.
	/// </summary>
	void OnClick_AddFriendTime(bool i_flag)
	{
		if (start) return;

		if (i_flag == true)
		{
			// With no helper chosen, the tick is refused with a message and
			// checkbox_Add_FriendTime is unticked before buffList is touched.
			if (CommunityManager.instance.JoinFriend == null)
			{
				UIPanel_Message_Confirm messageBox = PanelRoot.Show<UIPanel_Message_Confirm>();
				messageBox.ShowMessage(LocaleString.Find("Lobby.NotStartNotFriend"));
				checkbox_Add_FriendTime.isChecked = false;
				return;
			}

			if (buffList.Contains(4) == false)
				buffList.Add(4);

			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				label_ItemExplain.text = LocaleString.Find(recordRoudbuffInfo.DescKey);
			}
		}
		else
		{
			if (buffList.Contains(4) == true)
				buffList.Remove(4);

			label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Skip option backed by record 5. On success it sets QuickStart to stage35, which
	/// Coroutine_Start then answers with a further gem confirmation before the wave starts.
	/// </summary>
	void OnClick_Skip_Stage_1(bool i_flag)
	{
		if (start) return;

		// QuickStart is reset to stage0 first, so unticking, a missing record or a refused check
		// all leave no skip selected. Only the success path changes it.
		WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0;

		if (i_flag == true)
		{
			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 5) as Record_RoundBuffInfo;

			if (recordRoudbuffInfo != null)
			{
				// Refused when Value_1 is above the player's cleared wave stage. With Value_1 = 20
				// and MyWaveClearStage = 15 the message shows and the box unticks; at 20 it
				// passes.
				if (recordRoudbuffInfo.Value_1 > RankingManager.instance.MyWaveClearStage)
				{
					string msg = string.Format(LocaleString.Find("Lobby.NotSkipStage.Msg"), recordRoudbuffInfo.Value_1);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
					checkbox_Skip_Stage_1_Small.isChecked = false;
					label_ItemExplain.text = string.Empty;
					return;
				}

				// GemPrice only gates the choice here and nothing is deducted. On a shortage the
				// prompt can open the gem shop through OnOpenGemShop.
				if (Player_Info.instance.Gem < recordRoudbuffInfo.GemPrice)
				{
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
					checkbox_Skip_Stage_1_Small.isChecked = false;
					label_ItemExplain.text = string.Empty;
					return;
				}

				WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage35;
				label_ItemExplain.text = string.Format(LocaleString.Find(recordRoudbuffInfo.DescKey), recordRoudbuffInfo.Value_1);
			}
			else
			{
				checkbox_Skip_Stage_1_Small.isChecked = false;
				label_ItemExplain.text = string.Empty;
			}
		}
		else
		{
			label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Identical to OnClick_Skip_Stage_1 but reads record 6, unticks its own checkbox and sets
	/// stage45. Both handlers write the same QuickStart, so the one ticked last decides it.
	/// </summary>
	void OnClick_Skip_Stage_2(bool i_flag)
	{
		if (start) return;

		WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage0;

		if (i_flag == true)
		{
			Record_RoundBuffInfo recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 6) as Record_RoundBuffInfo;

			if (recordRoudbuffInfo != null)
			{
				if (recordRoudbuffInfo.Value_1 > RankingManager.instance.MyWaveClearStage)
				{
					string msg = string.Format(LocaleString.Find("Lobby.NotSkipStage.Msg"), recordRoudbuffInfo.Value_1);
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);
					checkbox_Skip_Stage_2_Small.isChecked = false;
					label_ItemExplain.text = string.Empty;
					return;
				}

				if (Player_Info.instance.Gem < recordRoudbuffInfo.GemPrice)
				{
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
					checkbox_Skip_Stage_2_Small.isChecked = false;
					label_ItemExplain.text = string.Empty;
					return;
				}

				WaveManager.instance.QuickStart = WaveManager.E_QuickStart.stage45;
				label_ItemExplain.text = string.Format(LocaleString.Find(recordRoudbuffInfo.DescKey), recordRoudbuffInfo.Value_1);
			}
			else
			{
				checkbox_Skip_Stage_2_Small.isChecked = false;
				label_ItemExplain.text = string.Empty;
			}
		}
		else
		{
			label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Sums Price, not GemPrice, over buffList and compares the total with Player_Info.Gold. Buffs
	/// 1 and 3 priced 1,000 and 2,000 need at least 3,000 gold. An empty list costs 0 and passes, a
	/// missing record adds nothing, and gold is only checked here.
	/// </summary>
	bool CalcCost()
	{
		int pricePoint = 0;
		Record_RoundBuffInfo recordRoudbuffInfo = null;
		foreach (int i in buffList)
		{
			recordRoudbuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", i) as Record_RoundBuffInfo;
			if (recordRoudbuffInfo != null)
			{
				pricePoint += recordRoudbuffInfo.Price;
			}
		}

		if (Player_Info.instance.Gold >= pricePoint)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Order of checks: re-entry guard, gold, hero inventory, then the per-mode coroutine.
	/// </summary>
	public void OnClick_Button_Start()
	{
		if (start)
			return;

		if (!CalcCost())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
			return;
		}

		// Wave and EventDungeon skip the inventory check; every other mode needs at least one free
		// hero slot.
		if (currentBattleState != eBattleState.eBattleState_Wave && currentBattleState != eBattleState.eBattleState_EventDungeon)
		{
			// Free slots are HeroSlotCount minus HeroList.Count. With 50 slots and 50 heroes this
			// is 0, so the start is refused, and confirming the message runs OnMoveTeamSetting.
			int remainSlotCount = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;

			if (remainSlotCount < 1)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven"), OnMoveTeamSetting);
				return;
			}
		}

		StartCoroutine(Coroutine_Start());
	}

	/// <summary>
	/// Closes the panel like the close button, without resetting currentBattleState, then opens
	/// team setting on a registered mode panel. The panels are tried in a fixed order and only the
	/// first one found is used; if none is registered, the panel just closes.
	/// </summary>
	private void OnMoveTeamSetting()
	{
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		Blocker.SetActive(false);
		start = false;

		PanelRoot.Hide(this);

		// 팀세팅으로 바로 이동
		if (PanelRoot.Contains<UIPanel_Wave>())
		{
			PanelRoot.Get<UIPanel_Wave>().OnClick_TeamSetting();
		}
		else if (PanelRoot.Contains<UIPanel_TowerMenu>())
		{
			PanelRoot.Get<UIPanel_TowerMenu>().OnMove_TeamSetting();
		}
		else if (PanelRoot.Contains<UIPanel_PikunMountain>())
		{
			PanelRoot.Get<UIPanel_PikunMountain>().OnMove_TeamSetting();
		}
		else if (PanelRoot.Contains<UIPanel_AttributeDungeon>())
		{
			PanelRoot.Get<UIPanel_AttributeDungeon>().OnMove_TeamSetting();
		}
		else if (PanelRoot.Contains<UIPanel_EventDungeon>())
		{
			PanelRoot.Get<UIPanel_EventDungeon>().OnMove_TeamSetting();
		}
	}

	/// <summary>
	/// Branches on currentBattleState. Wave waits here for the gem answer. Tower, AttributeDungeon
	/// and EventDungeon end this coroutine on a stamina shortage and let the Yes callback start the
	/// mode. PikunMoution and GuildDungeon start at once, and None does nothing.
	/// </summary>
	IEnumerator Coroutine_Start()
	{
		switch (currentBattleState)
		{
			case eBattleState.eBattleState_Wave:
				{
					// Reset before any prompt, so an answer from an earlier attempt cannot carry
					// over.
					useJemStart = E_UseJemStart.none;
					// 체력 없을때 젬사용 결정
					if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Wave).isEmpty)
					{
						string msg = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
						// The prompt passes 5 as its gem amount and routes Yes and No to callbacks
						// that only record the answer in useJemStart.
						PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 5, OnUseGem_InstedStamina_Wave_Yes, OnUseGem_InstedStamina_Wave_No, string.Empty, string.Empty);
					}

					// 젬사용 결정 기다림
					while (PanelRoot.Contains<UIPanel_Message_YesNo_UseGem>())
						yield return new WaitForEndOfFrame();

					// 체력없을때 젬사용 안하고 NO로 간 경우 취소 처리
					if (useJemStart == E_UseJemStart.notUseJem)
						yield break;
					
					// 젬 사용했으니까, 플레이 시작
					switch (WaveManager.instance.QuickStart)
					{
						// Starts at once. When the coin was not empty, no prompt was shown,
						// useJemStart stays none and the wave starts without gems.
						case WaveManager.E_QuickStart.stage0:
							{
								Blocker.SetActive(true);
								start = true;
								bool useJem = false;

								if (useJemStart == E_UseJemStart.useJem)
									useJem = true;
								else
									useJem = false;

                                StartCoroutine(Coroutine_WaveStart(useJem));
							}
							break;

						// A skip asks for one more confirmation, passing 10 here or 30 for stage45
						// as the gem amount. The wave only starts in OnClickJumpYes, and
						// cancelling leaves start false so the player can try again.
						case WaveManager.E_QuickStart.stage35:
							{
								string msg = string.Format(LocaleString.Find("Lobby.Wave.MissionJump"), (int)ConsoleValue.Find("Wave.StartStage35"));
								PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 10, OnClickJumpYes, null, LocaleString.Find("Common.Accept"), LocaleString.Find("Common.Cancel"));
							}
							break;

						case WaveManager.E_QuickStart.stage45:
							{
								string msg = string.Format(LocaleString.Find("Lobby.Wave.MissionJump"), (int)ConsoleValue.Find("Wave.StartStage45"));
								PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 30, OnClickJumpYes, null, LocaleString.Find("Common.Accept"), LocaleString.Find("Common.Cancel"));
							}
							break;
					}
				}
				break;

			// No client-side play coin check is made for this mode. Shortages come back as server
			// result codes in Coroutine_PikunMoutionStrart.
			case eBattleState.eBattleState_PikunMoution:
				Blocker.SetActive(true);
				start = true;
				yield return StartCoroutine(Coroutine_PikunMoutionStrart());
				break;

			case eBattleState.eBattleState_Tower:
			// 체력 없을때 젬사용 결정
			if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Tower).isEmpty)
				{
					// An empty tower coin ends this attempt. Yes on the prompt goes to
					// OnUseGem_InstedStamina_Tower, which starts the tower with i_useGem true.
					string msg = string.Format(LocaleString.Find("Shop.ModeStaminaShortageUseGem"), 5);
					PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, 5, OnUseGem_InstedStamina_Tower, null, string.Empty, string.Empty);
					yield break;
				}

				Blocker.SetActive(true);
				start = true;
				// Coins are available, so the tower starts without gems.
				yield return StartCoroutine(Coroutine_TowerStart(false));
				break;

			case eBattleState.eBattleState_GuildDungeon:
				Blocker.SetActive(true);
				start = true;
				yield return StartCoroutine(Coroutine_GuildDungeonStart());
				break;

			case eBattleState.eBattleState_AttributeDungeon:
				{
					// A missing stage record ends the attempt without a message and before start
					// is set.
					Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
					if (recordStageInfo == null)
					{
						yield break;
					}
					#region Mission Stamina
					// Compares current Mission coins with the stage cost. With 3 coins and
					// UseStamina 6, the prompt offers to pay 6 gems, and OnUseGem_AttributeDungeon
					// repeats the lookup and the gem check.
					if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
					{
						string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
						PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_AttributeDungeon, null, string.Empty, string.Empty);
						yield break;
					}
					#endregion
				}

				Blocker.SetActive(true);
				start = true;
				yield return StartCoroutine(Coroutine_AttributeDungeonStart(false));
				break;

			case eBattleState.eBattleState_EventDungeon:
				{
					// Same stamina gate as AttributeDungeon, with OnUseGem_EventDungeon as the Yes
					// callback.
					Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
					if (recordStageInfo == null)
					{
						yield break;
					}
					#region Mission Stamina
					if (Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < recordStageInfo.UseStamina)
					{
						string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), recordStageInfo.UseStamina);
						PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, recordStageInfo.UseStamina, OnUseGem_EventDungeon, null, string.Empty, string.Empty);
						yield break;
					}
					#endregion
				}

				Blocker.SetActive(true);
				start = true;
				yield return StartCoroutine(Coroutine_EventDungeonStart(false));
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Yes callback of the attribute-dungeon stamina prompt. It re-fetches the stage and needs at
	/// least UseStamina gems, the number the prompt showed, or else it offers the gem shop. On
	/// success it locks the panel and starts with use_gemstone = 1.
	/// </summary>
	private void OnUseGem_AttributeDungeon()
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
		if (recordStageInfo == null)
		{
			return;
		}

		if (Player_Info.instance.Gem < recordStageInfo.UseStamina)
		{
			UIPanel_Message_YesNo yesNoPopup = PanelRoot.Show<UIPanel_Message_YesNo>();
			yesNoPopup.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		Blocker.SetActive(true);
		start = true;
		StartCoroutine(Coroutine_AttributeDungeonStart(true));
	}

	/// <summary>
	/// Event-dungeon counterpart of OnUseGem_AttributeDungeon, with the same gem rule.
	/// </summary>
	private void OnUseGem_EventDungeon()
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
		if (recordStageInfo == null)
		{
			return;
		}
		if (Player_Info.instance.Gem < recordStageInfo.UseStamina)
		{
			UIPanel_Message_YesNo yesNoPopup = PanelRoot.Show<UIPanel_Message_YesNo>();
			yesNoPopup.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		Blocker.SetActive(true);
		start = true;
		StartCoroutine(Coroutine_EventDungeonStart(true));
	}

	/// <summary>
	/// Confirmation callback for a wave skip. It locks the panel and starts the wave, passing
	/// whether the stamina prompt was answered Yes. The skip itself stays in WaveManager.QuickStart
	/// as set by the toggle.
	/// </summary>
	void OnClickJumpYes()
	{
		Blocker.SetActive(true);
		start = true;

		bool useJem = false;

		if (useJemStart == E_UseJemStart.useJem)
			useJem = true;
		else
			useJem = false;
		
		StartCoroutine(Coroutine_WaveStart(useJem));
	}

	/// <summary>
	/// Only records the answer; Coroutine_Start acts on it once the prompt panel has closed.
	/// </summary>
	void OnUseGem_InstedStamina_Wave_Yes()
	{
		useJemStart = E_UseJemStart.useJem;
	}

	void OnUseGem_InstedStamina_Wave_No()
	{
		useJemStart = E_UseJemStart.notUseJem;
	}

	/// <summary>
	/// Yes callback of the tower stamina prompt. The 5 checked here matches the amount that prompt
	/// showed.
	/// </summary>
	void OnUseGem_InstedStamina_Tower()
	{
		if (Player_Info.instance.Gem < 5)
		{
			UIPanel_Message_YesNo yesNoPopup = PanelRoot.Show<UIPanel_Message_YesNo>();
			yesNoPopup.ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		Blocker.SetActive(true);
		start = true;
		StartCoroutine(Coroutine_TowerStart(true));
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Wave start. It fills StartLevel_Info for the fixed stage record 10000 in wave mode, lets
	/// WaveManager send the round start and reads its OK flag. On success it updates the helper tag
	/// and friend_join quests, then loads the level.
	/// </summary>
	IEnumerator Coroutine_WaveStart(bool i_useGem)
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(10000);

		// Clears start and result data left by any earlier battle before the new values are
		// written. Every start coroutine opens with this same reset.
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		// 웨이브 모드 셋팅
		StartLevel_Info.waveMode = true;

		StartLevel_Info.startSkillList.Clear();

		// Copies buffList in tick order; the skip options are not part of it.
		foreach (int i in buffList)
		{
			StartLevel_Info.startSkillList.Add(i);
		}

		StartLevel_Info.enableAutoSkill = true;

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		yield return StartCoroutine(WaveManager.instance.Coroutine_P_GAME_WAVE_ROUND_START(i_useGem));

		// A failed round start unlocks the panel so the player can change options and retry. No
		// message is shown here.
		if (WaveManager.instance.GAME_WAVE_ROUND_START_OK == false)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			// The join tag is refreshed for any non-null JoinFriend, including one whose ID is 0.
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		// friend_join progress is reported only for a helper whose ID is not 0, with the argument
		// array {1, 0}, to both the normal and the daily quest lists.
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}

		// start and Blocker are not reset on this path; the scene load follows directly.
		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	/// <summary>
	/// Pig-mode start that calls the server directly. It builds the request from stageIndex,
	/// buffList, VIP grade and the used characters, and sends it through CryptoFacade. Known error
	/// codes map to messages. On success it fills StartLevel_Info with the game number, party and
	/// deck before loading the level.
	/// </summary>
	public IEnumerator Coroutine_PikunMoutionStrart()
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		foreach (int buffIndex in buffList)
		{
			StartLevel_Info.startSkillList.Add(buffIndex);
		}

		StartLevel_Info.enableAutoSkill = true;
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		// 서버에게 
		List<int> listStartSkill = new List<int>();		
		// startSkillList is copied into a new list and then an array for the request's
		// i_used_buff_list.
		foreach(int index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add(index);
		}

		int[] buff_listField = (int[])listStartSkill.ToArray();

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var f = webFacade;

		// The facade, the typed service method and the begin and end raw calls are passed together
		// to EncryptCallServiceEx. The attribute and event dungeon starts use the same four-part
		// setup.
		var g = new CryptoFacade.serviceMethod<o_game_pig_round_start, i_game_pig_round_start>(webFacade.Service.P_GAME_PIG_ROUND_START);

		CryptoFacade.encryptServiceMethod h = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd i = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);

		i_game_pig_round_start inputParameter = new i_game_pig_round_start();
		inputParameter.i_user_no = Player_Info.instance.User_no;
		inputParameter.i_mission_index = stageIndex;
		inputParameter.i_used_buff_list = buff_listField;
		inputParameter.i_vip_grade = (byte)VIPManager.instance.Vip_grade;

		// The group number is a fixed value per mode: 106 here, 115 for the attribute dungeon and
		// 116 for the event dungeon.
		inputParameter.i_group_no = 106;
		inputParameter.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray();

		CoroutineExention.Coroutine<o_game_pig_round_start> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_pig_round_start, i_game_pig_round_start, Game>(f, g, h, i, inputParameter);
		// Waits for the encrypted call to finish; arEncrypt.Value is read only after this yield.
		yield return arEncrypt.coroutine;

		o_game_pig_round_start output = arEncrypt.Value;

		// Any non-zero result unlocks the panel before the message. Two of the codes share one
		// stamina message, and unlisted codes go to the shared web-service error handler.
		if (output.o_result != 0)
		{
			Blocker.SetActive(false);
			start = false;

			switch (output.o_result)
			{
				case 220110002:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"));
					}
					break;

				case 220110003:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"));
					}
					break;

				case 220110004:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"));
					}
					break;

				case 220110005:
					{
						PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PreMissionNotCleared"));
					}
					break;

				default:
					yield return RootScript.HandleLogicErrorWebService<o_game_pig_round_start>(output);
					break;
			}
			yield break;
		}

		// The game number and start time from the reply are stored for the level before the party
		// is assembled.
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;
		StartLevel_Info.pigMode = true;

		// Gold is replaced with the server's o_cur_money rather than reduced locally.
		Player_Info.instance.Gold = (uint)output.o_cur_money;
		Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

		// partyList has four entries: indexes 0 to 2 take the party slots whose keys are below 3,
		// and index 3 takes the helper's hero. Deck heroes are slots above 2, at most five,
		// ordered by slot key through the SortedDictionary.
		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
		SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

		List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			// Every party slot gets a hero built with team deck effects and user-level status, but
			// only keys 0 to 2 are stored; the other slots are rebuilt in the next loop.
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																	item.Value.lv,
																	item.Value.enchant_lv,
																	item.Value.transcend_Step,
																	(int)item.Value.exp,
																	item.Value.char_no,
																	item.Value.Runes(),
																	heroSkill,
																	teamDeckBuffList,
																	Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																	item.Value.EssenceStempList);
			playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

			if ((int)item.Key < 3)
			{
				partyList[(int)item.Key] = playHeroInfo;
			}
		}

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			// Deck heroes are built without team deck effects. The Count < 5 check stops after
			// five, taken in the order CurrentPartyList enumerates.
			if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																		item.Value.lv,
																		item.Value.enchant_lv,
																		item.Value.transcend_Step,
																		(int)item.Value.exp,
																		item.Value.char_no,
																		item.Value.Runes(),
																		heroSkill,
																		null,
																		Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																		item.Value.EssenceStempList);
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
				sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
			}
		}

		if (0 < sortedDeckHeroList.Count)
		{
			// With no deck heroes the empty list from above is kept, so deckHeroList.ToArray()
			// gives an empty array, not null.
			deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
		}

		// The helper's hero gets neither team deck effects nor user-level status. Without a
		// helper, partyList[3] stays null.
		if (Player_Info.instance.PartyFriend != null)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index,
																	Player_Info.instance.PartyFriend.lv,
																	Player_Info.instance.PartyFriend.enchant_lv,
																	Player_Info.instance.PartyFriend.transcend_Step,
																	(int)Player_Info.instance.PartyFriend.exp,
																	Player_Info.instance.PartyFriend.char_no,
																	Player_Info.instance.PartyFriend.Runes(),
																	heroSkill,
																	null,
																	null,
																	Player_Info.instance.PartyFriend.EssenceStempList);
			playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
			partyList[3] = playHeroInfo;
		}

		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = deckHeroList.ToArray();

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}
		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	/// <summary>
	/// Attribute-dungeon start. It follows the pig start's flow, with use_gemstone taken from
	/// i_UseGem. On success it also writes back the server's Mission coin, honor points and gems.
	/// </summary>
	public IEnumerator Coroutine_AttributeDungeonStart(bool i_UseGem)
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		foreach (int buffIndex in buffList)
		{
			StartLevel_Info.startSkillList.Add(buffIndex);
		}

		StartLevel_Info.enableAutoSkill = true;
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		List<int> listStartSkill = new List<int>();
		foreach (int index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add(index);
		}

		int[] buff_listField = (int[])listStartSkill.ToArray();

		// 1 when the player agreed to pay gems for missing stamina, otherwise 0.
		byte useStamana = i_UseGem ? Convert.ToByte(1) : Convert.ToByte(0);

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var f = webFacade;

		var g = new CryptoFacade.serviceMethod<o_game_attribute_round_start, i_game_attribute_round_start>(webFacade.Service.P_GAME_ATTRIBUTE_ROUND_START);

		CryptoFacade.encryptServiceMethod h = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd i = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);

		i_game_attribute_round_start inputParameter = new i_game_attribute_round_start();
		inputParameter.use_gemstone = useStamana;
		inputParameter.i_user_no = Player_Info.instance.User_no;
		inputParameter.i_mission_index = stageIndex;
		inputParameter.i_used_buff_list = buff_listField;
		inputParameter.i_group_no = 115;
		inputParameter.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray();
		inputParameter.i_vip_grade = (byte)VIPManager.instance.Vip_grade;

		CoroutineExention.Coroutine<o_game_attribute_round_start> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_attribute_round_start, i_game_attribute_round_start, Game>(f, g, h, i, inputParameter);
		yield return arEncrypt.coroutine;

		o_game_attribute_round_start output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			Blocker.SetActive(false);
			start = false;

			switch (output.o_result)
			{
				case 102260001:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260001"));
					break;
				
				case 102260002:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260002"));
					break;

				case 102260003:
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260003"));
					break;

				// This code also reloads attribute data before its message is shown; that
				// coroutine is started but not waited on.
				case 102260004:
					StartCoroutine(Player_Info.instance.Coroutine_P_GET_GAME_ATTRIBUTE_DATA());
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Error.Server.102260004"));
					break;

				default:
					yield return RootScript.HandleLogicErrorWebService<o_game_attribute_round_start>(output);
					break;
			}
			yield break;
		}

		StartLevel_Info.gameNo = output.o_game_no;

		StartLevel_Info.game_start_time = output.o_game_start_time;

		StartLevel_Info.attributeDungeonMode = true;

		Player_Info.instance.Gold = (uint)output.o_cur_money;
		// The Mission coin is resynced from the server's remaining count and elapsed seconds
		// instead of being decremented here.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
		Player_Info.instance.Honor_point = output.o_cur_honor_point;
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
		SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

		List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																	item.Value.lv,
																	item.Value.enchant_lv,
																	item.Value.transcend_Step,
																	(int)item.Value.exp,
																	item.Value.char_no,
																	item.Value.Runes(),
																	heroSkill,
																	teamDeckBuffList,
																	Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																	item.Value.EssenceStempList);
			playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

			if ((int)item.Key < 3)
			{
				partyList[(int)item.Key] = playHeroInfo;
			}
		}

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);

				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																		item.Value.lv,
																		item.Value.enchant_lv,
																		item.Value.transcend_Step,
																		(int)item.Value.exp,
																		item.Value.char_no,
																		item.Value.Runes(),
																		heroSkill,
																		null,
																		Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																		item.Value.EssenceStempList);
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
				sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
			}
		}

		if (0 < sortedDeckHeroList.Count)
		{
			deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
		}

		if (Player_Info.instance.PartyFriend != null)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index,
																	Player_Info.instance.PartyFriend.lv,
																	Player_Info.instance.PartyFriend.enchant_lv,
																	Player_Info.instance.PartyFriend.transcend_Step,
																	(int)Player_Info.instance.PartyFriend.exp,
																	Player_Info.instance.PartyFriend.char_no,
																	Player_Info.instance.PartyFriend.Runes(),
																	heroSkill,
																	null,
																	null,
																	Player_Info.instance.PartyFriend.EssenceStempList);
			playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
			partyList[3] = playHeroInfo;
		}

		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = deckHeroList.ToArray();

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}

		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	/// <summary>
	/// Event-dungeon start. It follows the attribute start, but the request adds the event key and
	/// the client's current event coin and has no VIP grade field.
	/// </summary>
	public IEnumerator Coroutine_EventDungeonStart(bool i_UseGem)
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);
		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		foreach (int buffIndex in buffList)
		{
			StartLevel_Info.startSkillList.Add(buffIndex);
		}

		StartLevel_Info.enableAutoSkill = true;
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		List<int> listStartSkill = new List<int>();
		foreach (int index in StartLevel_Info.startSkillList)
		{
			listStartSkill.Add(index);
		}

		int[] buff_listField = (int[])listStartSkill.ToArray();

		byte useStamana = i_UseGem ? Convert.ToByte(1) : Convert.ToByte(0);

		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		var f = webFacade;

		var g = new CryptoFacade.serviceMethod<o_game_event_dungeon_round_start, i_game_event_dungeon_round_start>(webFacade.Service.P_GAME_EVENT_DUNGEON_ROUND_START);

		CryptoFacade.encryptServiceMethod h = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
		CryptoFacade.encryptServiceMethodEnd i = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);

		i_game_event_dungeon_round_start inputParameter = new i_game_event_dungeon_round_start();
		inputParameter.use_gemstone = useStamana;
		inputParameter.i_event_key = Player_Info.instance.EventDungeonInfo.eventKey;
		inputParameter.i_user_no = Player_Info.instance.User_no;
		inputParameter.i_mission_index = stageIndex;
		inputParameter.i_used_buff_list = buff_listField;
		inputParameter.i_group_no = 116;
		inputParameter.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray();
		inputParameter.i_cur_event_coin = Player_Info.instance.EventDungeonInfo.coin;
		
		CoroutineExention.Coroutine<o_game_event_dungeon_round_start> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_event_dungeon_round_start, i_game_event_dungeon_round_start, Game>(f, g, h, i, inputParameter);
		yield return arEncrypt.coroutine;

		o_game_event_dungeon_round_start output = arEncrypt.Value;

		if (output.o_result != 0)
		{
			Blocker.SetActive(false);
			start = false;

			switch (output.o_result)
			{
				// These two codes also clear the cached event dungeon info before the shared
				// handler runs. 102240004 and every other code run only the handler.
				case 102240003:
				case 102240005:
					Player_Info.instance.EventDungeonInfo.Clear();
					yield return RootScript.HandleLogicErrorWebService<o_game_event_dungeon_round_start>(output);
					break;

				case 102240004:
				default:
					yield return RootScript.HandleLogicErrorWebService<o_game_event_dungeon_round_start>(output);
					break;
			}
			yield break;
		}

		StartLevel_Info.gameNo = output.o_game_no;

		StartLevel_Info.game_start_time = output.o_game_start_time;

		StartLevel_Info.eventDungeonMode = true;

		Player_Info.instance.Gold = (uint)output.o_cur_money;
		// Gems are taken from o_gem in this reply, alongside gold and the Mission coin.
		Player_Info.instance.Gem = (uint)output.o_gem;
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
		Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);

		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
		SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();

		List<SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																	item.Value.lv,
																	item.Value.enchant_lv,
																	item.Value.transcend_Step,
																	(int)item.Value.exp,
																	item.Value.char_no,
																	item.Value.Runes(),
																	heroSkill,
																	teamDeckBuffList,
																	Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																	item.Value.EssenceStempList);
			playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;

			if ((int)item.Key < 3)
			{
				partyList[(int)item.Key] = playHeroInfo;
			}
		}

		foreach (KeyValuePair<Player_Info.ePartySlot, HeroInfo> item in Player_Info.instance.CurrentPartyList)
		{
			if ((int)item.Key > 2 && sortedDeckHeroList.Count < 5)
			{
				int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);

				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index,
																			item.Value.lv,
																			item.Value.enchant_lv,
																			item.Value.transcend_Step,
																			(int)item.Value.exp,
																			item.Value.char_no,
																			item.Value.Runes(),
																			heroSkill,
																			null,
																			Player_Info.instance.UserLvExtensionInfo.CurrentStatus,
																			item.Value.EssenceStempList);
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
				sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
			}
		}

		if (0 < sortedDeckHeroList.Count)
		{
			deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
		}

		if (Player_Info.instance.PartyFriend != null)
		{
			int heroSkill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index,
																		Player_Info.instance.PartyFriend.lv,
																		Player_Info.instance.PartyFriend.enchant_lv,
																		Player_Info.instance.PartyFriend.transcend_Step,
																		(int)Player_Info.instance.PartyFriend.exp,
																		Player_Info.instance.PartyFriend.char_no,
																		Player_Info.instance.PartyFriend.Runes(),
																		heroSkill,
																		null,
																		null,
																		Player_Info.instance.PartyFriend.EssenceStempList);
			playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
			partyList[3] = playHeroInfo;
		}

		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = deckHeroList.ToArray();

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}

		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	/// <summary>
	/// Tower start. It fills StartLevel_Info, then lets TowerManager send the round start with the
	/// open tower info panel's reward record, and reads its OK flag.
	/// </summary>
	IEnumerator Coroutine_TowerStart(bool i_useGem)
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);

		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		foreach (int i in buffList)
		{
			StartLevel_Info.startSkillList.Add(i);
		}

		StartLevel_Info.enableAutoSkill = true;

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		TowerManager towerManager = Document.GetClass<TowerManager>();
		// Requires UIPanel_TowerInfo to be registered, since its Record is passed as this round's
		// reward.
		Record_TowerReward_Info recordReward = PanelRoot.Get<UIPanel_TowerInfo>().Record;

		yield return StartCoroutine(towerManager.Coroutine_P_GAME_TOWER_ROUND_START(recordStageInfo, recordReward, i_useGem));

		// A failed tower start unlocks the panel with no message shown here, as in the wave start.
		if (towerManager.GAME_TOWER_ROUND_START_OK == false)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}

		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}

	/// <summary>
	/// Guild dungeon start. It works like the tower start but goes through GuildManager, with the
	/// reward record taken from UIPanel_GuildDungeonInfo. It sets worldmapOpenMode just before the
	/// level loads.
	/// </summary>
	IEnumerator Coroutine_GuildDungeonStart()
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(stageIndex);

		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;
		StartLevel_Info.startSkillList.Clear();
		foreach (int i in buffList)
		{
			StartLevel_Info.startSkillList.Add(i);
		}

		StartLevel_Info.enableAutoSkill = true;

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		Record_GuildDungeonReward_Info recordReward = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;

		yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_TOWER_START(recordStageInfo, recordReward));

		// A failed guild start unlocks the panel, and the friend updates and scene load are
		// skipped.
		if (GuildManager.instance.CLAN_TOWER_START_OK == false)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		// 친구정보 갱신
		if (CommunityManager.instance.JoinFriend != null)
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID,
																	CommunityManager.E_TagType.join_friend,
																	true));
		}

		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			int[] questArgList = new int[2];
			questArgList[0] = 1;

			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, questArgList));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, questArgList));
		}

		// WorldMapOpenMode is on if worldMap2D exists.
		if (null != GameObject.Find("Panel_WorldMap2D"))
		{
			StartLevel_Info.worldmapOpenMode = true;
		}
		else
		{
			StartLevel_Info.worldmapOpenMode = false;
		}

		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
	}
}
