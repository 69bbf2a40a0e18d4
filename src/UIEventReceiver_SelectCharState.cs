/*
 * Runs the lobby (character-select) scene's UI. It records which lobby screen is in front. It
 * swaps panels through PanelRoot when the player opens or closes team setting, hero upgrades, game
 * modes, friend visits and the world map. After a sub-screen closes, it reopens the mode the
 * player came from. On start it registers itself with RootScript and hooks the exit command, waits
 * for SceneState_SelectChar to finish starting, then opens whichever mode the StartLevel_Info
 * flags name. Update polls the managers every 1.5 seconds to refresh notification badges. Long
 * transitions run as coroutines that fade a black sprite under a forced touch lock, counted in
 * thisTouchLock so leftover locks can be released.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using GameKernel;
using Classes;

/// <summary>
/// Awake registers this component with RootScript, so the static showGameExitPanel and other
/// callers reach it through RootScript.Get rather than through a direct reference.
/// </summary>
class UIEventReceiver_SelectCharState : MonoBehaviour
{
    /// <summary>
    /// The lobby screen currently in front. currentState holds one value at a time, and the back
    /// and close handlers switch on it to choose which panels to hide. Values start at 1, so a
    /// default(eState) of 0 matches no member.
    /// </summary>
    public enum eState
    {
        eState_ShowWindow = 1,			// 메뉴버튼
        eState_TeamSetting,				// 팀세팅
        eState_Strengthen,				// 강화
        eState_Evolution,				// 진화
        eState_RuneConvert,				// 연금술
        eState_Visit,					// 비짓
        eState_Transcend,				// 파워업
        eState_EssenceStemp,            // 에센스 스탬프
        eState_OpenItemInventory,
    }

    /// <summary>
    /// Where a friend or guild visit was started from. Coroutine_CloseVisit switches on this value
    /// to reopen that screen, then resets it to eState_None, so each return happens only once per
    /// visit.
    /// </summary>
    public enum eBackState
    {
        eState_None = 0,
        eState_Arena,
        eState_Arena_Firends,
        eState_Arena_Revenge,
        eState_Wave,
        eState_Wave_Firends,
        eState_CalsariaFriends,
        eState_Friends,
        eState_Friends_Request,
        eState_Friends_Sended_Request,
		eState_Guild_Join_Visit,
		eState_Guild_MyGulid,
		eState_Guild_Search_Visit,
        eState_Monster,
        eState_MonsterFriend,
        eState_Guild_GiantBoss,
        eState_ArenaNet,
        eState_ArenaNetFriend,
        eState_ArenaNetLeague,
        eState_ArenaNetLeagueFriend,
    }

    /// <summary>
    /// Scene references assigned in the inspector. The badge objects and labels below are each
    /// null-checked in Update, so any of them may be left unassigned.
    /// </summary>
    public GameObject panelShowWindowMain;

    /// <summary>
    /// Mail badge: shown with the mail count whenever MailManager reports at least one mail. The
    /// label is optional, and the icon is still toggled without it.
    /// </summary>
    public GameObject Mail_Icon;
    public UILabel label_Mail_Count;

    /// <summary>
    /// Quest badge: shown with the count of completed quests. Update also turns QuestManager's
    /// one-shot completion notice into a popup.
    /// </summary>
    public GameObject Quest_Icon;
    public UILabel label_Quest_Count;

    /// <summary>
    /// Shows the pending friend request count from CommunityManager.FriendRequestList. It is hidden
    /// once that list is empty.
    /// </summary>
    public GameObject Community_Icon;                   // friendRequest
    public UILabel label_Community_Count;

    /// <summary>
    /// "New" markers, each driven by a boolean query in Update. GuildNew_Icon is also forced off
    /// for players who are not guild master.
    /// </summary>
    public GameObject TeamNew_Icon;
    public GameObject RuneNew_Icon;
    public GameObject BookNew_Icon;
    public GameObject GuildNew_Icon;

    public Camera UIcamera;

    /// <summary>
    /// The three world map panels are toggled together by WorldMapActive. That method does not
    /// null-check them, so all three must be assigned before the world map opens or a visit closes
    /// while it is open.
    /// </summary>
    public GameObject panel_WorldMap2D;
    public GameObject panel_WorldMapTitle;
    public GameObject panel_WorldMapReward;

    public string popup_Open = string.Empty;
    public string popup_Close = string.Empty;

	/// <summary>
	/// Number of UITouchBlocker.ForcedtLock calls made by this component's coroutines that have not
	/// yet been matched by ForcedUnlock. Each coroutine increments it right after locking and
	/// decrements it right after unlocking. If the object is destroyed mid-transition, OnDestroy
	/// unlocks as many times as the counter says, so the global blocker is not left locked.
	/// </summary>
	private int thisTouchLock = 0;

	/// <summary>
	/// True only while Coroutine_OnCloseTeamSetting is running, across all of its yields. Other
	/// code can read IsTeamSettingPanelHiding to tell that a close is in progress.
	/// </summary>
	bool m_bTeamSettingPanelHiding = false;
	public bool IsTeamSettingPanelHiding {
		get {
			return m_bTeamSettingPanelHiding;
		}
	}

	/// <summary>
	/// Mode flags with public setters. When team setting closes, each flag that is true is cleared
	/// and its mode screen is reopened. All of them except the guild dungeon and giant boss flags
	/// also keep the top and bottom menus and LevelDifficulty hidden at that point.
	/// </summary>
	bool isArenaOpen = false;
	public bool IsArenaOpen {
		get {
			return isArenaOpen;
		}
        set {
            isArenaOpen = value;
        }
	}

    bool isArenaNetOpen = false;
    public bool IsArenaNetOpen {
        get {
            return isArenaNetOpen;
        }
        set {
            isArenaNetOpen = value;
        }
    }

	bool isWaveOpen = false;
	public bool IsWaveOpen {
		get {
			return isWaveOpen;
		}
        set {
            isWaveOpen = value;
        }
	}

	bool isTowerOpen = false;
	public bool IsTowerOpen {
		get {
			return isTowerOpen;
		}
        set {
            isTowerOpen = value;
        }
	}

    bool isPikunMountain = false;
    public bool IsPikunMountain
    {
        get
        {
            return isPikunMountain;
        }
        set
        {
            isPikunMountain = value;
        }
    }

    bool isGuildDungeonOpen = false;
    public bool IsGuildDungeonOpen
    {
        get
        {
            return isGuildDungeonOpen;
        }
        set
        {
            isGuildDungeonOpen = value;
        }
    }

    bool isEventDungeonOpen = false;
    public bool IsEventDungeonOpen
    {
        get
        {
            return isEventDungeonOpen;
        }
        set
        {
            isEventDungeonOpen = value;
        }
    }

    bool isAttributeDungeonOpen = false;
    public bool IsAttributeDungeonOpen
    {
        get
        {
            return isAttributeDungeonOpen;
        }
        set
        {
            isAttributeDungeonOpen = value;
        }
    }

    bool isShortcutPopupOpen = false;
    public bool IsShortcutPopupOpen
    {
        get
        {
            return isShortcutPopupOpen;
        }
        set
        {
            isShortcutPopupOpen = value;
        }
    }

    bool isMonsterOpen = false;

    public bool IsMonsterOpen {
        get {
            return isMonsterOpen;
        }

        set {
            isMonsterOpen = value;
        }
    }

    bool isGuildGiantBossOpen = false;
    public bool IsGuildGiantBossOpen {
        get {
            return isGuildGiantBossOpen;
        }

        set {
            isGuildGiantBossOpen = value;
        }
    }

    /// <summary>
    /// True while the 2D world map replaces the lobby. Set by Coroutine_OpenWorldMap and cleared by
    /// Coroutine_CloseWorldMap. Most transitions check it to decide whether to rebuild the lobby
    /// hero party and show LevelDifficulty, because on the map the party has already been
    /// destroyed.
    /// </summary>
    private bool isWorldMapOpen = false;
    public bool IsWorldMapOpen
    {
        get
        {
            return isWorldMapOpen;
        }
        set
        {
            isWorldMapOpen = value;
        }
    }

    /// <summary>
    /// Hero last shown in the hero book preview. ChangeRenderTargetModel sets it only while
    /// UIPanel_HeroBook_Preview exists, so it is not updated from the visit hero info screen.
    /// </summary>
    private HeroInfo lastSelectHeroFromBook = null;
    public HeroInfo LastSelectHeroFromBook
    {
        get
        {
            return lastSelectHeroFromBook;
        }
    }

	/// <summary>
	/// Starts at ShowWindow, the plain lobby. Start resets it to ShowWindow unless a visit was
	/// already entered.
	/// </summary>
	eState currentState = eState.eState_ShowWindow;
	public eState CurrentState {
		get {
			return currentState;
		}
	}

    eBackState currentBackState = eBackState.eState_None;
    public eBackState CurrentBackState
    {
        get
        {
            return currentBackState;
        }
        set
        {
            currentBackState = value;
        }
    }

	Player_Info.ePartySlot currentSelecedSlot;
	public Player_Info.ePartySlot CurrentSelecedSlot {
		get {
			return currentSelecedSlot;
		}
	}

    /// <summary>
    /// Update throttle: delaTime accumulates frame time, and the badge refresh runs once it reaches
    /// activeTime. delaTime is then set back to 0, not reduced by 1.5, so at 60 fps the refresh
    /// runs about every 90 frames and the leftover fraction of a frame is dropped.
    /// </summary>
    float activeTime = 1.5f;
    float delaTime = 0f;

	void Awake() {
		RootScript.Register<UIEventReceiver_SelectCharState> (this);
	}

    void OnDestroy()
    {
		// Releases every forced lock this component still holds, for example when the scene
		// unloads during a fade, then zeroes the counter.
		for (int i = 0 ; i < thisTouchLock ; ++i) {
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;
    }
    
    /// <summary>
    /// Exit command handler, registered in Start through UndoRoot.RegisterExitCommand. It closes
    /// exactly one layer per call, in this priority order: the event/notice panel, the system
    /// notice, the tutorial exit prompt, an open visit, the world map. Only when none of those
    /// applies does it show UIPanel_GameExit. Each branch returns, so one press never closes two
    /// layers.
    /// </summary>
    static void showGameExitPanel()
    {
        if (PanelRoot.Contains<UIPanel_EventAndNotice>())
        {
            PanelRoot.Get<UIPanel_EventAndNotice>().gameObject.SendMessage("OnClickClose", SendMessageOptions.DontRequireReceiver);
            return;
        }
        if (PanelRoot.Contains<UIPanel_SystemNotice>())
        {
            PanelRoot.Get<UIPanel_SystemNotice>().gameObject.SendMessage("OnClickClose", SendMessageOptions.DontRequireReceiver);
            return;
        }

        // Without an EventManager, or once the EndTutorial history exists, the tutorial check is
        // skipped and handling falls through to visit and world map.
        EventManager EM = GameKernel.Document.GetClass<EventManager>();
        if (EM != null
            && !EM.HasHistory("EndTutorial")
            )
        {
            // 1-4를 클리어 하지 않았다면 튜토리얼이 진행중이다(튜토리얼 스킵이 불가능 할 경우가 있기 때문에)
            StageManager.Stage Stage3Stage2 = WorldMapManager.instance.FindStageInfoClearInfo(1, 4);
            // The tutorial counts as in progress only when stage 1-4 is found and not yet cleared.
            // If that stage is missing, or already cleared, the exit goes on down the normal path
            // even without EndTutorial.
            if (Stage3Stage2 != null && !Stage3Stage2.isClear)
            {
                var confirm = PanelRoot.Get<UIPanel_Message_YesNo>();
                var show_hide = confirm.GetComponent<UIShowHidePanelAlphaScale>();
                if (null != show_hide)
                {
                    // Toggle behaviour: the first press shows the Yes/No prompt, and a second
                    // press while the prompt is showing hides it and resumes the tutorial dialog.
                    // Both cases return, so the game exit panel never appears during the tutorial.
                    if (show_hide.NowShowState != UIShowHidePanelAlphaScale.ShowState.Showing)
                    {
                        if (null != confirm)
                        {
                            string exitMessage = string.Empty;
                            // Players who already have the EndRuneSetting history get the
                            // "Message_End" text; everyone else gets the general tutorial exit
                            // message.
                            if (EM.HasHistory("EndRuneSetting"))
                                exitMessage = LocaleString.Find("Tutorial.Exit.Message_End");
                            else
                                exitMessage = LocaleString.Find("Tutorial.Exit.Message");

                            // Yes calls exitTutorial, which marks the tutorial as finished. No is
                            // passed as null, so declining only closes the prompt.
                            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
                                exitMessage
                                , exitTutorial
                                , null
                                , LocaleString.Find("Tutorial.Exit.Button.Yes")
                                , LocaleString.Find("Tutorial.Exit.Button.No")
                                );
                        }
                    }
                    else
                    {
                        PanelRoot.Hide<UIPanel_Message_YesNo>();
                        if (PanelRoot.Contains<UIPanel_TutorialDialog>())
                            PanelRoot.Get<UIPanel_TutorialDialog>().continueTutorial();
                    }
                }
                return;
            }
        }

        // Visit is checked before the world map because a visit can be opened from the world map.
        // Closing the visit first returns the player to the map, and a later press closes the map.
        if (RootScript.Get<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit)
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisit();
            return;
        }

        if (RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen)
        {
            RootScript.Get<UIEventReceiver_SelectCharState>().CloseWorldMap();
            return;
        }

        PanelRoot.Show<UIPanel_GameExit>();
    }

    /// <summary>
    /// Start runs as a coroutine, so Unity resumes it across frames. The mode restore below waits
    /// until the scene state has finished starting.
    /// </summary>
    IEnumerator Start()
    {
        UndoRoot.RegisterExitCommand(showGameExitPanel);
        
		// Releases any forced locks still counted on this component before the scene begins. This
		// matches the cleanup in OnDestroy.
		for (int i = 0 ; i < thisTouchLock ; ++i) {
			UITouchBlocker.ForcedUnlock();
		}
		thisTouchLock = 0;

        // Clears the mode flags. The arena, net arena, guild dungeon and world map flags are not
        // reset here.
        isWaveOpen = false;
        isTowerOpen = false;
        isPikunMountain = false;
        isEventDungeonOpen = false;
        isAttributeDungeonOpen = false;
        isMonsterOpen = false;
        isGuildGiantBossOpen = false;

		// Polls once per frame at end of frame until SceneState_SelectChar reports it has started,
		// so the panels and hero party it owns exist before any mode screen opens.
		while (!SceneState_SelectChar.instance.isStarted)
        {
            yield return new WaitForEndOfFrame();
        }

        // If a visit was entered before this point, the state stays eState_Visit and none of the
        // return-to-mode handling runs.
        if (currentState != eState.eState_Visit) {
            currentState = eState.eState_ShowWindow;

            // On a logged-in return to the lobby, the first StartLevel_Info flag that is true
            // picks the screen to reopen. The order matters: friend match is checked before arena,
            // and arena or revenge before wave, so only one mode opens even if several flags are
            // set.
            if (Player_Info.instance.LoginOK) {
                if (StartLevel_Info.friendMatchMode)
                {
                    PanelRoot.Show<UIPanel_Community>();
                }
                else if (StartLevel_Info.arenaMode || StartLevel_Info.revengeMode)
                {
                    OnOpenArena();
                }
                else if (StartLevel_Info.waveMode)
                { // 성소
                    OnOpenWave();
                }
                else if (StartLevel_Info.towerMode)
                { // 탑
                    // Tower mode turns the bottom menu's arena and start buttons back on before
                    // opening the tower panels, because the world map path hides those two
                    // buttons.
                    var panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
                    panelBottomMenu.arenaButton.SetActive(true);
                    panelBottomMenu.startButton.SetActive(true);

                    // 원시의 땅
                    OnOpenTower();
                }
                else if (StartLevel_Info.guildDungeonMode)
                { // 길드 던전
                    OnOpenGuildDungeon();

                    // Guild dungeon is the only mode flag in this chain that is cleared here, so
                    // it does not reopen on the next Start.
                    StartLevel_Info.guildDungeonMode = false;
                }
                else if (StartLevel_Info.pigMode)
                { //원숭이 사냥
                    // Pig mode opens Pikun Mountain only while the Pig play coin is not empty.
                    // Otherwise the competition-mode popup is shown instead.
                    if (!Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Pig).isEmpty)
                        OnOpenPikunMountain();
                    else
                        PanelRoot.Show<UIPanel_CompetitionMode_Popup>();
                }
                else if (StartLevel_Info.arenaRestart)
                { // 투기장
                    // Arena restart needs server calls before the ready panel can appear, so it
                    // runs as its own coroutine that holds a touch lock.
                    StartCoroutine(Coroutine_RestartBattleArenaReady());
                }
                else if(StartLevel_Info.attributeDungeonMode)
                { // 지하미궁
                    OnOpenAttributeDungeon();
                }
                else if (StartLevel_Info.eventDungeonMode)
                { // 시련의틈
                    OnOpenEventDungeon();
                }
                else if (StartLevel_Info.monsterArenaMode)
                { // 몬스터 대전
                    OnOpenMonsterBattle();
                }
                else if(StartLevel_Info.monsterArenaRestart)
                {
                    StartCoroutine(Coroutine_RestartMonsterBattleArenaReady());
                }
                else if (StartLevel_Info.guildGiantBossMode)
                { // 길드 레이드보스
                    OnOpenGuildGiantBoss();
                }
                else if (StartLevel_Info.arenaNetMode)
                { // 넷대전
                    OnOpenArenaNet();
                }

                // A pending stage jump is applied only while the world map is open. A
                // moveStageIndex of 0 means no jump, and the index is zeroed afterwards so the
                // stage info opens once.
                if(RootScript.Get<UIEventReceiver_SelectCharState>().IsWorldMapOpen
                    && StartLevel_Info.moveStageIndex != 0)
                {
                    OnSelectStage(StartLevel_Info.moveStageIndex);
                    StartLevel_Info.moveStageIndex = 0;
                }
            }
        }

        // Check Guild Action.(Clan Inforamation Synchronization Button Action.)
        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnLobbyClanReadRefresh))
        {
            RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_Clan_Read());
        }

        if (GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnLobbyClanBuffRRefresh))
        {
            RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_GuildBuff_Read());
        }
    }

    private void Update()
    {
        // Everything below runs at most once per activeTime. For example, with 0.5 s accumulated
        // the method returns at once.
        delaTime += Time.deltaTime;
        if (delaTime < activeTime) return;

        delaTime = 0f;

        // Mail Notify
        {
            if (null != Mail_Icon)
            {
                // Each badge follows the same pattern: show it and refresh its count while the
                // count is positive, hide it otherwise. SetActive is called only when the active
                // state actually changes.
                if (0 < MailManager.instance.MailCount)
                {
                    if (Mail_Icon.activeSelf == false)
                    {
                        Mail_Icon.SetActive(true);
                    }

                    if(null != label_Mail_Count)
                        label_Mail_Count.text = MailManager.instance.MailCount.ToString();
                }
                else
                {
                    if(Mail_Icon.activeSelf == true)
                    {
                        Mail_Icon.SetActive(false);
                    }
                }
            }
        }

        // Quest Notify
        {
            if (null != Quest_Icon)
            {
                int questCompleteCount = QuestManager.instance.QuestCompleteCount;

                // QuestCompleteNotice is a one-shot flag. The popup is shown and the flag is
                // cleared in the same tick, so the notice appears once per completion signal
                // rather than on every refresh.
                if( QuestManager.instance.QuestCompleteNotice )
                {
                    //noti 팝업
                    PanelRoot.Show<UIPanel_Message_QuestCompleteNotice>().ShowMessage(LocaleString.Find("Common.QuestCompleted"), null, true);
                    QuestManager.instance.QuestCompleteNotice = false;
                }

                if ( 0 < questCompleteCount )
                {
                    if (Quest_Icon.activeSelf == false)
                    {
                        Quest_Icon.SetActive(true);
                    }

                    if(null != label_Quest_Count)
                        label_Quest_Count.text = questCompleteCount.ToString();
                }
                else
                {
                    if(Quest_Icon.activeSelf == true)
                    {
                        Quest_Icon.SetActive(false);
                    }
                }
            }
        }
		
		// Community Notify
		{
            if (null != Community_Icon)
            {
                if (0 < CommunityManager.instance.FriendRequestList.Count)
                {
                    if (Community_Icon.activeSelf == false)
                    {
                        Community_Icon.SetActive(true);
                    }

                    if (null != label_Community_Count)
                        label_Community_Count.text = CommunityManager.instance.FriendRequestList.Count.ToString();
                }
                else
                {
                    if (Community_Icon.activeSelf == true)
                    {
                        Community_Icon.SetActive(false);
                    }
                }
            }
		}

		if (null != TeamNew_Icon) {
			if (Player_Info.instance.IsNewHero()) {
				if( false == TeamNew_Icon.activeSelf ) {
					TeamNew_Icon.SetActive( true );
				}
			} else {
				if( true == TeamNew_Icon.activeSelf ) {
					TeamNew_Icon.SetActive( false );
				}
			}
		}

		if (null != RuneNew_Icon) {
			if (Player_Info.instance.IsNewRune()) {
				if( false == RuneNew_Icon.activeSelf ) {
					RuneNew_Icon.SetActive( true );
				}
			} else {
				if( true == RuneNew_Icon.activeSelf ) {
					RuneNew_Icon.SetActive( false );
				}
			}
		}

		if (null != BookNew_Icon) {
			if (Player_Info.instance.IsNewHeroBook()) {
				if( false == BookNew_Icon.activeSelf ) {
					BookNew_Icon.SetActive( true );
				}
			} else {
				if( true == BookNew_Icon.activeSelf ) {
					BookNew_Icon.SetActive( false );
				}
			}
		}

		if (null != GuildNew_Icon) {
			// The guild badge can only be on for a guild master with new join applications. For
			// any other player it is switched off on every refresh.
			if( true == GuildManager.instance.IsGuildMaster()) {
				if (GuildManager.instance.IsExistNewApplicationUser()) {
					if( false == GuildNew_Icon.activeSelf ) {
						GuildNew_Icon.SetActive( true );
					}
				} else {
					if( true == GuildNew_Icon.activeSelf ) {
						GuildNew_Icon.SetActive( false );
					}
				}
			} else {
				GuildNew_Icon.SetActive(false);
			}
		}

		// Guild Action Proccess.
		GuildActionReceiver.instance.ProcessAction();
    }

    /// <summary>
    /// Shows or hides the world map, its title and its reward panel as one unit.
    /// </summary>
    private void WorldMapActive(bool i_Active)
    {
        panel_WorldMap2D.SetActive(i_Active);
        panel_WorldMapTitle.SetActive(i_Active);
        panel_WorldMapReward.SetActive(i_Active);
    }

    /// <summary>
    /// Lobby tap handler. It raycasts from the main camera at the current touch position and plays
    /// SpecialIdle on the Avatar that was hit. With no current touch, or no avatar under it,
    /// nothing happens.
    /// </summary>
    void OnClick_ShowWindowMain()
    {
        // Avatar Touch Action
        if (null == UICamera.currentTouch) {
            return;
        }
    	
        Avatar Character = FigureRaycastFacade.RaycastParent<Avatar>( UnityEngine.Camera.main, UICamera.currentTouch.pos );

        if (null != Character) {
            Character.SpecialIdle();
        }
    }

    /// <summary>
    /// UITouchBlocker.TryLock returning false means another action already holds the lock, so the
    /// click is ignored. Only team setting needs its inventory hidden. Every other state simply
    /// returns to ShowWindow with the bottom menu visible.
    /// </summary>
    void OnClick_Button_Back()
    {
        if (!UITouchBlocker.TryLock()) return;

		PanelRoot.Show<UIPanel_BottomMenu> ();

		switch (currentState) {
		case eState.eState_TeamSetting:
			PanelRoot.Hide<UIPanel_Inventory> ();
			break;
		}

		currentState = eState.eState_ShowWindow;
        PanelRoot.Get<UIPanel_ShowWindowMain>().UpdateHeroName();
    }

    /// <summary>
    /// Combines the scale of an avatar and its ancestors by multiplying each component. It stops at
    /// the root or before the first ancestor that has a LobbyBG component, whose own scale is left
    /// out. The avatar's own scale is always included because of the do-while. Example: avatar 2,
    /// parent 0.5, LobbyBG grandparent 10 gives 2 × 0.5 = 1 on each axis.
    /// </summary>
    Vector3 getAvatarScale(Avatar i_avatar)
    {
        Vector3 resultScale = Vector3.one;

        Transform tr = i_avatar.transform;
        
        do
        {
            Vector3 scale = tr.localScale;

            resultScale.x *= scale.x;
            resultScale.y *= scale.y;
            resultScale.z *= scale.z;

            tr = tr.parent;

        } while (null != tr && null == tr.GetComponent<LobbyBG>());

        return resultScale;
    }

    #region Hero Book
    /// <summary>
    /// Swaps the render-target avatar on SceneState_SelectChar to the given hero, then points
    /// whichever hero info panel is open (the book preview or the visit hero info) at the same
    /// hero, so the model and the text stay in step.
    /// </summary>
    public void ChangeRenderTargetModel(HeroInfo i_heroInfo)
    {
        (gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).ChangeRenderTargetAvatar(i_heroInfo);

        //UIPanel_HeroBook
        if (PanelRoot.Contains<UIPanel_HeroBook_Preview>()) {
            PanelRoot.Get<UIPanel_HeroBook_Preview>().heroInfo = i_heroInfo;
            lastSelectHeroFromBook = i_heroInfo;
        }

        if (PanelRoot.Contains<UIPanel_VisitHeroInfo>()) {
            PanelRoot.Get<UIPanel_VisitHeroInfo>().heroInfo = i_heroInfo;
        } 
    }
    #endregion

    #region button close
    /// <summary>
    /// Closes whichever material-inventory screen is current: strengthen, evolution or transcend.
    /// In any other state the call does nothing.
    /// </summary>
    public void OnClick_Button_Close_MaterialInventory()
    {
        if (currentState == eState.eState_Strengthen) {
            OnCloseStrengthen();
        } else if (currentState == eState.eState_Evolution) {
            OnCloseEvolution();
        } else if (currentState == eState.eState_Transcend) {
            OnCloseTranscend();
        }
    }

    /// <summary>
    /// From team setting or the item inventory view, closing the item inventory leaves team setting
    /// entirely. From essence stamp it closes only the stamp screen and returns to team setting.
    /// </summary>
    public void OnClick_Button_Close_ItemInventory()
    {
		if (currentState == eState.eState_TeamSetting || currentState == eState.eState_OpenItemInventory) {
            OnCloseItemInventory();            
        } else if (currentState == eState.eState_EssenceStemp ) {
            OnCloseFinalityStrengthen();
        }
    }
    #endregion

    // evolution
    public void OnOpenEvolution(HeroInfo i_TargetHeroInfo)
    {
        // Upgrade screens replace team setting: the state is set first, team setting and the hero
        // inventory are hidden, and the upgrade panel receives the target hero before the material
        // inventory opens. Closing goes back through OnOpenTeamSetting.
        currentState = eState.eState_Evolution;
        PanelRoot.Hide<UIPanel_TeamSetting>();
        PanelRoot.Hide<UIPanel_Inventory>();
        PanelRoot.Show<UIPanel_Evolution>().TargetHeroInfo = i_TargetHeroInfo;
        PanelRoot.Show<UIPanel_MaterialInventory>();
    }

    public void OnCloseEvolution() {
        
        // OnOpenTeamSetting is a coroutine, so currentState stays eState_Evolution until the party
        // teardown finishes and the coroutine sets eState_TeamSetting.
        PanelRoot.Hide<UIPanel_MaterialInventory>();
        PanelRoot.Hide<UIPanel_Evolution>();

        OnOpenTeamSetting();
    }

    // strengthen
    public void OnOpenStrengthen(HeroInfo i_TargetHeroInfo)
    {
        currentState = eState.eState_Strengthen;
        PanelRoot.Hide<UIPanel_TeamSetting>();
        PanelRoot.Hide<UIPanel_Inventory>();
        PanelRoot.Show<UIPanel_Strengthen>().TargetHeroInfo = i_TargetHeroInfo;
        PanelRoot.Show<UIPanel_MaterialInventory>();
    }

    public void OnCloseStrengthen() {
        // Fires the CloseStrengthen event through EventManager before the panels are hidden.
        GameKernel.Document.GetClass<EventManager>().TryExecute("CloseStrengthen", false);
        PanelRoot.Hide<UIPanel_Strengthen>();
        PanelRoot.Hide<UIPanel_MaterialInventory>();
        OnOpenTeamSetting();
    }

	// transcend
	public void OnOpenTranscend(HeroInfo i_TargetHeroInfo)
	{
		currentState = eState.eState_Transcend;
		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();
		PanelRoot.Show<UIPanel_Transcend>().TargetHeroInfo = i_TargetHeroInfo;
		PanelRoot.Show<UIPanel_MaterialInventory>();
	}
	
	public void OnCloseTranscend() {			
		PanelRoot.Hide<UIPanel_MaterialInventory>();
		PanelRoot.Hide<UIPanel_Transcend>();
		OnOpenTeamSetting();
	}

	// ItemInventory
	public void OnOpenItemInventory()
	{
        // Swaps the hero inventory for the item inventory inside team setting. The
        // eState_OpenItemInventory state makes OnClick_Button_Close_ItemInventory close team
        // setting as a whole.
        PanelRoot.Hide<UIPanel_Inventory>();

		currentState = eState.eState_OpenItemInventory;
		PanelRoot.Show<UIPanel_ItemInventory>();
	}

	/// <summary>
	/// Goes back from the item inventory to the hero inventory without leaving team setting.
	/// </summary>
	public void OnMoveInventory()
	{
		PanelRoot.Hide<UIPanel_ItemInventory> ();
		currentState = eState.eState_TeamSetting;
		PanelRoot.Show<UIPanel_Inventory> ();
	}

	public void OnCloseItemInventory() {
		PanelRoot.Hide<UIPanel_ItemInventory>();
        OnCloseTeamSetting();
    }

	// TeamSetting
    public void OnOpenTeamSetting()
    {
        // Starts asynchronously. Callers see the old currentState until
        // Coroutine_OnOpenTeamSetting has torn down the lobby party.
        StartCoroutine(Coroutine_OnOpenTeamSetting());
    }

    /// <summary>
    /// Essence stamp follows the same pattern as the other upgrade screens, but pairs its panel
    /// with the item inventory instead of the material inventory.
    /// </summary>
    public void OnOpenFinalityStrengthen(HeroInfo i_TargetHeroInfo)
    {
        currentState = eState.eState_EssenceStemp;
        PanelRoot.Hide<UIPanel_TeamSetting>();
        PanelRoot.Hide<UIPanel_Inventory>();
        PanelRoot.Show<UIPanel_FinalityStrengthen>().TargetHeroInfo = i_TargetHeroInfo;
        PanelRoot.Show<UIPanel_ItemInventory>();
    }

    public void OnCloseFinalityStrengthen()
    {
        PanelRoot.Hide<UIPanel_FinalityStrengthen>();
        PanelRoot.Hide<UIPanel_ItemInventory>();
        OnOpenTeamSetting();
    }

    IEnumerator Coroutine_OnOpenTeamSetting()
    {
        // The lobby hero party is destroyed only when the world map is closed; on the map,
        // Coroutine_OpenWorldMap has already destroyed it. The preview lights and team panels
        // appear only after this wait.
        if (false == IsWorldMapOpen)
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyHeroParty());
        }
        
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
        PanelRoot.Hide<UIPanel_TopMenu>();
        PanelRoot.Hide<UIPanel_LevelDifficulty>();
        PanelRoot.Hide<UIPanel_BottomMenu>();

        currentState = eState.eState_TeamSetting;
        PanelRoot.Show<UIPanel_TeamSetting>();
        PanelRoot.Show<UIPanel_Inventory>();

        yield break;
    }

    public void OnCloseTeamSetting()
    {
        StartCoroutine(Coroutine_OnCloseTeamSetting());
    }

    IEnumerator Coroutine_OnCloseTeamSetting()
    {
		// The order is: mark the close as in progress, wait for the current party group to be
		// saved, then restore the previous party group, so leaving without saving drops unsaved
		// formation changes.
		m_bTeamSettingPanelHiding = true;
        
        // save party
		yield return StartCoroutine( Player_Info.instance.Coroutine_SaveCurrentPartyGroup() );

        //player가 포맨 정보를 저장하지 않고 팀셋팅페이지를 벗어나는 경우
        Player_Info.instance.RestorePrevPartyGroup();	
        
        // The lobby party is rebuilt only off the world map. LevelDifficulty is shown only when no
        // mode screen is about to be reopened below; guild dungeon and giant boss are not part of
        // that check.
        if (false == IsWorldMapOpen)
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateHeroParty());

            if (!IsTowerOpen && !isWaveOpen && !isPikunMountain && !isArenaOpen && !isEventDungeonOpen && !isAttributeDungeonOpen && !isMonsterOpen && !isArenaNetOpen)
                PanelRoot.Show<UIPanel_LevelDifficulty>();
        }

		// The state returns to ShowWindow only after the party rebuild, so currentState reads
		// TeamSetting during the rebuild.
		currentState = eState.eState_ShowWindow;			
		RootScript.Get<LobbyBGRoot>() .ShowPreviewLights( false );
		PanelRoot.Get<UIPanel_TeamSetting> ().ClearSelectedHero ();
		PanelRoot.Hide<UIPanel_TeamSetting> ();
		// Either inventory may already be closed, depending on whether team setting was left from
		// the hero inventory or from the item inventory, so both are hidden only if they exist.
		if( PanelRoot.Contains< UIPanel_Inventory >() ) {
			PanelRoot.Hide< UIPanel_Inventory >();
		}
		if( PanelRoot.Contains< UIPanel_ItemInventory >() ) {
			PanelRoot.Hide< UIPanel_ItemInventory >();
		}
		
		// The top and bottom menus come back only for the plain lobby. A reopened mode screen
		// keeps them hidden.
		if( !IsTowerOpen && !isWaveOpen && !isPikunMountain && !isArenaOpen && !isEventDungeonOpen && !isAttributeDungeonOpen && !isMonsterOpen && !isArenaNetOpen ) {
		    PanelRoot.Show<UIPanel_TopMenu> ();
		    PanelRoot.Show<UIPanel_BottomMenu> ();
        }

		// arena
		if (isArenaOpen) {
            isArenaOpen = false;
			OnOpenArena ();	
        }
        if (IsArenaNetOpen) {
            isArenaNetOpen = false;
            OnOpenArenaNet();
        }
        if (isWaveOpen) {			// wave
            isWaveOpen = false;
			OnOpenWave ();			
        }
        if (isTowerOpen) {			// tower
            isTowerOpen = false;
			OnOpenTower ();
        }
        if (isPikunMountain)
        { // pikun mountain
            isPikunMountain = false;
            OnOpenPikunMountain();
        }
        if (isGuildDungeonOpen)
        {
            isGuildDungeonOpen = false;
            OnOpenGuildDungeon();
        }
        if (isEventDungeonOpen)
        {
            isEventDungeonOpen = false;
            OnOpenEventDungeon();
        }
        if (isAttributeDungeonOpen)
        {
            isAttributeDungeonOpen = false;
            OnOpenAttributeDungeon();
        }
        if (isMonsterOpen)
        {
            isMonsterOpen = false;
            OnOpenMonsterBattle();
        }
        if (isGuildGiantBossOpen)
        {
            isGuildGiantBossOpen = false;
            OnOpenGuildGiantBoss();
        }

		// Cleared last, after all mode screens have been requested, even though the
		// coroutine-based opens are still running.
		m_bTeamSettingPanelHiding = false;
    }

    // Rune Convert
    public void OnOpenRuneConvert()
    {
        // Rune conversion hides the menus and LevelDifficulty but leaves the hero party in place,
        // unlike team setting.
        PanelRoot.Hide<UIPanel_TopMenu>();
        PanelRoot.Hide<UIPanel_LevelDifficulty>();
        PanelRoot.Hide<UIPanel_BottomMenu>();

        currentState = eState.eState_RuneConvert;

        PanelRoot.Show<UIPanel_RuneConvert>();
        PanelRoot.Show<UIPanel_RuneConvertInventory>();
    }

    /// <summary>
    /// Restores both menus. LevelDifficulty is shown only off the world map, where it was visible
    /// before.
    /// </summary>
    public void OnCloseRuneConvert() {
        currentState = eState.eState_ShowWindow;

        PanelRoot.Hide<UIPanel_RuneConvert>();
        PanelRoot.Hide<UIPanel_RuneConvertInventory>();
        PanelRoot.Show<UIPanel_TopMenu>();
        PanelRoot.Show<UIPanel_BottomMenu>();
        if (false == IsWorldMapOpen)
        {
            PanelRoot.Show<UIPanel_LevelDifficulty>();
        }
    }

	public void OnOpenHeroBook()
	{
        StartCoroutine(Coroutine_OnOpenHeroBook());
    }

    /// <summary>
    /// Unlike team setting, the hero book always destroys the hero party, without checking the
    /// world map flag, before turning on the preview lights and showing the book panels.
    /// </summary>
    IEnumerator Coroutine_OnOpenHeroBook()
    {
        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyHeroParty());

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
        PanelRoot.Hide<UIPanel_TopMenu>();
        PanelRoot.Hide<UIPanel_LevelDifficulty>();
        PanelRoot.Hide<UIPanel_BottomMenu>();
        PanelRoot.Show<UIPanel_HeroBook>();
        PanelRoot.Show<UIPanel_HeroBook_Preview>(); 

        yield break;
    }

	public void OnCloseHeroBook()
	{
        StartCoroutine(Coroutine_OnCloseHeroBook());
    }

    /// <summary>
    /// The lobby party is rebuilt only off the world map. The preview avatar is then destroyed and
    /// the lights turned off, because the book's model no longer has a panel to show it.
    /// </summary>
    IEnumerator Coroutine_OnCloseHeroBook()
    {
        if (false == IsWorldMapOpen)
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateHeroParty());
        }
		
		//discard the render tartet
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);		
		(gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).DestroyRenderTargetAvatar();
		
        PanelRoot.Hide<UIPanel_HeroBook>();
        PanelRoot.Hide<UIPanel_HeroBook_Preview>();
        PanelRoot.Show<UIPanel_TopMenu>();
        PanelRoot.Show<UIPanel_BottomMenu>();
        if (false == IsWorldMapOpen)
        {
            PanelRoot.Show<UIPanel_LevelDifficulty>();
        }
    }

	public void OnCloseBook_Synopsis()
	{
        StartCoroutine(Coroutine_OnCloseBook_Synopsis());
    }

    /// <summary>
    /// Same teardown as closing the hero book, but it hides the synopsis panel instead of the book
    /// list.
    /// </summary>
    IEnumerator Coroutine_OnCloseBook_Synopsis()
    {
        if (false == IsWorldMapOpen)
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateHeroParty());
        }

        //discard the render tartet
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        (gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).DestroyRenderTargetAvatar();

        PanelRoot.Hide<UIPanel_HeroBook_Preview>();
        PanelRoot.Hide<UIPanel_HeroSynopsis>();
        PanelRoot.Show<UIPanel_TopMenu>();
        PanelRoot.Show<UIPanel_BottomMenu>();
        if (false == IsWorldMapOpen)
        {
            PanelRoot.Show<UIPanel_LevelDifficulty>();
        }
    }

	// arena
	public void OnOpenArena() {
		StartCoroutine( Coroutine_OnOpenArena() );
	}
	
	/// <summary>
	/// Waits for the player's weekly arena rank to load before showing the arena panels, so they
	/// open with ranking data. revengeMode is consumed here, and the revenge tab opens only when
	/// there is at least one revenge entry.
	/// </summary>
	public IEnumerator Coroutine_OnOpenArena() {
         yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Arena, RankPeriod.WEEK));

        PanelRoot.Show<UIPanel_BattleArena> ();
        PanelRoot.Show<UIPanel_BattleRanking>();
        if (StartLevel_Info.revengeMode) {
            StartLevel_Info.revengeMode = false;
            if (ArenaManager.instance.RevengeList.Count > 0)
            {
                PanelRoot.Get<UIPanel_BattleRanking>().OnClick_Revenge();
            }
        }
        yield break;
	}
		
	public void OnCloseArena() {
		PanelRoot.Hide<UIPanel_BattleArena>();
        PanelRoot.Hide<UIPanel_BattleRanking>();
	}

    public void OnOpenArenaNet() {
        StartCoroutine(Coroutine_OnOpenArenaNet());
    }

    /// <summary>
    /// Loads the monthly PvpLeague rank first. Any net-arena ready panel still open is hidden, so
    /// returning from a ready screen shows the main net arena view.
    /// </summary>
    public IEnumerator Coroutine_OnOpenArenaNet() {
        yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.PvpLeague, RankPeriod.MONTH));

        if(PanelRoot.Contains<UIPanel_BattleArenaNetReady>())
        {
            PanelRoot.Hide<UIPanel_BattleArenaNetReady>();
        }
        if(PanelRoot.Contains<UIPanel_BattleArenaNetLeagueReady>())
        {
            PanelRoot.Hide<UIPanel_BattleArenaNetLeagueReady>();
        }
        PanelRoot.Show<UIPanel_BattleArenaNet>();
        PanelRoot.Show<UIPanel_BattleArenaNetReward>();
    }

    /// <summary>
    /// Hides every popup that the net arena screens may have opened, each only if present, before
    /// hiding the two main panels.
    /// </summary>
    public void OnCloseArenaNet() {
        if(PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
        }
        if (PanelRoot.Contains<UIPanel_Message_Confirm>())
        {
            PanelRoot.Hide<UIPanel_Message_Confirm>();
        }
        if (PanelRoot.Contains<UIPanel_Detail>())
        {
            PanelRoot.Hide<UIPanel_Detail>();
        }
        if (PanelRoot.Contains<UIPanel_About>())
        {
            PanelRoot.Hide<UIPanel_About>();
        }
        if (PanelRoot.Contains<UIPanel_HeroInfo_Simple_Popup>())
        {
            PanelRoot.Hide<UIPanel_HeroInfo_Simple_Popup>();
        }
        if (PanelRoot.Contains<UIPanel_Message_Wating>())
        {
            PanelRoot.Hide<UIPanel_Message_Wating>();
        }
        PanelRoot.Hide<UIPanel_BattleArenaNet>();
        PanelRoot.Hide<UIPanel_BattleArenaNetReward>();
    }

	public void OnOpenWave() {
		StartCoroutine( Coroutine_OnOpenWave() );
	}
	
	/// <summary>
	/// Wave opens like the arena, after the player's weekly Wave rank has loaded.
	/// </summary>
	public IEnumerator Coroutine_OnOpenWave() {
         yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Wave, RankPeriod.WEEK));

        PanelRoot.Show<UIPanel_Wave>();
        PanelRoot.Show<UIPanel_WaveRanking>();
        yield break;
	}

	public void OnCloseWave() {
        PanelRoot.Hide<UIPanel_WaveRanking>();
		PanelRoot.Hide< UIPanel_Wave >();
	}
	
	/// <summary>
	/// The tower is built from five panels that are always shown and hidden together. OnCloseTower
	/// hides the same set.
	/// </summary>
	public void OnOpenTower() {
        PanelRoot.Show<UIPanel_TowerBack>();
		PanelRoot.Show< UIPanel_TowerFloors >();
		PanelRoot.Show< UIPanel_TowerBackChains >();
        PanelRoot.Show<UIPanel_TowerInfo>();
        PanelRoot.Show<UIPanel_TowerMenu>();
	}
	
	public void OnCloseTower() {
        PanelRoot.Hide<UIPanel_TowerBack>();
		PanelRoot.Hide< UIPanel_TowerFloors >();
		PanelRoot.Hide< UIPanel_TowerBackChains >();
        PanelRoot.Hide<UIPanel_TowerInfo>();
        PanelRoot.Hide<UIPanel_TowerMenu>();
	}

    public void OnOpenEventDungeon()
    {
        PanelRoot.Show<UIPanel_EventDungeon>();
        PanelRoot.Show<UIPanel_EventDungeonList>();
    }

    public void OnCloseEventDungeon()
    {
        PanelRoot.Hide<UIPanel_EventDungeon>();
        PanelRoot.Hide<UIPanel_EventDungeonList>();
    }

    public void OnOpenAttributeDungeon()
    {
        PanelRoot.Show<UIPanel_AttributeDungeon>();
        PanelRoot.Show<UIPanel_AttributeDungeonList>();
    }

    public void OnCloseAttributeDungeon()
    {
        PanelRoot.Hide<UIPanel_AttributeDungeon>();
        PanelRoot.Hide<UIPanel_AttributeDungeonList>();
    }

    public void OnOpenPikunMountain()
    {
        PanelRoot.Show<UIPanel_PikunMountain>();
        PanelRoot.Show<UIPanel_PikunMountainList>();
    }

    public void OnClosePikunMountain()
    {
        PanelRoot.Hide<UIPanel_PikunMountain>();
        PanelRoot.Hide<UIPanel_PikunMountainList>();
    }

    #region Rune Setting
    /// <summary>
    /// The rune setting panel receives its target hero before the rune inventory opens.
    /// </summary>
    public void OnOpenRuneSetting(HeroInfo i_TargetHeroInfo)
    {
        PanelRoot.Show<UIPanel_RuneSetting>().targetHeroInfo = i_TargetHeroInfo;
        PanelRoot.Show<UIPanel_RuneInventory>();
    }
	
	public void OnCloseRuneSetting() {
	}
    #endregion

    #region Guild Dungeon
    /// <summary>
    /// The guild dungeon uses the same five-panel structure as the tower, with guild-specific
    /// panels.
    /// </summary>
    public void OnOpenGuildDungeon()
    {
        PanelRoot.Show<UIPanel_GuildDungeonBack>();
        PanelRoot.Show<UIPanel_GuildDungeonFloors>();
        PanelRoot.Show<UIPanel_GuildDungeonBackChains>();
        PanelRoot.Show<UIPanel_GuildDungeonInfo>();
        PanelRoot.Show<UIPanel_GuildDungeonMenu>();
    }

    public void OnCloseGuildDungeon()
    {
        PanelRoot.Hide<UIPanel_GuildDungeonBack>();
        PanelRoot.Hide<UIPanel_GuildDungeonFloors>();
        PanelRoot.Hide<UIPanel_GuildDungeonBackChains>();
        PanelRoot.Hide<UIPanel_GuildDungeonInfo>();
        PanelRoot.Hide<UIPanel_GuildDungeonMenu>();
    }
    #endregion

    #region MonsterBattle

    public void OnOpenMonsterBattle()
    {
        StartCoroutine(Coroutine_OnOpenMonsterBattle());
    }

    public void OnCloseMonsterBattle()
    {
        PanelRoot.Hide<UIPanel_MonsterBattle>();
        PanelRoot.Hide<UIPanel_MonsterRanking>();
    }

    /// <summary>
    /// The monster battle screen opens after the player's weekly Monster rank has loaded.
    /// </summary>
    public IEnumerator Coroutine_OnOpenMonsterBattle()
    {
        yield return StartCoroutine(RankingManager.instance.Coroutine_GetMyRank(RankingManager.eRankingType.Monster, RankPeriod.WEEK));

        PanelRoot.Show<UIPanel_MonsterBattle>();
        PanelRoot.Show<UIPanel_MonsterRanking>();

        yield break;
    }
    #endregion

    #region Guild GiantBoss

    /// <summary>
    /// The giant boss screen opens directly, with no rank request beforehand.
    /// </summary>
    public void OnOpenGuildGiantBoss()
    {
        PanelRoot.Show<UIPanel_GuildGiantBoss>();
    }

    public void OnCloseGuildGiantBoss()
    {
        PanelRoot.Hide<UIPanel_GuildGiantBoss>();
    }
    #endregion


    #region Visit
    public void OnOpenVisit()
    {
        StartCoroutine(Coroutine_OpenVisit());
    }

    public void OnCloseVisit()
    {
        StartCoroutine(Coroutine_CloseVisit());
    }

    /// <summary>
    /// Takes a forced touch lock for the whole transition. i_noFadeOut skips the fade to black.
    /// i_noFadeIn skips both showing the visit menus and the fade back, leaving the black sprite at
    /// its last alpha.
    /// </summary>
    public IEnumerator Coroutine_OpenVisit(bool i_noFadeOut = false, bool i_noFadeIn = false) {
		UITouchBlocker.ForcedtLock ();
		++thisTouchLock;

        if (false == i_noFadeOut)
        {
            // The alpha first jumps to 0.6, then steps through the factors that Loops.LinearFactor
            // yields, one per frame, so the screen darkens before the party swap is visible.
            SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
            foreach (float factor in Loops.LinearFactor(0.2f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = factor;
                yield return new WaitForEndOfFrame();
            }
        }
        
        // From the world map there is no lobby party to destroy, so the map is hidden and the
        // lobby background and main window are shown instead. In both cases the visited player's
        // party is created afterwards.
        if (IsWorldMapOpen)
        {
            WorldMapActive(false);
            
            RootScript.Get<LobbyBGRoot>().Show();
            
            PanelRoot.Show<UIPanel_ShowWindowMain>();
        }
        else
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyHeroParty());
        }
        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateVisitHeroParty());

        PanelRoot.Hide<UIPanel_TopMenu>();
        PanelRoot.Hide<UIPanel_BottomMenu>();
        if (false == IsWorldMapOpen)
        {
            PanelRoot.Hide<UIPanel_LevelDifficulty>();
        }

        // The state becomes eState_Visit only after the visit party exists, so the exit handler's
        // visit branch cannot fire while the party is still being created.
        currentState = eState.eState_Visit;

        if (false == i_noFadeIn)
        {
            PanelRoot.Show<UIPanel_TopMenu_Visit>().Refresh();
            PanelRoot.Show<UIPanel_BottomMenu_Visit>().begineVisit();

            yield return new WaitForSeconds(0.3f);

            foreach (float factor in Loops.LinearFactor(0.3f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = (1f - factor);
                yield return new WaitForEndOfFrame();
            }
        }

		UITouchBlocker.ForcedUnlock ();
		--thisTouchLock;
    }

    /// <summary>
    /// Mirrors Coroutine_OpenVisit: fade to black, destroy the visit party, then rebuild whichever
    /// view the visit was opened from.
    /// </summary>
    public IEnumerator Coroutine_CloseVisit()
    {
		UITouchBlocker.ForcedtLock ();
		++thisTouchLock;

        SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
        foreach (float factor in Loops.LinearFactor(0.2f, 1f))
        {
            SceneState_SelectChar.instance.blackSprite.alpha = factor;
            yield return new WaitForEndOfFrame();
        }

        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyVisitParty());

        PanelRoot.Hide<UIPanel_TopMenu_Visit>();
        PanelRoot.Hide<UIPanel_BottomMenu_Visit>();

        // Returning to the world map hides the lobby background and panels, destroys the hero
        // party, sets up the bottom menu for the map (start and arena off, moveLobby on) and
        // reloads the map before fading in.
        if (IsWorldMapOpen)
        {
            RootScript.Get<LobbyBGRoot>().Hide();
            if (PanelRoot.Contains<UIPanel_LevelDifficulty>())
            {
                PanelRoot.Hide<UIPanel_LevelDifficulty>();
            }
            PanelRoot.Hide<UIPanel_ShowWindowMain>();

            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyHeroParty());

            UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
            panelBottomMenu.startButton.SetActive(false);
            panelBottomMenu.arenaButton.SetActive(false);
            panelBottomMenu.moveLobby.SetActive(true);

            WorldMapActive(true);
            panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().CalClearBossNextMap();
            yield return StartCoroutine(panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().Coroutine_LoadWorldMap(false, true));
        }
        else
        {
            yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateHeroParty());
        }

        currentState = eState.eState_ShowWindow;

        foreach (float factor in Loops.LinearFactor(0.3f, 1f))
        {
            SceneState_SelectChar.instance.blackSprite.alpha = (1f - factor);
            yield return new WaitForEndOfFrame();
        }

        // Modes that reopen their own screen set showMenu to false, so the top and bottom menus
        // stay hidden behind them.
        bool showMenu = true;

        if (false == IsWorldMapOpen)
        {
            PanelRoot.Show<UIPanel_LevelDifficulty>();
        }

        // Reopens the screen the visit was started from and resets currentBackState in every case.
        // The community cases select a tab by checking its button. The net arena cases leave
        // showMenu true, so the menus are shown as well.
        switch (currentBackState)
        {
            case eBackState.eState_Arena:
                showMenu = false;
                OnOpenArena();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Arena_Firends:
                showMenu = false;
                OnOpenArena();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Arena_Revenge:
                showMenu = false;
                StartLevel_Info.revengeMode = true;
                OnOpenArena();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Wave:
                showMenu = false;
                OnOpenWave();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Wave_Firends:
                showMenu = false;
                OnOpenWave();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_CalsariaFriends:
                PanelRoot.Show<UIPanel_Community>().Button_kakaoFriends.isChecked = true;
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Friends:
                PanelRoot.Show<UIPanel_Community>().Button_GameFriends.isChecked = true;
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Friends_Sended_Request:
                PanelRoot.Show<UIPanel_Community>().Button_GameFriendsRequest.isChecked = true;
                PanelRoot.Show<UIPanel_FriendSendedRequestList>();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Friends_Request:
                PanelRoot.Show<UIPanel_Community>().Button_GameFriendsRequest.isChecked = true;
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Guild_Join_Visit:
                PanelRoot.Show<UIPanel_Guild>();
                // The guild visit info panel is shown only if GuildManager still holds a visited
                // guild; otherwise only the guild panel opens.
                if (null != GuildManager.instance.VisitGuildInfo) {
                    PanelRoot.Show<UIPanel_Guild_Visit_Info>();
                    PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;

                }
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Guild_MyGulid:
                // The player's own guild info opens only if they are still in a guild.
                if (GuildManager.instance.guildBaseInfo.joined_Guild) {
                    PanelRoot.Show<UIPanel_Guild_Info>();
                }
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Guild_Search_Visit:
                // Requires both guild membership and a stored visited guild; otherwise nothing is
                // reopened.
                if (GuildManager.instance.guildBaseInfo.joined_Guild && null != GuildManager.instance.VisitGuildInfo) {
                    PanelRoot.Show<UIPanel_Guild_Visit_Info>();
                    PanelRoot.Get<UIPanel_Guild_Visit_Info>().guildInfo = GuildManager.instance.VisitGuildInfo;
                }
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Monster:
                showMenu = false;
                OnOpenMonsterBattle();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_MonsterFriend:
                showMenu = false;
                OnOpenMonsterBattle();
                currentBackState = eBackState.eState_None;
                break;

            case eBackState.eState_Guild_GiantBoss:
                PanelRoot.Show<UIPanel_GuildGiantBoss>();
                currentBackState = eBackState.eState_None;
                break;
            case eBackState.eState_ArenaNet:
                RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
                currentBackState = eBackState.eState_None;
                break;
            case eBackState.eState_ArenaNetFriend:
                RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
                currentBackState = eBackState.eState_None;
                break;
            case eBackState.eState_ArenaNetLeague:
                RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
                currentBackState = eBackState.eState_None;
                break;
            case eBackState.eState_ArenaNetLeagueFriend:
                RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenArenaNet();
                currentBackState = eBackState.eState_None;
                break;
        }

        if (showMenu)
        {
            PanelRoot.Show<UIPanel_TopMenu>();
            PanelRoot.Show<UIPanel_BottomMenu>();
        }

		// Released only after every back-state screen has been requested, so taps cannot land in
		// the middle of the return.
		UITouchBlocker.ForcedUnlock ();
		--thisTouchLock;
    }

    public void OnOpenVisitHeroInfo()
    {
        // Swaps the visit party for a single-hero preview. The visit party is destroyed, the
        // preview lights turn on, and the visit menus give way to the hero info panels.
        StartCoroutine(Coroutine_OnOpenVisitHeroInfo());
    }

    public IEnumerator Coroutine_OnOpenVisitHeroInfo()
    {
        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyVisitParty());

        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);

        PanelRoot.Hide<UIPanel_TopMenu_Visit>();
        PanelRoot.Hide<UIPanel_BottomMenu_Visit>();
        PanelRoot.Show<UIPanel_VisitHeroInfo>();
        PanelRoot.Show<UIPanel_VisitHeroInventory>();
    }

    public void OnCloseVisitHeroInfo()
    {
        StartCoroutine(Coroutine_OnCloseVisitHeroInfo());
    }

    public IEnumerator Coroutine_OnCloseVisitHeroInfo()
    {
        // Reverse of Coroutine_OnOpenVisitHeroInfo: turn off the lights, destroy the preview
        // avatar, rebuild the visit party, then restore the visit menus.
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        (gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).DestroyRenderTargetAvatar();

        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateVisitHeroParty());

        PanelRoot.Hide<UIPanel_VisitHeroInfo>();
        PanelRoot.Hide<UIPanel_VisitHeroInventory>();
        PanelRoot.Show<UIPanel_TopMenu_Visit>().Refresh();
        PanelRoot.Show<UIPanel_BottomMenu_Visit>();
    }
    #endregion

    public void OnOpen_Event()
    {
        Debug.Log("OnOpen_Event");
        SceneState_SelectChar.instance.OnStartCheckEventAndNotice();
    }

    /// <summary>
    /// The flag is set before the party is destroyed, so checks during the load already treat the
    /// map as open. LevelDifficulty only has its nodes hidden, and the panel is not closed.
    /// CalClearBossNextMap runs before the map loads.
    /// </summary>
    public IEnumerator Coroutine_OpenWorldMap(bool i_bFade = true) {
		UITouchBlocker.ForcedtLock();
		++thisTouchLock;

		if (i_bFade) {
            SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
            foreach (float factor in Loops.LinearFactor(0.2f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = factor;
                yield return new WaitForEndOfFrame();
            }
		}

        isWorldMapOpen = true;

        RootScript.Get<LobbyBGRoot>().Hide();

        if (PanelRoot.Contains<UIPanel_LevelDifficulty>())
        {
            PanelRoot.Get<UIPanel_LevelDifficulty>().ShowNodes(false);
        }

        PanelRoot.Hide<UIPanel_ShowWindowMain>();

        if (SceneState.LoadingLog)
            Debug.Log("-------- before destroy party");

        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_DestroyHeroParty());

        if (SceneState.LoadingLog)
            Debug.Log("-------- after destroy party");

        // On the map, the start and arena buttons are hidden and moveLobby is shown.
        // Coroutine_CloseWorldMap restores the opposite set.
        UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
        panelBottomMenu.startButton.SetActive(false);
        panelBottomMenu.arenaButton.SetActive(false);
        panelBottomMenu.moveLobby.SetActive(true);

        WorldMapActive(true);
        panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().CalClearBossNextMap();

        if (SceneState.LoadingLog)
            Debug.Log("-------- before load worldmap");

        yield return StartCoroutine(panel_WorldMap2D.GetComponent<UIPanel_WorldMap2D>().Coroutine_LoadWorldMap(false, true));

        if (SceneState.LoadingLog)
            Debug.Log("-------- after load worldmap");

        // The top menu's sub buttons are hidden for the map. Closing the map shows them again.
        PanelRoot.Get<UIPanel_TopMenu>().SetShowTopSubButtons(false);

		if (i_bFade) {
            foreach (float factor in Loops.LinearFactor(0.3f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = (1f - factor);
                yield return new WaitForEndOfFrame();
            }
		}
		
		UITouchBlocker.ForcedUnlock();
		--thisTouchLock;

    }

    /// <summary>
    /// The flag is cleared before the fade, so anything reading IsWorldMapOpen during the
    /// transition already sees the lobby.
    /// </summary>
    public IEnumerator Coroutine_CloseWorldMap(bool i_bFade = true) {
		UITouchBlocker.ForcedtLock();
		++thisTouchLock;

        isWorldMapOpen = false;

		if (i_bFade) {
            SceneState_SelectChar.instance.blackSprite.alpha = 0.6f;
            foreach (float factor in Loops.LinearFactor(0.2f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = factor;
                yield return new WaitForEndOfFrame();
            }
		}

        WorldMapActive(false);

        RootScript.Get<LobbyBGRoot>().Show();

        PanelRoot.Show<UIPanel_ShowWindowMain>();

        yield return StartCoroutine((gameObject.GetComponent<SceneState_SelectChar>() as SceneState_SelectChar).Coroutine_CreateHeroParty());

        UIPanel_BottomMenu panelBottomMenu = PanelRoot.Get<UIPanel_BottomMenu>();
        panelBottomMenu.moveLobby.SetActive(false);
        panelBottomMenu.arenaButton.SetActive(true);
        panelBottomMenu.startButton.SetActive(true);

        // LevelDifficulty is reused when it still exists, by re-showing its nodes, and opened
        // fresh otherwise.
        if (PanelRoot.Contains<UIPanel_LevelDifficulty>())
        {
            PanelRoot.Get<UIPanel_LevelDifficulty>().ShowNodes(true);
        }
        else
        {
            PanelRoot.Show<UIPanel_LevelDifficulty>();
        }

        PanelRoot.Get<UIPanel_TopMenu>().SetShowTopSubButtons(true);

        if (i_bFade)
        {
            foreach (float factor in Loops.LinearFactor(0.3f, 1f))
            {
                SceneState_SelectChar.instance.blackSprite.alpha = (1f - factor);
                yield return new WaitForEndOfFrame();
            }
        }
	
		UITouchBlocker.ForcedUnlock();
		--thisTouchLock;
	}

    /// <summary>
    /// Fire-and-forget wrappers that always fade. Callers needing no fade, or needing to wait,
    /// start the coroutines directly.
    /// </summary>
    public void OpenWorldMap()
    {
        StartCoroutine(Coroutine_OpenWorldMap());
    }

    public void CloseWorldMap()
    {
        StartCoroutine(Coroutine_CloseWorldMap());
    }

    #region Event button
    public void OnClick_Button_Mail()
    {
        // Each event button needs UITouchBlocker.TryLock to succeed, so a tap during another
        // locked action does nothing.
        if (!UITouchBlocker.TryLock()) return;

        PanelRoot.Show<UIPanel_Mail>();
    }
	public void OnClick_Button_SNS()
	{
		if (!UITouchBlocker.TryLock()) return;
			
		PanelRoot.Show<UIPanel_CalsariaSNS>();
	}
    public void OnClick_Button_Binding()
    {
        if (!UITouchBlocker.TryLock()) return;

        PanelRoot.Show<UIPanel_Binding>();
    }
    #endregion

    #region World Map Action
    /// <summary>
    /// Opens stage info for a stage only if it exists and its prerequisite is cleared. A
    /// PreClearStageIndex of 0 means no prerequisite. Example: stage 12 with PreClearStageIndex 11
    /// opens only once stage 11 is cleared; otherwise the call does nothing and StageID keeps its
    /// old value.
    /// </summary>
    public void OnSelectStage(int stageIndex)
    {
        StageManager.Stage selectStage = StageManager.instance.FinedStageAllGroup(stageIndex);

        if (null == selectStage)
        {
            return;
        }
        
        if (0 == selectStage.stageInfo.PreClearStageIndex)
        {
            Player_Info.instance.CurrentLevelInfo.StageID = stageIndex;
            PanelRoot.Show<UIPanel_StageInfo>().stageIndex = stageIndex;
        }
        else 
        {
            StageManager.Stage preStageInfo = StageManager.instance.FinedStageAllGroup((int)selectStage.stageInfo.PreClearStageIndex);

            if (preStageInfo.isClear)
            {
                Player_Info.instance.CurrentLevelInfo.StageID = stageIndex;
                PanelRoot.Show<UIPanel_StageInfo>().stageIndex = stageIndex;
            }
        }
    }
	#endregion

	#region Arena restart functions
    // 투기장 재시작 //투기장
	public IEnumerator Coroutine_RestartBattleArenaReady()
	{		
		// Arena restart sequence: lock touches, take the gem choice from StartLevel_Info, clear
		// the start and reward data, then make two server reads in order. Either read returning a
		// nonzero result fades in, unlocks and stops before the ready panel.
		UITouchBlocker.ForcedtLock ();
		++thisTouchLock;

		// read using gem
		bool useGem = StartLevel_Info.arenaRestart_ByGem;
		
		// The gem choice has already been copied into useGem, so it stays available for the round
		// request whatever Clear resets.
		StartLevel_Info.Clear ();
		Reward_Info.instance.RewardItemList.Clear ();

		// read round count
		var readROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_ARENA_ROUND_C (useGem));
		// StartCoroutine<int> wraps the request so its int result can be read from Value after the
		// coroutine finishes. Here 0 is the only result that continues.
		yield return readROUND_C.coroutine;

		int readROUND_CResult = readROUND_C.Value;
		if(readROUND_CResult != 0)
		{
			yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());
			UITouchBlocker.ForcedUnlock ();
			--thisTouchLock;
			yield break;
		}

		// The battle user read runs only after the round read has succeeded.
		var readBattleUser = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_ARENA_BATTLE_USER_R (2));
		yield return readBattleUser.coroutine;

		int readBattleUserResult = readBattleUser.Value;
		if(readBattleUserResult != 0)
		{
			yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());
			UITouchBlocker.ForcedUnlock ();
			--thisTouchLock;
			yield break;
		}

		// The ready panel is shown before the fade-in, so it is already in place when the screen
		// lightens.
		PanelRoot.Show<UIPanel_BattleArenaReady>();

		yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());
		
		UITouchBlocker.ForcedUnlock ();
		--thisTouchLock;
    }

    public IEnumerator Coroutine_RestartMonsterBattleArenaReady()
    {
        // Same sequence as the arena restart, using the minor arena requests. A failed battle user
        // read also brings the top and bottom menus back before unlocking.
        UITouchBlocker.ForcedtLock();
        ++thisTouchLock;

        // read using gem
        bool useGem = StartLevel_Info.monsterArenaRestart_ByGem;

        StartLevel_Info.Clear();
        Reward_Info.instance.RewardItemList.Clear();

        var readROUND_C = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_ROUND_C(useGem));
        yield return readROUND_C.coroutine;

        int readROUND_CResult = readROUND_C.Value;
        if (readROUND_CResult != 0)
        {
            yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());
            UITouchBlocker.ForcedUnlock();
            --thisTouchLock;
            yield break;
        }

        byte currencyType = useGem ? (byte)1 : (byte)2;    // 1: cash, 2: gold

        var readBattleUser = CoroutineExention.MonoBehaviorExt.StartCoroutine<int>(this, ArenaManager.instance.Coroutine_P_MINOR_ARENA_BATTLE_USER_R(currencyType));
        yield return readBattleUser.coroutine;

        int readBattleUserResult = readBattleUser.Value;
        if (readBattleUserResult != 0)
        {
            yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());
            PanelRoot.Show<UIPanel_TopMenu>();
            PanelRoot.Show<UIPanel_BottomMenu>();

            UITouchBlocker.ForcedUnlock();
            --thisTouchLock;
            yield break;
        }

        PanelRoot.Show<UIPanel_MonsterBattleReady>();

        yield return StartCoroutine(SceneState_SelectChar.instance.Coroutine_Fadein());

        UITouchBlocker.ForcedUnlock();
        --thisTouchLock;
    }
	#endregion

	/// <summary>
	/// Ends the tutorial by saving, as event history, every key that any tutorial step checks in
	/// CheckTrue or CheckFalse, plus CloseStrengthenResult and EndTutorial. Steps gated on those
	/// keys then stop triggering. Afterwards it drops reserved and running events and hides the
	/// tutorial overlays.
	/// </summary>
	public static void exitTutorial()
	{
		// History 만 저장해야 튜토리얼롤 강제로 끝내면 튜토리얼- 할때 History를 저장하지 않는 놈들이 다시 나오지 않음
		HashSet<string> staticEventList = new HashSet<string>();

		// Reads every record of Table_TutorialStep. Null or empty key fields are skipped, and the
		// HashSet keeps each key once even when several steps share it.
		GameKernel.TableBase tutorialStepTable = GameKernel.GameDatabase.FindTable("Table_TutorialStep");
		foreach (GameKernel.IRecord record in tutorialStepTable.Values) {
			Record_TutorialStep itempTutorialStepInfo = record as Record_TutorialStep;
			if (!string.IsNullOrEmpty( itempTutorialStepInfo.CheckTrue )) {
				staticEventList.Add( itempTutorialStepInfo.CheckTrue );
			}
			if (!string.IsNullOrEmpty( itempTutorialStepInfo.CheckFalse )) {
				staticEventList.Add( itempTutorialStepInfo.CheckFalse );
			}
		}

        staticEventList.Add("CloseStrengthenResult");
        staticEventList.Add("EndTutorial");

		// Copies the set into a list only to produce the string array SaveEventKey takes. The
		// order follows the HashSet's enumeration.
		List<string> newHistorys = new List<string>();
		foreach (string itemp in staticEventList) {
			newHistorys.Add( itemp );
		}

        // Saves the history first, then clears reservations and cancels active events, so nothing
        // queued can replay a tutorial step after the keys exist.
        GameKernel.Document.GetClass<EventManager>().SaveEventKey(newHistorys.ToArray());
        GameKernel.Document.GetClass<EventManager>().ClearReservations();
		GameKernel.Document.GetClass<EventManager>().CancelAll();

        // Hides the tutorial dialog and the two overlays that block and cover input during
        // tutorial steps, giving normal touch control back.
        PanelRoot.Hide<UIPanel_TutorialDialog>();
        PanelRoot.Hide<UIPanel_UIEventBlocker>();
        PanelRoot.Hide<UIPanel_PointerCover>();
	}
}
