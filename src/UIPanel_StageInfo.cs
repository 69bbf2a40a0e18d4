/*
 * Runs the panel shown before a stage starts. On Start it fills the stage labels, monster icons,
 * round-buff prices and a list of helper heroes from the world-map, player and table singletons.
 * The player picks round buffs, which are kept as ids 1–4 in buffList, and a helper, then starts
 * either by hand or through auto-battle, which passes the gold, inventory and stamina checks and
 * then runs a three-second countdown. Each path sets `start` and shows Blocker, then goes through
 * Coroutine_Start, OnStartGame and Coroutine_RoundStrart. That last step sends the round-start
 * request, fills StartLevel_Info with the party and deck, syncs currencies and loads the "Level"
 * scene. A server error resets `start` and Blocker so the panel can be used again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/StageInfo/Panel_StageInfo", "Anchor_Center")]
public class UIPanel_StageInfo : MonoBehaviour
{
	public UILabel stageName;

	public UILabel staminaUse;

	/// <summary>
	/// Monster slots filled by SetIcon; only indexes 0 to 3 are ever written, so the array needs at
	/// least four entries.
	/// </summary>
	[SerializeField]
	private GameObject[] monsterIcon;

	public UITypeIcon recommendType;

	public UILabel label_ItemExplain;

	/// <summary>
	/// Parent of the helper rows. AddFriendsList needs a UIGrid on it, a UIDraggablePanel on its
	/// parent and a UIPanel among its ancestors.
	/// </summary>
	public GameObject Grid;

	public GameObject Button_Start;

	/// <summary>
	/// Cloned once per helper row; each clone must carry a UIHelperInfo, because AddFriendsList and
	/// ClearAllSelectFriendsList fetch it without a null check.
	/// </summary>
	public GameObject FriendInfoPrefab;

	public UILabel label_Difficulty;

	public GameObject autoBattle;

	public UISprite Sprite_button_auto;

	public UILabel auto_staminaUse;

	public GameObject Auto_ButtonStart;

	public GameObject Auto_ButtonStop;

	/// <summary>
	/// Shows the stage's auto-battle gold cost as a negative number; it stays "0" when Start finds
	/// no stage record.
	/// </summary>
	public UILabel autoBattle_Cost;

	public GameObject timer;

	public UILabel label_timer;

	/// <summary>
	/// Shown whenever `start` becomes true and hidden again when a start is cancelled or the server
	/// rejects the round.
	/// </summary>
	public GameObject Blocker;

	/// <summary>
	/// Set once a start is committed (manual, gem or after the auto countdown). Close, the buff
	/// checkboxes, the auto button and the start button all return early while it is true. It goes
	/// back to false when the round-start request fails or the panel moves to team setting.
	/// </summary>
	private bool start;

	/// <summary>
	/// Must be set through stageIndex before Start runs, because Start, onShowFinished and the
	/// start handlers all look the stage up with it. AutoGameCost, OnClick_Button_Auto and
	/// OnStartGame instead read Player_Info.CurrentLevelInfo.StageID.
	/// </summary>
	private int m_stageIndex;

	/// <summary>
	/// Selected round-buff ids, which are also the Table_RoundBuffInfoList record ids: 1 HP, 2 Atk,
	/// 3 Def, 4 FriendTime. The checkbox handlers test Contains before adding, so an id appears at
	/// most once. CalcCost sums their prices and Coroutine_RoundStrart sends them as
	/// i_used_buff_list.
	/// </summary>
	private List<int> buffList = new List<int>();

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

	public int stageIndex
	{
		get
		{
			return this.m_stageIndex;
		}
		set
		{
			this.m_stageIndex = value;
		}
	}

	/// <summary>
	/// Registers with PanelRoot and pushes OnClick_Button_Close onto UndoRoot, so an undo or back
	/// action closes the panel through the same guard as the button. The same object must carry a
	/// ShowHidePanel; otherwise the handler assignment throws.
	/// </summary>
	private void Awake()
	{
		PanelRoot.Register(this, null);
		UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(this.OnClick_Button_Close), false);
		base.GetComponent<ShowHidePanel>().onShowFinished = new ShowHidePanel.onEventHandler(this.onShowFinished);
	}

	/// <summary>
	/// Runs once the show animation ends. While auto-battle is on, it repeats OnClick_Button_Auto's
	/// checks without the Yes/No prompt and goes straight into the countdown. Any failed check
	/// shows its message and turns auto mode off through Release_Button_Auto. Otherwise, a pending
	/// StartLevel_Info.autoStart triggers one manual start.
	/// </summary>
	private void onShowFinished()
	{
		if (GameOption.enableAutoGame)
		{
			// Cleared first so a later show of this panel does not also take the autoStart branch.
			StartLevel_Info.autoStart = false;
			if (!this.AutoGameCost())
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"), null);
				this.Release_Button_Auto();
				return;
			}
			if (!this.CalcCost())
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"), null);
				this.Release_Button_Auto();
				return;
			}
			StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(this.m_stageIndex);
			if (stage == null)
			{
				this.Release_Button_Auto();
				return;
			}
			// Free hero slots. For example, 50 slots and 49 heroes gives 1, which is below the
			// required 2, so the start is refused and the player is offered team setting.
			int num = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
			if (num < 2)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), new UIPanel_Message_Confirm.on_Callback(this.OnMoveTeamSetting));
				this.Release_Button_Auto();
				return;
			}
			// Set when any active stamina buff exists in either the shop list or the event list;
			// such a buff waives the stamina check below.
			bool flag = false;
			using (List<BuffInfo>.Enumerator enumerator = Player_Info.instance.Buff_UI_Mgr.BuffShopList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					BuffInfo current = enumerator.Current;
					if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
					{
						flag = true;
						break;
					}
				}
			}
			using (List<BuffInfo>.Enumerator enumerator2 = Player_Info.instance.Buff_UI_Mgr.BuffEventList.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					BuffInfo current = enumerator2.Current;
					if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
					{
						flag = true;
						break;
					}
				}
			}
			if (!flag && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < (int)stage.stageInfo.UseStamina)
			{
				// For a stage costing more than 1 stamina, the gem offer is the whole stage cost:
				// with cost 3 and 1 stamina held, the offer is 3. For a cost of 1 it is the
				// shortfall, so with 0 held the offer is 1.
				if (1 < (int)stage.stageInfo.UseStamina)
				{
					string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stage.stageInfo.UseStamina);
					PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, (int)stage.stageInfo.UseStamina, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
					this.Release_Button_Auto();
					return;
				}
				int gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
				string msg2 = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), gem);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg2, gem, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
				this.Release_Button_Auto();
				return;
			}
			else
			{
				// Started by name so that StopCoroutine("Coroutine_AutoStart") in
				// Release_Button_Auto and OnAutoRelese can cancel it; Unity's string form of
				// StopCoroutine only stops coroutines started by the string form.
				base.StartCoroutine("Coroutine_AutoStart");
			}
		}
		else if (StartLevel_Info.autoStart)
		{
			// Starts through the normal button path, so the usual guards and checks still apply,
			// and then drops the one-shot request.
			this.OnClick_Button_Start();
			StartLevel_Info.autoStart = false;
		}
	}

	/// <summary>
	/// Resets the selection state, since buffs, checkboxes and the explain text all start empty. It
	/// then fills the labels for the current difficulty and stage. If the stage is not found, only
	/// the helper list is built and the other labels keep their prefab text.
	/// </summary>
	private void Start()
	{
		this.buffList.Clear();
		this.Blocker.SetActive(false);
		this.start = false;
		this.label_ItemExplain.text = string.Empty;
		this.checkbox_Add_HP.isChecked = false;
		this.checkbox_Add_Atk.isChecked = false;
		this.checkbox_Add_Def.isChecked = false;
		this.checkbox_Add_FriendTime.isChecked = false;
		this.autoBattle_Cost.text = "0";
		switch (Player_Info.instance.difficulty)
		{
		case Player_Info.eDificulty.eEasy:
			this.label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Easy");
			break;
		case Player_Info.eDificulty.eNormal:
			this.label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Normal");
			break;
		case Player_Info.eDificulty.eHard:
			this.label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Hard");
			break;
		case Player_Info.eDificulty.eSnow:
			this.label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Winter");
			break;
		case Player_Info.eDificulty.eFire:
			this.label_Difficulty.text = LocaleString.Find("Lobby.Difficulty_Fire");
			break;
		}
		StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(this.m_stageIndex);
		if (stage == null)
		{
			this.ReFreshFriendsList();
			return;
		}
		this.stageName.text = string.Format("{0}.{1}", stage.stageInfo.MapIndex, stage.stageInfo.Name);
		this.SetIcon((int)stage.stageInfo.StageAppearInfoIndex);
		EventManager eventMgr = GameKernel.Document.GetClass<EventManager>();
		Stage_Info stageInfo = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
		if (stageInfo != null)
		{
			// Formatted with group separators, so an AutoCost of 12500 shows as "-12,500" under a
			// culture that groups with commas.
			this.autoBattle_Cost.text = "-" + string.Format("{0:#,0}", stageInfo.AutoCost.Value);
		}
		// Auto-battle stays hidden until the "EndTutorial" history exists. If no EventManager is
		// found, the decision falls to the console value.
		if (eventMgr != null && !eventMgr.HasHistory("EndTutorial"))
		{
			this.autoBattle.SetActive(false);
			this.Button_Start.SetActive(true);
			this.staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();
		}
		else if (0f < ConsoleValue.Find("consecutivelyBattle"))
		{
			this.autoBattle.SetActive(true);
			this.Auto_ButtonStart.SetActive(true);
			this.Auto_ButtonStop.SetActive(false);
			this.Button_Start.SetActive(false);
			this.auto_staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();
			this.UpdateAutoGameButton();
		}
		else
		{
			this.autoBattle.SetActive(false);
			this.Button_Start.SetActive(true);
			this.staminaUse.text = "-" + stage.stageInfo.UseStamina.ToString();
		}
		this.UpdateInfo();
		this.ReFreshFriendsList();
	}

	/// <summary>
	/// Ignored once a start is committed. Otherwise it drops the chosen helper from both
	/// CommunityManager and Player_Info so the next stage does not inherit it, hides the panel, and
	/// ends auto mode if it was on.
	/// </summary>
	private void OnClick_Button_Close()
	{
		if (this.start)
		{
			return;
		}
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		this.start = false;
		this.Blocker.SetActive(false);
		PanelRoot.Hide(this);
		if (GameOption.enableAutoGame)
		{
			this.OnAutoRelese();
		}
	}

	/// <summary>
	/// Scans Table_Stage_Appear_Info for the record whose Index matches. From its AppearList it
	/// fills monster icons in list order with Wave_Normal entries only, up to four, skipping
	/// entries for which no hero can be created. It sets the recommended element and returns on the
	/// first match; with no match nothing changes.
	/// </summary>
	private void SetIcon(int i_appearIndex)
	{
		GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_Stage_Appear_Info");
		StageAppearInfo stageAppearInfo = null;
		foreach (GameKernel.IRecord current in tableBase.Values)
		{
			stageAppearInfo = (current as StageAppearInfo);
			if ((int)stageAppearInfo.Index == i_appearIndex)
			{
				int num = 0;
				using (List<AppearInfo>.Enumerator enumerator2 = stageAppearInfo.AppearList.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						AppearInfo current2 = enumerator2.Current;
						HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex((int)current2.Index, 0, 0, 0, 0, 0, 0);
						if (heroInfo != null)
						{
							if (current2.AppearType == AppearInfo.eAppearHeroType.Wave_Normal)
							{
								// After four icons are placed, the remaining entries are still
								// walked, and heroes still created, but they are ignored.
								if (4 <= num)
								{
									continue;
								}
								this.monsterIcon[num].GetComponent<UIHero_Icon>().heroInfo = heroInfo;
								this.monsterIcon[num].SetActive(true);
								num++;
							}
						}
					}
				}
				// Maps the table's recommend type onto the hero element type; any other value
				// leaves recommendType as it was.
				switch (stageAppearInfo.RecommendType)
				{
				case StageAppearInfo.eRecommendType.Ice:
					this.recommendType.HeroType = Hero_Formula_Info.eType.Ice;
					break;
				case StageAppearInfo.eRecommendType.Fire:
					this.recommendType.HeroType = Hero_Formula_Info.eType.Fire;
					break;
				case StageAppearInfo.eRecommendType.Electric:
					this.recommendType.HeroType = Hero_Formula_Info.eType.Electric;
					break;
				case StageAppearInfo.eRecommendType.Earth:
					this.recommendType.HeroType = Hero_Formula_Info.eType.Earth;
					break;
				}
				return;
			}
		}
	}

	/// <summary>
	/// Fills the name and price labels of the four buff rows from records 1 to 4. A missing record
	/// leaves that row's prefab text. Prices use group separators, so 1500 shows as "1,500".
	/// </summary>
	private void UpdateInfo()
	{
		Record_RoundBuffInfo record_RoundBuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
		if (record_RoundBuffInfo != null)
		{
			this.Label_Add_HP_Explain.text = LocaleString.Find(record_RoundBuffInfo.NameKey);
			this.Label_Add_HP_Price.text = string.Format("{0:#,0}", record_RoundBuffInfo.Price);
		}
		record_RoundBuffInfo = (GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo);
		if (record_RoundBuffInfo != null)
		{
			this.Label_Add_Atk_Explain.text = LocaleString.Find(record_RoundBuffInfo.NameKey);
			this.Label_Add_Atk_Price.text = string.Format("{0:#,0}", record_RoundBuffInfo.Price);
		}
		record_RoundBuffInfo = (GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo);
		if (record_RoundBuffInfo != null)
		{
			this.Label_Add_Def_Explain.text = LocaleString.Find(record_RoundBuffInfo.NameKey);
			this.Label_Add_Def_Price.text = string.Format("{0:#,0}", record_RoundBuffInfo.Price);
		}
		record_RoundBuffInfo = (GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo);
		if (record_RoundBuffInfo != null)
		{
			this.Label_Add_FriendTime_Explain.text = LocaleString.Find(record_RoundBuffInfo.NameKey);
			this.Label_Add_FriendTime_Price.text = string.Format("{0:#,0}", record_RoundBuffInfo.Price);
		}
	}

	/// <summary>
	/// Rebuilds the helper rows from scratch: the old rows are destroyed before new ones are added.
	/// </summary>
	public void ReFreshFriendsList()
	{
		this.DeleteAllFriendsList();
		this.AddFriendsList();
	}

	/// <summary>
	/// Builds at most 10 rows in this order. First comes one random example hero, if the table and
	/// record exist. Next come friends with full hero data, sorted by HeroLevelComparer and
	/// skipping those with an active join tag. Last come the joined friends, sorted by
	/// JoinTimeComparer. widgetsAreStatic is turned off while rows are added and restored at the
	/// end.
	/// </summary>
	private void AddFriendsList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.Grid);
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		// A friend qualifies only when its hero, the hero's record and that record's HeroDescInfo
		// are all non-null.
		List<FriendInfo> friendsWithHero = new List<FriendInfo>();
		using (Dictionary<long, FriendInfo>.ValueCollection.Enumerator enumerator = CommunityManager.instance.FriendInfoList.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				FriendInfo current = enumerator.Current;
				if (current.m_HeroInfo != null)
				{
					if (current.m_HeroInfo.recordHeroInfo != null)
					{
						if (current.m_HeroInfo.recordHeroInfo.HeroDescInfo != null)
						{
							friendsWithHero.Add(current);
						}
					}
				}
			}
		}
		friendsWithHero.Sort(new HeroLevelComparer());
		List<friend_tag_info_v25> activeJoinTags = new List<friend_tag_info_v25>();
		using (Dictionary<long, FriendInfo>.ValueCollection.Enumerator enumerator2 = CommunityManager.instance.FriendInfoList.Values.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				FriendInfo current2 = enumerator2.Current;
				// A join_friend tag with remaining seconds above zero marks the friend as recently
				// joined.
				friend_tag_info_v25 friend_tag_info_v = CommunityManager.instance.FindFriendTagInfo(current2.ID, CommunityManager.E_TagType.join_friend);
				if (friend_tag_info_v != null)
				{
					if (friend_tag_info_v.remain_sec > 0L)
					{
						activeJoinTags.Add(friend_tag_info_v);
					}
				}
			}
		}
		activeJoinTags.Sort(new JoinTimeComparer());
		List<FriendInfo> joinedFriends = new List<FriendInfo>();
		using (List<friend_tag_info_v25>.Enumerator enumerator3 = activeJoinTags.GetEnumerator())
		{
			while (enumerator3.MoveNext())
			{
				friend_tag_info_v25 current3 = enumerator3.Current;
				FriendInfo item;
				// Tags whose friend_user_no is no longer in FriendInfoList are dropped.
				if (CommunityManager.instance.FriendInfoList.TryGetValue(current3.friend_user_no, out item))
				{
					joinedFriends.Add(item);
				}
			}
		}
		int rowCount = 0;
		GameKernel.TableBase tableBase = GameKernel.GameDatabase.FindTable("Table_Hero_Example");
		if (tableBase != null)
		{
			// Random.Range with int bounds excludes the maximum, so with 5 records this picks an
			// id from 1 to 5. Ids are assumed to run from 1; if the id has no record, the example
			// row is skipped.
			int exampleRecordId = UnityEngine.Random.Range(0, tableBase.Values.Count) + 1;
			Record_Hero_Example record_Hero_Example = GameKernel.GameDatabase.FindRecord("Table_Hero_Example", exampleRecordId) as Record_Hero_Example;
			if (record_Hero_Example != null)
			{
				CreateHeroDesc createHeroDesc = new CreateHeroDesc();
				createHeroDesc.Clear();
				createHeroDesc.char_no = 0L;
				createHeroDesc.char_index = (int)record_Hero_Example.HeroIndex;
				createHeroDesc.char_level = (int)record_Hero_Example.Level;
				createHeroDesc.enchant_lv = (byte)(int)record_Hero_Example.Strengthen;
				HeroInfo heroInfo = Player_Info.instance.CreateHero(createHeroDesc);
				if (heroInfo != null)
				{
					// The example row uses ID 0. Coroutine_RoundStrart checks JoinFriend.ID != 0
					// before updating friend-join quests, so picking this row counts toward none
					// of them.
					FriendInfo friendInfo = new FriendInfo();
					friendInfo.ID = 0L;
					friendInfo.m_HeroInfo = heroInfo;
					friendInfo.NicName = LocaleString.Find("Lobby.HeroExample.Name");
					friendInfo.Lv = 30;
					friendInfo.Flatform_Logined = FriendInfo.E_FlatformType.System;
					rowCount++;
					GameObject gameObject = NGUITools.AddChild(this.Grid, this.FriendInfoPrefab);
					UIHelperInfo component = gameObject.GetComponent<UIHelperInfo>();
					component.friendInfo = friendInfo;
					gameObject.SetActive(true);
				}
			}
		}
		using (List<FriendInfo>.Enumerator enumerator4 = friendsWithHero.GetEnumerator())
		{
			while (enumerator4.MoveNext())
			{
				FriendInfo current4 = enumerator4.Current;
				if (current4.m_HeroInfo != null)
				{
					bool isJoined = false;
					using (List<FriendInfo>.Enumerator enumerator5 = joinedFriends.GetEnumerator())
					{
						while (enumerator5.MoveNext())
						{
							FriendInfo current5 = enumerator5.Current;
							// Friends are matched to joined ones by Platform_User_ID, not by ID.
							if (current4.Platform_User_ID.Equals(current5.Platform_User_ID))
							{
								isJoined = true;
								break;
							}
						}
					}
					if (!isJoined)
					{
						// The cap counts the example row, so with it present at most 9 other
						// friends are listed.
						if (rowCount == 10)
						{
							break;
						}
						rowCount++;
						GameObject gameObject2 = NGUITools.AddChild(this.Grid, this.FriendInfoPrefab);
						UIHelperInfo component2 = gameObject2.GetComponent<UIHelperInfo>();
						component2.friendInfo = current4;
						gameObject2.SetActive(true);
					}
				}
			}
		}
		// Joined friends share the same 10-row cap, so if the earlier loop stopped at 10, this
		// loop adds nothing.
		using (List<FriendInfo>.Enumerator enumerator6 = joinedFriends.GetEnumerator())
		{
			while (enumerator6.MoveNext())
			{
				FriendInfo current6 = enumerator6.Current;
				if (current6.m_HeroInfo != null)
				{
					if (rowCount == 10)
					{
						break;
					}
					rowCount++;
					GameObject gameObject3 = NGUITools.AddChild(this.Grid, this.FriendInfoPrefab);
					UIHelperInfo component3 = gameObject3.GetComponent<UIHelperInfo>();
					component3.friendInfo = current6;
					gameObject3.SetActive(true);
				}
			}
		}
		// The scroll is reset and the grid repositioned before the panel refresh, so the new rows
		// are laid out from the top.
		this.Grid.transform.parent.GetComponent<UIDraggablePanel>().ResetPosition();
		this.Grid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// Walks the children from last to first, destroying each at once. The old rows are gone before
	/// AddFriendsList adds new ones in the same frame, so the grid lays out only the new rows. It
	/// returns immediately when the grid is empty.
	/// </summary>
	private void DeleteAllFriendsList()
	{
		int childCount = this.Grid.transform.childCount;
		if (childCount <= 0)
		{
			return;
		}
		UIPanel uIPanel = NGUITools.FindInParents<UIPanel>(this.Grid);
		bool widgetsAreStatic = uIPanel.widgetsAreStatic;
		uIPanel.widgetsAreStatic = false;
		for (int i = childCount - 1; i >= 0; i--)
		{
			Transform child = this.Grid.transform.GetChild(i);
			if (!(child == null))
			{
				GameObject gameObject = child.gameObject;
				if (!(gameObject == null))
				{
					NGUITools.DestroyImmediate(gameObject);
				}
			}
		}
		this.Grid.transform.DetachChildren();
		uIPanel.widgetsAreStatic = widgetsAreStatic;
	}

	/// <summary>
	/// Calls Update_Button_Clear on every row's UIHelperInfo. Each child is assumed to carry that
	/// component.
	/// </summary>
	public void ClearAllSelectFriendsList()
	{
		int childCount = this.Grid.transform.childCount;
		if (childCount <= 0)
		{
			return;
		}
		for (int i = childCount - 1; i >= 0; i--)
		{
			Transform child = this.Grid.transform.GetChild(i);
			if (!(child == null))
			{
				GameObject gameObject = child.gameObject;
				if (!(gameObject == null))
				{
					UIHelperInfo component = gameObject.GetComponent<UIHelperInfo>();
					component.Update_Button_Clear();
				}
			}
		}
	}

	/// <summary>
	/// Checkbox handler for buff 1. Checking adds the id once and shows its description. Unchecking
	/// removes it and clears the explain text, even while other buffs stay checked.
	/// </summary>
	private void OnClick_AddHP(bool i_flag)
	{
		if (this.start)
		{
			return;
		}
		if (i_flag)
		{
			if (!this.buffList.Contains(1))
			{
				this.buffList.Add(1);
			}
			Record_RoundBuffInfo record_RoundBuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 1) as Record_RoundBuffInfo;
			if (record_RoundBuffInfo != null)
			{
				this.label_ItemExplain.text = LocaleString.Find(record_RoundBuffInfo.DescKey);
			}
		}
		else
		{
			if (this.buffList.Contains(1))
			{
				this.buffList.Remove(1);
			}
			this.label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Same as OnClick_AddHP for buff 2.
	/// </summary>
	private void OnClick_AddAtk(bool i_flag)
	{
		if (this.start)
		{
			return;
		}
		if (i_flag)
		{
			if (!this.buffList.Contains(2))
			{
				this.buffList.Add(2);
			}
			Record_RoundBuffInfo record_RoundBuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 2) as Record_RoundBuffInfo;
			if (record_RoundBuffInfo != null)
			{
				this.label_ItemExplain.text = LocaleString.Find(record_RoundBuffInfo.DescKey);
			}
		}
		else
		{
			if (this.buffList.Contains(2))
			{
				this.buffList.Remove(2);
			}
			this.label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Same as OnClick_AddHP for buff 3.
	/// </summary>
	private void OnClick_AddDef(bool i_flag)
	{
		if (this.start)
		{
			return;
		}
		if (i_flag)
		{
			if (!this.buffList.Contains(3))
			{
				this.buffList.Add(3);
			}
			Record_RoundBuffInfo record_RoundBuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 3) as Record_RoundBuffInfo;
			if (record_RoundBuffInfo != null)
			{
				this.label_ItemExplain.text = LocaleString.Find(record_RoundBuffInfo.DescKey);
			}
		}
		else
		{
			if (this.buffList.Contains(3))
			{
				this.buffList.Remove(3);
			}
			this.label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// Buff 4 can only be checked once a helper (JoinFriend) is chosen. Otherwise a message is
	/// shown and the checkbox is set back to unchecked without adding the id.
	/// </summary>
	private void OnClick_AddFriendTime(bool i_flag)
	{
		if (this.start)
		{
			return;
		}
		if (i_flag)
		{
			if (CommunityManager.instance.JoinFriend == null)
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartNotFriend"), null);
				this.checkbox_Add_FriendTime.isChecked = false;
				return;
			}
			if (!this.buffList.Contains(4))
			{
				this.buffList.Add(4);
			}
			Record_RoundBuffInfo record_RoundBuffInfo = GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", 4) as Record_RoundBuffInfo;
			if (record_RoundBuffInfo != null)
			{
				this.label_ItemExplain.text = LocaleString.Find(record_RoundBuffInfo.DescKey);
			}
		}
		else
		{
			if (this.buffList.Contains(4))
			{
				this.buffList.Remove(4);
			}
			this.label_ItemExplain.text = string.Empty;
		}
	}

	/// <summary>
	/// True only when the current level's stage record exists and gold is at least its AutoCost.
	/// </summary>
	private bool AutoGameCost()
	{
		Stage_Info stage_Info = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
		return stage_Info != null && (long)Player_Info.instance.Gold >= (int)stage_Info.AutoCost;
	}

	/// <summary>
	/// Sums the prices of the selected buffs; ids without a record add nothing. For example, buffs
	/// with prices 1000 and 2000 need at least 3000 gold.
	/// </summary>
	private bool CalcCost()
	{
		int num = 0;
		Record_RoundBuffInfo record_RoundBuffInfo = null;
		using (List<int>.Enumerator enumerator = this.buffList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				record_RoundBuffInfo = (GameKernel.GameDatabase.FindRecord("Table_RoundBuffInfoList", current) as Record_RoundBuffInfo);
				if (record_RoundBuffInfo != null)
				{
					num += (int)record_RoundBuffInfo.Price;
				}
			}
		}
		return (long)Player_Info.instance.Gold >= num;
	}

	/// <summary>
	/// Does the same as OnAutoRelese, but only when auto mode is on, so callers can use it whatever
	/// the mode.
	/// </summary>
	private void Release_Button_Auto()
	{
		if (GameOption.enableAutoGame)
		{
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();
			PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg", null, false);
			base.StopCoroutine("Coroutine_AutoStart");
			GameOption.enableAutoGame = false;
			this.UpdateAutoGameButton();
		}
	}

	/// <summary>
	/// Ends auto mode without conditions. It hides the auto-battle message, shows the end notice,
	/// cancels a countdown still in progress, clears the flag and resets the button.
	/// </summary>
	public void OnAutoRelese()
	{
		PanelRoot.Hide<UIPanel_Message_AutoBattle>();
		PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg", null, false);
		base.StopCoroutine("Coroutine_AutoStart");
		GameOption.enableAutoGame = false;
		this.UpdateAutoGameButton();
	}

	/// <summary>
	/// Toggles auto mode. The click is dropped when a start is committed or UITouchBlocker.TryLock
	/// fails. While auto is on, a click turns it off. Otherwise it runs the gold, buff-cost, stage,
	/// inventory and stamina checks and asks for Yes/No confirmation showing AutoCost; Yes calls
	/// OnAutoGameStart.
	/// </summary>
	private void OnClick_Button_Auto()
	{
		if (this.start)
		{
			return;
		}
		if (!UITouchBlocker.TryLock(string.Empty))
		{
			return;
		}
		if (GameOption.enableAutoGame)
		{
			this.OnAutoRelese();
			return;
		}
		if (!this.AutoGameCost())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"), null);
			return;
		}
		if (!this.CalcCost())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold_BuffItem"), null);
			return;
		}
		StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(this.m_stageIndex);
		if (stage == null)
		{
			return;
		}
		int num = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
		if (num < 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), new UIPanel_Message_Confirm.on_Callback(this.OnMoveTeamSetting));
			return;
		}
		bool flag = false;
		using (List<BuffInfo>.Enumerator enumerator = Player_Info.instance.Buff_UI_Mgr.BuffShopList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				BuffInfo current = enumerator.Current;
				if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
				{
					flag = true;
					break;
				}
			}
		}
		using (List<BuffInfo>.Enumerator enumerator2 = Player_Info.instance.Buff_UI_Mgr.BuffEventList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				BuffInfo current = enumerator2.Current;
				if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
				{
					flag = true;
					break;
				}
			}
		}
		if (!flag && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < (int)stage.stageInfo.UseStamina)
		{
			if (1 < (int)stage.stageInfo.UseStamina)
			{
				string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stage.stageInfo.UseStamina);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, (int)stage.stageInfo.UseStamina, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
			}
			else
			{
				int gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
				string msg2 = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), gem);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg2, gem, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
			}
			return;
		}
		Stage_Info stage_Info = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
		if (stage_Info == null)
		{
			return;
		}
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(string.Format(LocaleString.Find("Lobby.AutoGameStart_Check"), stage_Info.AutoCost.Value), new UIPanel_Message_YesNo.on_Callback(this.OnAutoGameStart), null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
	}

	/// <summary>
	/// The flag is set before the countdown, so the button shows its stop state and the later
	/// request sends use_continuation_mode 1.
	/// </summary>
	private void OnAutoGameStart()
	{
		GameOption.enableAutoGame = true;
		this.UpdateAutoGameButton();
		base.StartCoroutine("Coroutine_AutoStart");
	}

	/// <summary>
	/// Counts 3, 2, 1, 0 one second apart, playing a sound on each number, then commits the start
	/// as the manual button does. A stop during the waits cancels it before `start` is set, so the
	/// panel stays usable.
	/// </summary>
	private IEnumerator Coroutine_AutoStart()
	{
		PanelRoot.Show<UIPanel_Message_AutoBattle>().ShowLocaleString("Common.AutoBattleStart.Msg");
		this.label_timer.text = "3";
		AudioManager.instance.PlayOneShot((AudioManager.eGroupGame)2, "numbercount", true);
		yield return new WaitForSeconds(1f);
		this.label_timer.text = "2";
		AudioManager.instance.PlayOneShot((AudioManager.eGroupGame)2, "numbercount", true);
		yield return new WaitForSeconds(1f);
		this.label_timer.text = "1";
		AudioManager.instance.PlayOneShot((AudioManager.eGroupGame)2, "numbercount", true);
		yield return new WaitForSeconds(1f);
		this.label_timer.text = "0";
		AudioManager.instance.PlayOneShot((AudioManager.eGroupGame)2, "numbercount", true);
		this.Blocker.SetActive(true);
		this.start = true;
		base.StartCoroutine(this.Coroutine_Start(false));
		yield break;
	}

	/// <summary>
	/// Auto on gives the green sprite, the stop button and a visible timer; auto off gives the
	/// yellow sprite and the start button.
	/// </summary>
	private void UpdateAutoGameButton()
	{
		if (GameOption.enableAutoGame)
		{
			this.Sprite_button_auto.spriteName = "btn_default_gn";
			this.Auto_ButtonStart.SetActive(false);
			this.Auto_ButtonStop.SetActive(true);
			this.timer.SetActive(true);
		}
		else
		{
			this.Sprite_button_auto.spriteName = "btn_default_y";
			this.Auto_ButtonStart.SetActive(true);
			this.Auto_ButtonStop.SetActive(false);
			this.timer.SetActive(false);
		}
	}

	/// <summary>
	/// Manual start, public because onShowFinished also calls it. It checks only the buff cost, not
	/// AutoCost, then the stage, two free hero slots and stamina. A stamina shortage goes to the
	/// gem offer; otherwise the start is committed.
	/// </summary>
	public void OnClick_Button_Start()
	{
		if (this.start)
		{
			return;
		}
		if (!this.CalcCost())
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageGold"), null);
			return;
		}
		StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(this.m_stageIndex);
		if (stage == null)
		{
			return;
		}
		int num = (int)Player_Info.instance.HeroSlotCount - Player_Info.instance.HeroList.Count;
		if (num < 2)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NotStartShortageInven2"), new UIPanel_Message_Confirm.on_Callback(this.OnMoveTeamSetting));
			return;
		}
		bool flag = false;
		using (List<BuffInfo>.Enumerator enumerator = Player_Info.instance.Buff_UI_Mgr.BuffShopList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				BuffInfo current = enumerator.Current;
				if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
				{
					flag = true;
					break;
				}
			}
		}
		using (List<BuffInfo>.Enumerator enumerator2 = Player_Info.instance.Buff_UI_Mgr.BuffEventList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				BuffInfo current = enumerator2.Current;
				if (current.buff_type == BuffInfo.FunctionType.Stamina && current.IsActive())
				{
					flag = true;
					break;
				}
			}
		}
		if (!flag && Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current < (int)stage.stageInfo.UseStamina)
		{
			if (1 < (int)stage.stageInfo.UseStamina)
			{
				string msg = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), stage.stageInfo.UseStamina);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg, (int)stage.stageInfo.UseStamina, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
			}
			else
			{
				int gem = (int)stage.stageInfo.UseStamina - Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).Current;
				string msg2 = string.Format(LocaleString.Find("Shop.StaminaShortageUseGem"), gem);
				PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(msg2, gem, new UIPanel_Message_YesNo_UseGem.on_Callback(this.OnUseGem_InstedStamina), null, string.Empty, string.Empty);
			}
			return;
		}
		this.Blocker.SetActive(true);
		this.start = true;
		base.StartCoroutine(this.Coroutine_Start(false));
	}

	/// <summary>
	/// Yes callback of the gem offer. Gems are compared against the full UseStamina, not the
	/// shortfall shown in the offer; if gems are short, a Yes/No prompt offers the gem shop.
	/// Otherwise the start is committed with useGem true, which sends use_gemstone 1.
	/// </summary>
	private void OnUseGem_InstedStamina()
	{
		StageManager.Stage stage = WorldMapManager.instance.FindStageInfoClearInfo(this.m_stageIndex);
		if (stage == null)
		{
			return;
		}
		int num = (int)stage.stageInfo.UseStamina;
		if ((long)Player_Info.instance.Gem < num)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), new UIPanel_Message_YesNo.on_Callback(this.OnOpenGemShop), null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		this.Blocker.SetActive(true);
		this.start = true;
		base.StartCoroutine(this.Coroutine_Start(true));
	}

	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	private void OnOpenBuyStamina()
	{
		ShopManager.instance.OnOpenBuyStamina();
	}

	/// <summary>
	/// Callback of the not-enough-space message. It drops the chosen helper, clears `start`, hides
	/// this panel and opens team setting through SceneState_SelectChar.
	/// </summary>
	private void OnMoveTeamSetting()
	{
		CommunityManager.instance.JoinFriend = null;
		Player_Info.instance.PartyFriend = null;
		this.start = false;
		PanelRoot.Hide(this);
		SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();
	}

	/// <summary>
	/// Rebuilds StartLevel_Info.startSkillList. The selected round buffs come first, then one entry
	/// for each ExpPotion or GoldPotion buff in the in-game manager: buff_value_2 from the shop
	/// list and buff_value_1 from the event list. It runs after RefreshInGameBuffInfo, so the lists
	/// reflect the server reply.
	/// </summary>
	private void Read_BuffInfo()
	{
		StartLevel_Info.startSkillList.Clear();
		using (List<int>.Enumerator enumerator = this.buffList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				StartLevel_Info.startSkillList.Add((GameKernel.SecureInt)current);
			}
		}
		using (List<BuffInfo>.Enumerator enumerator2 = Player_Info.instance.Buff_InGame_Mgr.BuffShopList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				BuffInfo current2 = enumerator2.Current;
				if (current2.buff_type == BuffInfo.FunctionType.ExpPotion || current2.buff_type == BuffInfo.FunctionType.GoldPotion)
				{
					StartLevel_Info.startSkillList.Add((GameKernel.SecureInt)current2.buff_value_2);
				}
			}
		}
		using (List<BuffInfo>.Enumerator enumerator3 = Player_Info.instance.Buff_InGame_Mgr.BuffEventList.GetEnumerator())
		{
			while (enumerator3.MoveNext())
			{
				BuffInfo current3 = enumerator3.Current;
				if (current3.buff_type == BuffInfo.FunctionType.ExpPotion || current3.buff_type == BuffInfo.FunctionType.GoldPotion)
				{
					StartLevel_Info.startSkillList.Add((GameKernel.SecureInt)current3.buff_value_1);
				}
			}
		}
	}

	/// <summary>
	/// StartCoroutine runs the body up to its first yield at once, so OnStartGame runs within the
	/// calling frame.
	/// </summary>
	private IEnumerator Coroutine_Start(bool i_useGem)
	{
		this.OnStartGame(i_useGem);
		yield break;
	}

	/// <summary>
	/// Resets the per-round state in StartLevel_Info, EndLevel_Info, rewards and story, and
	/// snapshots player level, exp and quest completion count before the round. Auto skill is
	/// enabled only on stages already cleared. The stage counts as a boss level when UseStamina is
	/// above 1, so 3 gives true and 1 gives false.
	/// </summary>
	public void OnStartGame(bool i_useGem)
	{
		Stage_Info stage_Info = WorldMapManager.instance.FindRecordStageInfo(Player_Info.instance.CurrentLevelInfo.StageID);
		StartLevel_Info.Clear();
		Reward_Info.instance.RewardItemList.Clear();
		EndLevel_Info.Clear();
		StartLevel_Info.recordStageInfo = stage_Info;
		StoryManager.instance.Clear();
		StoryManager.instance.StageIndex = Player_Info.instance.CurrentLevelInfo.StageID;
		StartLevel_Info.enableAutoSkill = WorldMapManager.instance.IsStageClear(Player_Info.instance.CurrentLevelInfo.StageID);
		StartLevel_Info.preUserLV = Player_Info.instance.Lv;
		StartLevel_Info.preUserExp = Player_Info.instance.Exp;
		StartLevel_Info.preQuestCompleteCount = QuestManager.instance.QuestCompleteCount;
		if (1 < (int)stage_Info.UseStamina)
		{
			StartLevel_Info.bossLevel = true;
		}
		else
		{
			StartLevel_Info.bossLevel = false;
		}
		base.StartCoroutine(this.Coroutine_RoundStrart(i_useGem));
	}

	/// <summary>
	/// Sends the round-start request. On success it fills the party, the deck and the game number,
	/// syncs stamina, gold and gems, updates the helper tag and quests, then loads the level. On
	/// failure it unlocks the panel.
	/// </summary>
	public IEnumerator Coroutine_RoundStrart(bool i_useGem)
	{
		byte useGem = 0;
		if (i_useGem)
		{
			useGem = 1;
		}
		List<int> listStartSkill = new List<int>();
		using (List<int>.Enumerator enumerator = this.buffList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int index = enumerator.Current;
				listStartSkill.Add(index);
			}
		}
		int[] buff_listField = listStartSkill.ToArray();
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;
		// The tutorial flag is read and cleared before the request is sent, so it stays cleared
		// even if the server rejects the round.
		bool isTutorialStage = WorldMapManager.instance.IsTutorialStage;
		WorldMapManager.instance.IsTutorialStage = false;
		i_game_round_start_v18 i_game_round_start_v = new i_game_round_start_v18();
		i_game_round_start_v.i_user_no = Player_Info.instance.User_no;
		i_game_round_start_v.i_mission_index = Player_Info.instance.CurrentLevelInfo.StageID;
		i_game_round_start_v.i_used_buff_list = buff_listField;
		i_game_round_start_v.use_gemstone = useGem;
		i_game_round_start_v.i_group_no = (byte)Player_Info.instance.difficulty;
		i_game_round_start_v.i_used_char_list = Player_Info.instance.MakeUsedCharInfoList(true).ToArray();
		i_game_round_start_v.i_is_tutorial = (byte)((!isTutorialStage) ? 0 : 1);
		i_game_round_start_v.i_vip_grade = (byte)(int)VIPManager.instance.Vip_grade;
		i_game_round_start_v.use_continuation_mode = (byte)((!GameOption.enableAutoGame) ? 0 : 1);
		CoroutineExention.Coroutine<o_game_round_start_v19> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_game_round_start_v19, i_game_round_start_v18, Game>(webFacade, new CryptoFacade.serviceMethod<o_game_round_start_v19, i_game_round_start_v18>(webFacade.Service.P_GAME_ROUND_START), new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME), new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME), i_game_round_start_v);
		// Waits for the encrypted service call to finish before reading its result.
		yield return arEncrypt.coroutine;
		o_game_round_start_v19 output = arEncrypt.Value;
		// A non-zero result unlocks the panel so the player can retry. Four known codes show their
		// own localized messages; any other code goes to the shared error handler.
		if (output.o_result != 0)
		{
			this.Blocker.SetActive(false);
			this.start = false;
			switch (output.o_result)
			{
			case 220110002:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"), null);
				break;
			case 220110003:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStamina"), null);
				break;
			case 220110004:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"), null);
				break;
			case 220110005:
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.PreMissionNotCleared"), null);
				break;
			default:
				yield return RootScript.HandleLogicErrorWebService<o_game_round_start_v19>(output);
				break;
			}
			yield break;
		}
		Player_Info.instance.RefreshInGameBuffInfo(output.o_active_buffs, output.o_active_events, output.o_clan_buffs);
		this.Read_BuffInfo();
		// Four party entries: indexes 0 to 2 come from party slot keys below 3, and index 3 is the
		// helper. Only these three slots get the team-deck effect list; deck heroes and the helper
		// are built without it.
		Play_Hero_Info[] partyList = new Play_Hero_Info[4];
		List<Play_Hero_Info> deckHeroList = new List<Play_Hero_Info>();
		SortedDictionary<int, Play_Hero_Info> sortedDeckHeroList = new SortedDictionary<int, Play_Hero_Info>();
		List<GameKernel.SecureInt> teamDeckBuffList = Player_Info.instance.CurrentTeamDeckEffectList_SkillIndex;
		using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator2 = Player_Info.instance.CurrentPartyList.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				KeyValuePair<Player_Info.ePartySlot, HeroInfo> item = enumerator2.Current;
				int eventHeroBuffSKill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
				Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), (GameKernel.SecureInt)eventHeroBuffSKill, teamDeckBuffList, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList);
				playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
				// Slot keys 0 to 2 fill the party directly.
				if ((int)item.Key < 3)
				{
					partyList[(int)item.Key] = playHeroInfo;
				}
			}
		}
		using (Dictionary<Player_Info.ePartySlot, HeroInfo>.Enumerator enumerator3 = Player_Info.instance.CurrentPartyList.GetEnumerator())
		{
			while (enumerator3.MoveNext())
			{
				KeyValuePair<Player_Info.ePartySlot, HeroInfo> item = enumerator3.Current;
				if ((int)item.Key > 2)
				{
					// Entries with keys above 2 become deck heroes, at most 5. The
					// SortedDictionary then yields them in ascending key order.
					if (sortedDeckHeroList.Count < 5)
					{
						int eventHeroBuffSKill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)item.Value.index);
						Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)item.Value.index, item.Value.lv, item.Value.enchant_lv, item.Value.transcend_Step, (int)item.Value.exp, item.Value.char_no, item.Value.Runes(), (GameKernel.SecureInt)eventHeroBuffSKill, null, Player_Info.instance.UserLvExtensionInfo.CurrentStatus, item.Value.EssenceStempList);
						playHeroInfo.recordHeroInfo = item.Value.recordHeroInfo;
						sortedDeckHeroList.Add((int)item.Key, playHeroInfo);
					}
				}
			}
		}
		// With no deck heroes, deckHeroList stays empty and StartLevel_Info gets an empty array.
		if (0 < sortedDeckHeroList.Count)
		{
			deckHeroList = new List<Play_Hero_Info>(sortedDeckHeroList.Values);
		}
		if (Player_Info.instance.PartyFriend != null)
		{
			int eventHeroBuffSKill = Player_Info.instance.Buff_InGame_Mgr.GetEventHeroBuffSKill((int)Player_Info.instance.PartyFriend.index);
			// The helper is built without team-deck effects and without the player's
			// level-extension status.
			Play_Hero_Info playHeroInfo = Builder_Play_Hero_Info.Build((int)Player_Info.instance.PartyFriend.index, Player_Info.instance.PartyFriend.lv, Player_Info.instance.PartyFriend.enchant_lv, Player_Info.instance.PartyFriend.transcend_Step, (int)Player_Info.instance.PartyFriend.exp, Player_Info.instance.PartyFriend.char_no, Player_Info.instance.PartyFriend.Runes(), (GameKernel.SecureInt)eventHeroBuffSKill, null, null, Player_Info.instance.PartyFriend.EssenceStempList);
			playHeroInfo.recordHeroInfo = Player_Info.instance.PartyFriend.recordHeroInfo;
			partyList[3] = playHeroInfo;
		}
		StartLevel_Info.partyList = partyList;
		StartLevel_Info.deckHeroList = deckHeroList.ToArray();
		StartLevel_Info.gameNo = output.o_game_no;
		StartLevel_Info.game_start_time = output.o_game_start_time;
		// Stamina, gold and gems are overwritten with the server's values from the reply.
		Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SetServerSyncInfo(output.o_remain_play_coin, output.o_passed_sec);
		Player_Info.instance.Gold = (uint)output.o_cur_money;
		Player_Info.instance.Gem = (uint)output.o_cur_gemstone;
		if (CommunityManager.instance.JoinFriend != null)
		{
			// The join tag for the chosen helper is written and awaited before the quest updates.
			yield return base.StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_TAG_CU(CommunityManager.instance.JoinFriend.ID, CommunityManager.E_TagType.join_friend, true));
		}
		// ID 0 is the example hero row from AddFriendsList, so only real friends advance the
		// friend_join quests.
		if (CommunityManager.instance.JoinFriend != null && CommunityManager.instance.JoinFriend.ID != 0L)
		{
			int[] progressArgs = new int[]
			{
				1,
				0
			};
			// The same arguments advance both the normal and the daily friend_join quest.
			yield return base.StartCoroutine(QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.friend_join, progressArgs));
			yield return base.StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.friend_join, progressArgs));
		}
		// Set just before the fade-out load of the "Level" scene.
		StartLevel_Info.worldmapOpenMode = true;
		SceneState_SelectChar.instance.FadeOutLoadLevel("Level");
		yield break;
	}

	/// <summary>
	/// reward takes the implicit value 2.
	/// </summary>
	private enum SlotType
	{
		monster = 1,
		reward
	}
}
