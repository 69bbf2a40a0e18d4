/*
 * Runs a pre-battle panel for guild dungeon and guild giant boss stages: the player ticks up to
 * four paid round buffs and picks up to two guild members, then presses start. Start loads guild
 * members if none are cached, fills the buff price labels, and builds a recycled scroll list of
 * the other members who have a hero. Start checks gold, confirms the party size, fills the shared
 * StartLevel_Info with stage, buffs and party, makes the server start call and loads the "Level"
 * scene. The start flag is set while a launch is in progress and blocks closing, buff toggles and
 * a second start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using GameKernel;

[UIPanelPrefab("Prefabs/UI/Panel_BuffShopNMultiSelect", "Anchor_Center")]
public class UIPanel_BuffShopNMultiSelect : MonoBehaviour
{
	/// <summary>
	/// Chooses which launch path Coroutine_Start takes; with eBattleState_None the switch matches
	/// no case and pressing start does nothing.
	/// </summary>
	public enum eBattleState
	{
		eBattleState_None = 0,
		eBattleState_GuildDungeon,		// 클랜 던전
		eBattleState_GuildGiantBoss,	// 클랜 기간토스 보스
	}
	/// <summary>
	/// Cap on SelectedMember, used by SelectMember and by the "selected / max" label.
	/// </summary>
	public const int MaxFriendCount = 2;
	public GameObject Grid;
	public GameObject FriendInfoPrefab;
	public UILabel label_ItemExplain;
	public UILabel label_SelectCount;
	public GameObject Blocker;

	/// <summary>
	/// Record ids 1–4 of Table_RoundBuffInfoList (HP, Atk, Def, FriendTime), each held at most once
	/// in the order ticked; CalcCost prices them and the launch coroutines copy them into
	/// StartLevel_Info.startSkillList.
	/// </summary>
	private List<int> buffList = new List<int>();
	/// <summary>
	/// Keyed by user_no, so each member can be selected only once.
	/// </summary>
	public Dictionary<long, GuildUserinfo> SelectedMember = new Dictionary<long, GuildUserinfo>();
	/// <summary>
	/// True from the confirmed launch until the server call fails or the level load returns.
	/// </summary>
	private bool start = false;
	private int m_stageIndex = 0;       // 버프창이 실행될때에 로딩할 StageInfo 테이블의 인덱스..

	/// <summary>
	/// Filtered backing list for the scroll view; UpdateItem's index points into it, so it must not
	/// change while the list is shown.
	/// </summary>
	List<GuildUserinfo> guildMemberInfoList = new List<GuildUserinfo>();

	public int stageIndex
	{
		get { return m_stageIndex; }
		set { m_stageIndex = value; }
	}
	eBattleState currentBattleState = eBattleState.eBattleState_None;
	public eBattleState CurrentBattleState
	{
		get { return currentBattleState; }
		set { currentBattleState = value; }
	}

	public GameObject Big;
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

	/// <summary>
	/// Puts OnClick_Button_Close on the undo stack, so the back action closes the panel through the
	/// same start guard.
	/// </summary>
	void Awake()
	{
		PanelRoot.Register(this);

		UndoRoot.StackCommand(this, OnClick_Button_Close, false);
	}

	/// <summary>
	/// Resets the buff selection, explanation text, counter (0 of MaxFriendCount) and all four
	/// checkboxes before the async member load.
	/// </summary>
	void Start()
	{
		buffList.Clear();
		Blocker.SetActive(false);
		start = false;

		label_ItemExplain.text = string.Empty;

		label_SelectCount.text = string.Format(LocaleString.Find("Lobby.SelectFriend.SelectCount"), 0, MaxFriendCount);

		checkbox_Add_HP.isChecked = false;
		checkbox_Add_Atk.isChecked = false;
		checkbox_Add_Def.isChecked = false;
		checkbox_Add_FriendTime.isChecked = false;

		StartCoroutine(Coroutine_Init());
	}

	/// <summary>
	/// Fetches all guild users from the server only when the cached list is empty, then refreshes
	/// buff labels and rebuilds the member list from scratch.
	/// </summary>
	IEnumerator Coroutine_Init()
	{
		SelectedMember.Clear();

		// 클랜 멤버 불러오기
		if (GuildManager.instance.GuildUserinfoList.Count == 0)
		{
			yield return StartCoroutine(GuildManager.instance.Coroutine_Guild_User_Read_All());
		}
		UpdateInfo();

		DeleteAllFriendsList();
		yield return StartCoroutine(Coroutine_AddFriendsList());
	}

	/// <summary>
	/// Does nothing while a launch is running. Otherwise it clears the joined friend and the party
	/// friend, so a later start has no friend attached.
	/// </summary>
	void OnClick_Button_Close()
	{
		if (start)
			return;

		currentBattleState = eBattleState.eBattleState_None;

		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		Blocker.SetActive(false);
		start = false;
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Record ids 1–4 match the four checkbox rows. "{0:#,0}" adds group separators, so a price of
	/// 12500 shows as "12,500" under a comma culture. A missing record leaves that row's labels as
	/// they were.
	/// </summary>
	void UpdateInfo()
	{
		Big.SetActive(true);
		Record_RoundBuffInfo data;
		data = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
		if (data != null)
		{
			Label_Add_HP_Explain.text = LocaleString.Find(data.NameKey);
			Label_Add_HP_Price.text = string.Format("{0:#,0}", data.Price);
		}

		data = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
		if (data != null)
		{
			Label_Add_Atk_Explain.text = LocaleString.Find(data.NameKey);
			Label_Add_Atk_Price.text = string.Format("{0:#,0}", data.Price);
		}

		data = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
		if (data != null)
		{
			Label_Add_Def_Explain.text = LocaleString.Find(data.NameKey);
			Label_Add_Def_Price.text = string.Format("{0:#,0}", data.Price);
		}

		data = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
		if (data != null)
		{
			Label_Add_FriendTime_Explain.text = LocaleString.Find(data.NameKey);
			Label_Add_FriendTime_Price.text = string.Format("{0:#,0}", data.Price);
		}
	}

	IEnumerator Coroutine_AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		// Static widgets are turned off while items are created and positioned, and the saved
		// value is put back at the end.
		panel.widgetsAreStatic = false;

		guildMemberInfoList.Clear();
		foreach (GuildUserinfo member in GuildManager.instance.GuildUserinfoList)
		{
			// Skips the local player and any member without a hero, because a member without a
			// hero cannot be turned into a party hero at launch.
			if(member.user_no == Player_Info.instance.User_no)
			{
				continue;
			}

			if(member.Hero == null)
			{
				continue;
			}

			guildMemberInfoList.Add(member);
		}

		// The draggable panel creates as many items as the list has entries and fills each one
		// through UpdateItem. The loop then waits frame by frame until it reports completion
		// before it resets the scroll position and grid.
		yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(guildMemberInfoList.Count, UpdateItem, new WaitForEndOfFrame()));
		while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();

		panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// Items are recycled while scrolling. A slot is rebound and redrawn only when it is empty or
	/// shows a different user_no than guildMemberInfoList[index], so scrolling back to the same
	/// member does not redraw it.
	/// </summary>
	void UpdateItem(UIListItem item, int index)
	{
		if (item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo == null)
		{
			item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo = guildMemberInfoList[index];
			item.Target.GetComponent<UIItem_GuildDungeonMember>().UpdateInfo();
		}
		else
		{
			if (!guildMemberInfoList[index].user_no.Equals(item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo.user_no))
			{
				item.Target.GetComponent<UIItem_GuildDungeonMember>().guildMemberInfo = guildMemberInfoList[index];
				item.Target.GetComponent<UIItem_GuildDungeonMember>().UpdateInfo();
			}
		}
	}

	/// <summary>
	/// Destroys every grid child immediately and then detaches them, so the grid is empty before
	/// the list is rebuilt. An empty grid returns at once.
	/// </summary>
	private void DeleteAllFriendsList()
	{
		int childCount = Grid.transform.childCount;
		if (childCount <= 0)
		{
			return;
		}

        // 2018.07.17 : 이웃 목록 스크롤 시, Invalid AABB 버그 수정
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

		// Walks from the last child to the first so that destroying a child does not shift the
		// indices still to be visited.
		for (int index = childCount - 1; index >= 0; --index)
		{
			Transform target = Grid.transform.GetChild(index);
			if (target == null)
			{
				continue;
			}

			GameObject target_gameObject = target.gameObject;
			if (target_gameObject == null)
			{
				continue;
			}
			
			NGUITools.DestroyImmediate(target_gameObject);
		}

		// 클리어 후 DetachChildren을 해주어야 다음번에 Find해서 찾은 GameObject에 가는 일을 방지할 수 있을 것 같다.
		Grid.transform.DetachChildren();

        // 2018.07.17 : 이웃 목록 스크롤 시, Invalid AABB 버그 수정
        panel.widgetsAreStatic = widgetsAreStatic;
    }

	/// <summary>
	/// Tells each grid child's UIHelperInfo to reset its button; it does not touch SelectedMember.
	/// </summary>
	public void ClearAllSelectFriendsList()
	{
		int childCount = Grid.transform.childCount;
		if (childCount <= 0)
		{
			return;
		}

		for (int index = childCount - 1; index >= 0; --index)
		{
			Transform child = Grid.transform.GetChild(index);
			if (child == null)
			{
				continue;
			}

			GameObject target = child.gameObject;
			if (target == null)
			{
				continue;
			}

			UIHelperInfo targetInfo = target.GetComponent<UIHelperInfo>();
			targetInfo.Update_Button_Clear();
		}
	}

	// 길드원 선택 시 추가, 버튼 변경
	public bool SelectMember(GuildUserinfo i_memberInfo)
	{
		// Refuses at the cap: with 2 already selected, a third pick shows the over-limit message
		// and returns false, so the caller keeps the button unselected.
		if(MaxFriendCount <= SelectedMember.Count)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.SelectFriend.SelectGuildMemberOver"), MaxFriendCount));
			return false;
		}

		// Dictionary.Add throws if this user_no is already a key, so this must be called only for
		// unselected members; GetMember reports that state.
		SelectedMember.Add(i_memberInfo.user_no, i_memberInfo);
		label_SelectCount.text = string.Format(LocaleString.Find("Lobby.SelectFriend.SelectCount"), SelectedMember.Count, MaxFriendCount);
		return true;
	}

	// 버튼 활성화 상태 체크
	public bool GetMember(long i_UserNo)
	{
		return SelectedMember.ContainsKey(i_UserNo);
	}

	// 클리어 버튼 누를때 제외
	public void ClearMember(GuildUserinfo i_memberInfo)
	{
		// Removes the member and updates the counter only if it was selected; an unknown member is
		// a no-op.
		GuildUserinfo outItem = null;
		SelectedMember.TryGetValue(i_memberInfo.user_no, out outItem);
		if(outItem != null)
		{
			SelectedMember.Remove(i_memberInfo.user_no);
			label_SelectCount.text = string.Format(LocaleString.Find("Lobby.SelectFriend.SelectCount"), SelectedMember.Count, MaxFriendCount);
		}
	}

	// HP
	void OnClick_AddHP(bool i_flag)
	{
		// The four buff handlers share one pattern: ignored during launch; when checked, add the
		// id once and show the record's description; when unchecked, remove the id and blank the
		// explanation.
		if (start)
			return;

		if (i_flag == true)
		{
			if (buffList.Contains(1) == false)
			{
				buffList.Add(1);
			}

			Record_RoundBuffInfo temp = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
			if (temp != null)
				label_ItemExplain.text = LocaleString.Find(temp.DescKey);
		}
		else
		{
			if (buffList.Contains(1) == true)
			{
				buffList.Remove(1);
			}
			label_ItemExplain.text = "";
		}
	}

	// ATK
	void OnClick_AddAtk(bool i_flag)
	{
		if (start)
			return;

		if(i_flag == true)
		{
			if(buffList.Contains(2) == false)
			{
				buffList.Add(2);
			}
			Record_RoundBuffInfo temp = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			if (temp != null)
				label_ItemExplain.text = LocaleString.Find(temp.DescKey);
		}
		else
		{
			if (buffList.Contains(2) == true)
			{
				buffList.Remove(2);
			}
			label_ItemExplain.text = "";
		}
	}

	// DEF
	void OnClick_AddDef(bool i_flag)
	{
		if (start)
			return;

		if (i_flag == true)
		{
			if (buffList.Contains(3) == false)
			{
				buffList.Add(3);
			}
			Record_RoundBuffInfo temp = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			if (temp != null)
				label_ItemExplain.text = LocaleString.Find(temp.DescKey);
		}
		else
		{
			if (buffList.Contains(3) == true)
			{
				buffList.Remove(3);
			}
			label_ItemExplain.text = "";
		}
	}

	// TimerLimit
	void OnClick_AddFriendTime(bool i_flag)
	{
		if (start)
			return;

		if (i_flag == true)
		{
			// The friend-time buff needs a joined friend. Without one it shows a message, clears
			// the checkbox and returns, so id 4 is never added.
			if (CommunityManager.instance.JoinFriend == null)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartNotFriend"));
				checkbox_Add_FriendTime.isChecked = false;
				return;
			}

			if (buffList.Contains(4) == false)
			{
				buffList.Add(4);
			}
			Record_RoundBuffInfo temp = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			if (temp != null)
				label_ItemExplain.text = LocaleString.Find(temp.DescKey);
		}
		else
		{
			if (buffList.Contains(4) == true)
			{
				buffList.Remove(4);
			}
			label_ItemExplain.text = "";
		}
	}

	/// <summary>
	/// Adds up the prices of all ticked buffs and compares the total with the player's gold. Ids
	/// with no record add nothing, and with no buffs the cost is 0, which always passes.
	/// </summary>
	bool CalcCost()
	{
		int cost = 0;
		Record_RoundBuffInfo info = null;
		foreach (var item in buffList)
		{
			info = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", item) as Record_RoundBuffInfo;
			if (info != null)
			{
				cost += info.Price;
			}
		}

		// For example, buffs priced 100 and 250 cost 350: 350 gold passes, 349 fails.
		if (Player_Info.instance.Gold >= cost)
		{
			return true;
		}

		return false;
	}

	public void OnClick_Button_Start()
	{
		// Returns at once if UITouchBlocker.TryLock fails. The start and gold checks come after
		// this call.
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		if (start == true)
			return;

		// Gold is only checked here; the launch paths do not deduct it.
		if (CalcCost() == false)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"));
			return;
		}

		StartCoroutine(Coroutine_Start());
	}

	IEnumerator Coroutine_Start()
	{
		// Party size decides the prompt. With 0 members, a yes/no asks to go alone; with 1, a
		// yes/no shows the count; with exactly 2, the launch goes ahead with no prompt. The ok
		// callback starts the launch and cancel does nothing.
		switch(currentBattleState)
		{
			case eBattleState.eBattleState_GuildDungeon:
				{
					if (SelectedMember.Count == 0)
					{
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.SelectFriend.SelectGuildNoneMember"),
							OnGuildDungeonOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
					}
					else if(SelectedMember.Count != 2)
					{
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.SelectFriend.SelectGuildLessMember"), SelectedMember.Count),
							OnGuildDungeonOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
					}
					else
					{
						OnGuildDungeonOk();
					}
				}
				break;
			case eBattleState.eBattleState_GuildGiantBoss:
				{
					if (SelectedMember.Count == 0)
					{
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.SelectFriend.SelectGuildNoneMember"),
							OnGuildGiantBossOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
					}
					else if (SelectedMember.Count != 2)
					{
						PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.SelectFriend.SelectGuildLessMember"), SelectedMember.Count),
							OnGuildGiantBossOk, null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.Cancel"));
					}
					else
					{
						OnGuildGiantBossOk();
					}
				}
				break;
		}
		yield break;
	}

	void OnGuildDungeonOk()
	{
		Blocker.SetActive(true);
		start = true;
		StartCoroutine(Coroutine_GuildDungeonStart());
	}

	void OnGuildGiantBossOk()
	{
		// If ResetBossKill returns true, the boss counts as already killed: the panel closes after
		// the message and any open boss panel is refreshed. Otherwise the launch locks the panel
		// and starts.
		if (GuildActionReceiver.instance.ResetBossKill())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.GuildGiantBoss.AlreadyKill"), () =>
			{
				PanelRoot.Hide(this);

                if (PanelRoot.Contains<UIPanel_GuildGiantBoss>())
                {
                    // Runs on the root coroutine runner because this panel has just been hidden.
                    RootScript.StartRootCoroutine(PanelRoot.Get<UIPanel_GuildGiantBoss>().Coroutine_Refresh());
                }
			});
		}
		else
		{
			Blocker.SetActive(true);
			start = true;
			StartCoroutine(Coroutine_GuildGiantBossStart());
		}
	}

	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	IEnumerator Coroutine_GuildDungeonStart()
	{
		// An unknown stage index unlocks the panel and stops before any shared state is cleared.
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		// Clears the shared start, reward and end state before filling it, so nothing from an
		// earlier run is carried over.
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();

		StoryManager.instance.Clear();

		StartLevel_Info.recordStageInfo = recordStageInfo;

		StartLevel_Info.startSkillList.Clear();

		StartLevel_Info.enableAutoSkill = true;

			int index = 0;

			// The array is sized to the selection. A member whose hero is gone is skipped, which
			// leaves its slot null at the end of the array.
			StartLevel_Info.guildMemberList = new Play_Hero_Info[SelectedMember.Count];
			foreach (var guildUser in SelectedMember.Values)
			{
				if (guildUser.Hero == null)
				{
					continue;
				}

				// Each party hero is built from the member's hero level, enchant, transcend,
				// experience, runes and essence stamps, plus any event hero buff skill for that
				// hero index.
				int heroSkill = (int)Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)guildUser.Hero.index);
				Play_Hero_Info playHeroInfo_Party = Builder_Play_Hero_Info.Build((int)guildUser.Hero.index,
					(int)guildUser.Hero.lv,
					(SecureInt)(int)guildUser.Hero.enchant_lv,
					(SecureInt)(int)guildUser.Hero.transcend_Step,
					(int)guildUser.Hero.exp,
					guildUser.Hero.char_no,
					guildUser.Hero.Runes(),
					new SecureInt(heroSkill),
					null,
					null, guildUser.Hero.EssenceStempList);

				playHeroInfo_Party.recordHeroInfo = guildUser.Hero.recordHeroInfo;
				StartLevel_Info.guildMemberList[index] = playHeroInfo_Party;
				++index;
			}

		// Buff ids become start skills in the order they were ticked.
		foreach (int item in buffList)
		{
			StartLevel_Info.startSkillList.Add(new SecureInt(item));
		}

		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;

		// The reward record comes from the guild dungeon info panel, so that panel must be
		// registered with PanelRoot when this runs.
		Record_GuildDungeonReward_Info recordReward = PanelRoot.Get<UIPanel_GuildDungeonInfo>().Record;

		yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_TOWER_START(recordStageInfo, recordReward));
		// If the server refuses, the panel unlocks and the scene does not load; the shared
		// StartLevel_Info stays filled.
		if(!GuildManager.instance.CLAN_TOWER_START_OK)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}
		
		if (CommunityManager.instance.JoinFriend != null)    // 파티에 참여가 생겨 UpdateUserQuestProgress를 Level일 때 서버와 통신하기 위해 추가
		{
			yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}

		// Friend-join quest progress, normal and daily, is reported only for a joined friend with
		// a nonzero ID.
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0)
		{
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, new int[] { 1, 0 }));
			yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, new int[] { 1, 0 }));
		}

		// Tells the level whether the 2D world map panel is open in the scene right now.
		if (null != GameObject.Find("Panel_WorldMap2D"))
		{
			StartLevel_Info.worldmapOpenMode = true;
		}
		else
		{
			StartLevel_Info.worldmapOpenMode = false;
		}
		// The lock and the start flag are released only after the fade-out level load returns.
		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_FadeOut_LoadLevel("Level"));
		Blocker.SetActive(false);
		start = false;
		yield break;
	}

	IEnumerator Coroutine_GuildGiantBossStart()
	{
		Stage_Info recordStageInfo = WorldMapManager.instance.FindRecordStageInfo(m_stageIndex);
		if (recordStageInfo == null)
		{
			Blocker.SetActive(false);
			start = false;
			yield break;
		}

		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();

		// Boss mode builds no guild hero list; the selected members go to the server as an array
		// instead.
		StartLevel_Info.guildGiantBossMode = true;
		StartLevel_Info.recordStageInfo = recordStageInfo;

		StartLevel_Info.startSkillList.Clear();

		StartLevel_Info.enableAutoSkill = true;

		foreach (int item in buffList)
		{
			StartLevel_Info.startSkillList.Add(new SecureInt(item));
		}
		
		yield return StartCoroutine(GuildManager.instance.Coroutine_CLAN_BOSS_START(SelectedMember.Values.ToArray()));
		// The level loads only when the start call reports error code 0; in every case the panel
		// unlocks afterwards.
		if(GuildManager.instance.ErrorCode == 0)
		{
			yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_FadeOut_LoadLevel("Level"));
		}
		Blocker.SetActive(false);
		start = false;
		yield break;
	}
}
