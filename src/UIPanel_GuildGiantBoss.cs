/*
 * Guild giant boss panel. On show, Coroutine_Init may reload boss info, players and helper records
 * through GuildManager. It can show a shop-open notice and the helper popup, then Initialize fills
 * the boss name, reward list, HP or repulse view, party slots, supporters and ranking list. After
 * init, Update refreshes the play coin label. While the boss is cleared, Update also counts down
 * the regen time and starts a single regen refresh when it reaches zero. The tab handlers switch
 * between the ranking list and the drop reward list, both built through UIDraggablePanel2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

[UIPanelPrefab("Prefabs/UI/GuildGiantBoss/Panel_GuildGiantBoss", "Anchor_Center")]
public class UIPanel_GuildGiantBoss : MonoBehaviour
{
    public enum eTabMode
    {
        RANKING = 0,
        REWARD = 1
    }

    /// <summary>
    /// Supporter widgets map to party slots 3 up to but not including 8, so at most five supporters
    /// are shown.
    /// </summary>
    private const int SUPPORT_SLOT_BEGIN = 3;
    private const int SUPPORT_SLOT_END = 8;

    public GameObject m_Refulse = null;
    public GameObject m_Fighting = null;

    public UILabel m_Label_BossName = null;
    public UILabel m_Label_BossHP = null;
    public UISlider m_Slider_BossHP = null;
    public UILabel m_Label_RegenRemainTime = null;

    public UITextureFromAssetBundle m_Sprite_BossBG = null;
    public UITextureFromAssetBundle m_Sprite_RepulseBG = null;

    public UIButton m_Button_Reward;
    public UIButton m_Button_BattleReady = null;

    public UILabel m_Label_RewardList = null;

    public List<UIHero_Icon>	m_PartySlotInfoList = new List<UIHero_Icon>();
    public List<UIHero_Icon_Sub>	m_SupportersInfoList = new List<UIHero_Icon_Sub>();

    public UIPanel m_Panel_Ranking;
    public UIDraggablePanel2 m_DraggablePanel_Ranking = null;
    public UIGrid m_Grid_Ranking;

    public UIPanel m_Panel_Reward;
    public UIDraggablePanel2 m_DraggablePanel_Reward = null;
    public UIGrid m_Grid_Reward;

    public GameObject PartySlotEmpty1;
    public GameObject PartySlotEmpty2;

    public UILabel m_Label_PlayCoin;

    /// <summary>
    /// Gates Update, so the labels are not driven before Initialize has assigned
    /// m_GuildGiantBossInfo.
    /// </summary>
    private bool m_isInit;
    /// <summary>
    /// Blocks repeated regen refreshes. Only Coroutine_Init clears it, so after one regen it stays
    /// set until the panel is shown again.
    /// </summary>
    private bool m_isRegen;
    private List<GuildUserinfo> m_ClannerRanking = new List<GuildUserinfo>();
    private GuildGiantBossInfo m_GuildGiantBossInfo;

    private eTabMode m_eTabMode;

    void Awake()
    {
        PanelRoot.Register<UIPanel_GuildGiantBoss>(this);

        // Registers OnClick_Close as this panel's command on the UndoRoot stack.
        UndoRoot.StackCommand(this, OnClick_Close);

        // Coroutine_Init runs when ShowHidePanel begins showing this panel.
        GetComponent<ShowHidePanel>().onCoroutineShowBegin = Coroutine_Init;
    }

    void Update()
    {
        if(true == m_isInit)
        {
            PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss);
            m_Label_PlayCoin.text = playCoin.Current + "/" + playCoin.Max + LocaleString.Find("Common.Number");

            if(true == GuildManager.instance.GuildGiantBossInfo.IsClear)
            {
                // The remaining seconds come from the cached boss info and go through a TimeSpan
                // to TimeHelper for display.
                System.TimeSpan residual = new System.TimeSpan(0, 0, m_GuildGiantBossInfo.RegenRemainSec);
                m_Label_RegenRemainTime.text = string.Format(LocaleString.Find("Lobby.Guild.GuildGiantBoss.BossRemainMsg"), TimeHelper.StringFromSeconds2((int)residual.TotalSeconds));

                if((int)residual.TotalSeconds <= 0)
                {
                    // StartCoroutine runs Coroutine_BossRegen up to its first yield at once, so
                    // m_isRegen is already true on the next frame. ResetBossKill is therefore
                    // called once per regen.
                    if(false == m_isRegen)
                    {
                        StartCoroutine(Coroutine_BossRegen());

                        GuildActionReceiver.instance.ResetBossKill();
                    }
                }
            }
        }
    }

    IEnumerator Coroutine_Init()
    {
        // Server data is reloaded only when ResetAction reports the refresh action. Otherwise the
        // panel uses what GuildManager already holds.
        if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanUIClanBossRRefresh))
        {
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());
            yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_R());
        }

        if(true == GuildManager.instance.IsShowGuildShopOpen)
        {
            // Waits until the shop-open message is confirmed before continuing.
            yield return StartCoroutine(PanelRoot.Show<UIPanel_Message_Confirm>().Coroutine_ShowMessage(LocaleString.Find("Lobby.Guild.GuildGiantBoss.ShopOpen"),null));
        }

        if(GuildManager.instance.GuildGiantBossHelperRecords.Count > 0)
        {
            // The helper popup is opened without waiting for it to close.
            PanelRoot.Show<UIPanel_GuildGiantBossHelpers>();
        }

        yield return StartCoroutine(Initialize());

        // Set only after Initialize finishes, so Update starts using the boss info only from here.
        m_isInit = true;
        m_isRegen = false;
    }

    IEnumerator Coroutine_BossRegen()
    {
        if(true == m_isRegen) yield break;

        m_isRegen = true;

        yield return StartCoroutine(Coroutine_Refresh());
    }

    public IEnumerator Coroutine_Refresh()
    {
        // Unlike Coroutine_Init, this reloads boss info and players but not the helper records,
        // and it always contacts the server.
        yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_INFO_R());
        yield return RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_PLAYERS_R());

        yield return StartCoroutine(Initialize());
    }

    IEnumerator Initialize()
    {
        // Both state roots are hidden and the battle button disabled first, so an early exit below
        // leaves neither view shown.
        m_Refulse.SetActive(false);
        m_Fighting.SetActive(false);

        m_Button_BattleReady.isEnabled = false;

        m_GuildGiantBossInfo = GuildManager.instance.GuildGiantBossInfo;
        m_ClannerRanking = GuildManager.instance.GetGuildGiantBossClannerInfoList();

        Record_Level_Info recordLevelInfo = GameKernel.GameDatabase.FindRecord("Table_Level_Info", GuildManager.GUILD_GIANTBOSS_GROUP_NO) as Record_Level_Info;
        // A missing level record or stage for the current mission stops here, leaving the labels,
        // slots and ranking list unchanged.
        if(null == recordLevelInfo) yield break;

        Stage_Info stageInfo = recordLevelInfo.FindStageInfo(m_GuildGiantBossInfo.MissionIndex);
        if(null == stageInfo) yield break;

        m_Label_BossName.text = LocaleString.Find(stageInfo.BossName);
        // The background sprite name is built from the stage index: index 12 gives "boss_12".
        m_Sprite_BossBG.spriteName = "boss_" + stageInfo.Index.ToString();
        m_Sprite_RepulseBG.spriteName = "repulse";

        m_Label_RewardList.text = string.Empty;

        StringBuilder rewardNames = new StringBuilder();
        // Each shop item found under "Special" adds its localized title, a space, its count and a
        // localized suffix. Items not found are skipped.
        for(int i = 0; i < m_GuildGiantBossInfo.reward_count; i++)
        {
            GuildShopItem item = GuildManager.instance.FindGuildShopItem("Special", m_GuildGiantBossInfo.reward_shop_indices[i]);
            if(null == item) continue;

            if(i != 0)
            {
                rewardNames.Append("\n");
            }

            rewardNames.Append(LocaleString.Find(item.TitleKey));
            rewardNames.Append(string.Format(" {0}", m_GuildGiantBossInfo.reward_shop_counts[i]));
            rewardNames.Append(LocaleString.Find("Shop.Mail.ForAmount"));
        }

        m_Label_RewardList.text = rewardNames.ToString();

        // A cleared boss shows the repulse view, and the reward button follows CanReward.
        // Otherwise the fighting view, battle button and HP are shown.
        if(true == GuildManager.instance.GuildGiantBossInfo.IsClear)
        {
            m_Refulse.SetActive(true);

            if(true == m_GuildGiantBossInfo.CanReward)
            {
                m_Button_Reward.isEnabled = true;
            }
            else
            {
                m_Button_Reward.isEnabled = false;
            }
        }
        else
        {
            m_Fighting.SetActive(true);
            m_Button_BattleReady.isEnabled = true;

            // With MaxHp 10000 and BossDamage 2500, the label reads "HP : 7500/10000" and the
            // slider is set to 0.75.
            int currentHP = (int)stageInfo.MaxHp - m_GuildGiantBossInfo.BossDamage;
            m_Label_BossHP.text = string.Format("HP : {0}/{1}", currentHP, stageInfo.MaxHp);
            m_Slider_BossHP.sliderValue = (float)currentHP / (float)(int)stageInfo.MaxHp;
        }

        UpdatePartyInfo();
        UpdateSupportersInfo();

        yield return StartCoroutine(Coroutine_RefreshRanking());
    }

    void UpdatePartyInfo()
    {
        for (int i = 0; i < m_PartySlotInfoList.Count; ++i)
        {
            // List index i is cast straight to a party slot. Slots 1 and 2 also have placeholder
            // objects that show while the slot is empty.
            if (Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i) != null)
            {
                m_PartySlotInfoList[i].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
                m_PartySlotInfoList[i].gameObject.SetActive(true);

                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(false);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(false);
                }
            }
            else
            {
                // An empty slot's icon is hidden here; it is shown again once the slot is filled.
                m_PartySlotInfoList[i].gameObject.SetActive(false);

                if (i == 1)
                {
                    PartySlotEmpty1.SetActive(true);
                }
                else if (i == 2)
                {
                    PartySlotEmpty2.SetActive(true);
                }
            }
        }
    }

    public void UpdateSupportersInfo()
    {
        for (int slotIndex = 0; slotIndex < m_SupportersInfoList.Count; ++slotIndex)
        {
            // Entry 0 maps to slot 3; if the list held six entries, the sixth would map to slot 8
            // and end the loop.
            Player_Info.ePartySlot type = (Player_Info.ePartySlot)(SUPPORT_SLOT_BEGIN + slotIndex);

            if (SUPPORT_SLOT_END <= (int)type)
            {
                return;
            }

            if (null != Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, type))
            {
                m_SupportersInfoList[slotIndex].IsEmpty = false;
                m_SupportersInfoList[slotIndex].heroInfo = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, type);
            }
            else
            {
                m_SupportersInfoList[slotIndex].IsEmpty = true;
                m_SupportersInfoList[slotIndex].heroInfo = null;
            }
        }
    }

    void OnTab_Ranking(bool isActive)
    {
        // Toggle callbacks fire on both activation and deactivation; only the newly activated tab
        // rebuilds its list.
        if(false == isActive) return;

        m_eTabMode = eTabMode.RANKING;

        StartCoroutine(Coroutine_RefreshScrollViewRankingOrReward());
    }
    void OnTab_Reward(bool isActive)
    {
        if(false == isActive) return;

        m_eTabMode = eTabMode.REWARD;

        StartCoroutine(Coroutine_RefreshScrollViewRankingOrReward());
    }

    IEnumerator Coroutine_RefreshScrollViewRankingOrReward()
    {
        switch(m_eTabMode)
        {
            case eTabMode.RANKING: yield return StartCoroutine(Coroutine_RefreshRanking());
                break;
            case eTabMode.REWARD: yield return StartCoroutine(Coroutine_RefreshReward());
                break;
        }
    }

    IEnumerator Coroutine_RefreshRanking()
    {
        // The other list is hidden and this one cleared. widgetsAreStatic is turned off while
        // items are added and restored to its saved value at the end.
        m_DraggablePanel_Reward.gameObject.SetActive(false);
        m_DraggablePanel_Ranking.gameObject.SetActive(true);

        m_DraggablePanel_Ranking.RemoveAll();

        bool widgetsAreStatic = m_Panel_Ranking.widgetsAreStatic;

        m_Panel_Ranking.widgetsAreStatic = false;

        yield return StartCoroutine(m_DraggablePanel_Ranking.Coroutine_Init(m_ClannerRanking.Count, OnUpdateItem_Ranking, new WaitForEndOfFrame()));

        // Polls InitComplete once per frame so the grid is repositioned only after every item
        // exists.
        while(false == m_DraggablePanel_Ranking.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_Grid_Ranking.Reposition();

        m_DraggablePanel_Ranking.ResetPosition();

        m_Panel_Ranking.Refresh();

        m_Panel_Ranking.widgetsAreStatic = widgetsAreStatic;
    }

    void OnUpdateItem_Ranking(UIListItem listItem, int index)
    {
        UIItem_GuildGiantBossDamageRanking item = listItem.Target.GetComponent<UIItem_GuildGiantBossDamageRanking>();
        // Index comes from a list sized to m_ClannerRanking.Count at build time.
        item.GuildUserInfo = m_ClannerRanking[index];
    }

    IEnumerator Coroutine_RefreshReward()
    {
        Record_GuildGiantBossDropRewardGroup reward = GameKernel.GameDatabase.FindRecord("Table_GuildGiantBossDropReward_Info", m_GuildGiantBossInfo.MissionIndex) as Record_GuildGiantBossDropRewardGroup;
        if(null == reward)
        {
            // When the drop reward table lacks the mission, an error is logged and both lists stay
            // as they were.
            Debug.LogError("Invalid Table Index : Table_GuildGiantBossDropReward_Info - Index : " + m_GuildGiantBossInfo.MissionIndex);
            yield break;
        }

        m_DraggablePanel_Ranking.gameObject.SetActive(false);
        m_DraggablePanel_Reward.gameObject.SetActive(true);

        m_DraggablePanel_Reward.RemoveAll();

        bool widgetsAreStatic = m_Panel_Reward.widgetsAreStatic;

        m_Panel_Reward.widgetsAreStatic = false;

        yield return StartCoroutine(m_DraggablePanel_Reward.Coroutine_Init(reward.RecordReward.Length, OnUpdateItem_Reward, new WaitForEndOfFrame()));

        while(false == m_DraggablePanel_Reward.InitComplete)
        {
            yield return new WaitForEndOfFrame();
        }

        m_Grid_Reward.Reposition();

        m_DraggablePanel_Reward.ResetPosition();

        m_Panel_Reward.Refresh();

        m_Panel_Reward.widgetsAreStatic = widgetsAreStatic;
    }

    void OnUpdateItem_Reward(UIListItem listItem, int index)
    {
        UIItem_GuildGiantBossDropReward item = listItem.Target.GetComponent<UIItem_GuildGiantBossDropReward>();
        if(null == item) return;

        // Looks the reward group up again for each item; an index past its rewards leaves the item
        // unchanged.
        Record_GuildGiantBossDropRewardGroup reward = GameKernel.GameDatabase.FindRecord("Table_GuildGiantBossDropReward_Info", m_GuildGiantBossInfo.MissionIndex) as Record_GuildGiantBossDropRewardGroup;
        if(null == reward)
        {
            Debug.LogError("Invalid Table Index : Table_GuildGiantBossDropReward_Info - Index : " + m_GuildGiantBossInfo.MissionIndex);
            return;
        }

        if(reward.RecordReward.Length <= index) return;

        item.ShopReward = reward.RecordReward[index];
    }

    void OnClick_Close()
    {
        // Closing returns to the guild info panel.
        PanelRoot.Hide(this);

        PanelRoot.Show<UIPanel_Guild_Info>();
    }

    void OnClick_GiantBossReady()
    {
        if(false == UITouchBlocker.TryLock()) return;

        PlayCoin playCoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.GuildGiantBoss);

        // A null play coin skips this check and continues to battle preparation.
        if(null != playCoin && playCoin.isEmpty)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.ShortageStaminaNumber"), null);
            return;
        }

        // Opens battle preparation in guild giant boss mode, then gives it the current mission as
        // the stage index.
        PanelRoot.Show<UIPanel_BuffShopNMultiSelect>().CurrentBattleState = UIPanel_BuffShopNMultiSelect.eBattleState.eBattleState_GuildGiantBoss;
        PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().stageIndex = GuildManager.instance.GuildGiantBossInfo.MissionIndex;
    }

    void OnClick_Reward()
    {
        if(false == UITouchBlocker.TryLock()) return;

        StartCoroutine(GuildManager.instance.Coroutine_CLANNER_BOSS_REWARD_INFO_U(delegate()
        {
            // Runs after the reward request: reads CanReward from the cached boss info, then grays
            // the background and disables the button once no reward is left.
            if(m_GuildGiantBossInfo.CanReward)
            {
                m_Sprite_BossBG.color = Color.white;
                m_Button_Reward.isEnabled = true;
            }
            else
            {
                m_Sprite_BossBG.color = Color.gray;
                m_Button_Reward.isEnabled = false;
            }
        }));
    }

    void OnClick_TeamSetting()
    {
        if (false == UITouchBlocker.TryLock()) return;

        // The flag is set before the team setting opens; this panel is then closed through the
        // same receiver.
        RootScript.Get<UIEventReceiver_SelectCharState>().IsGuildGiantBossOpen = true;
        RootScript.Get<UIEventReceiver_SelectCharState>().OnOpenTeamSetting();

        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseGuildGiantBoss();
    }
}
