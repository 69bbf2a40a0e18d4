/*
 * Drives the lobby's top bar: level, experience bar, VIP grade, stamina, gold, gems, honor and
 * friendship points, up to buffList.Count buff icons, and buttons that open other panels. Start
 * waits for SceneState_SelectChar to finish starting, hands the owner's icon URL to the thumbnail
 * and then sets m_isStarted, which gates Update. Update refreshes every label and the buff icons
 * no more than once every activeTime seconds. Every button handler except the buff icons shares
 * one guard: nothing happens until the scene's notices have ended and UITouchBlocker.TryLock
 * succeeds. A buff icon click sets panel_Buff_Desc.Index to the icon's slot and shows the
 * description panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIPanel_TopMenu : MonoBehaviour
{
    public UILabel Label_LV_Num;
    public UILabel Label_Exp_Remain_Num;

    public UILabel Label_NicName;
    public UILabel Label_Stamina_Num;
    public UILabel Label_Stamina_Time;
    public UILabel Label_FriendShipPT;
    public UILabel Label_HonorPT;
    public UISlider Progress_Exp;

    public UILabel Label_Gold;
    public UILabel Label_Jam;

    public GameObject button_Research;
    public GameObject Button_Event;
    public GameObject Button_Event30Days;
    public GameObject Button_CouponEvent;
    public GameObject Button_EventHero;
    public GameObject Button_AttendReward;
    public GameObject Button_WebEvent;
    public GameObject Button_UserLvExtension;
    public GameObject UserLvExtensionCount;
    public UILabel label_LvExtensionCount;

    public GameObject User_ThumbNail;
    [SerializeField]
    private UILabel labelChattingNotice = null;
    public GameObject SmallChatting;

    public GameObject Button_GarenaSdkTest;
    public GameObject Button_Binding;

    public UILabel Label_Vip_Num;

    /// <summary>
    /// Number of active buffs at the last layout; UpdateBuffInfo lays the icons out again only when
    /// this differs from the current count.
    /// </summary>
    private int buffCount = 0;
    /// <summary>
    /// Icon slots filled in order. The click handlers OnClick_Buff_1 to OnClick_Buff_14 refer to
    /// slots 0 to 13.
    /// </summary>
    public List<GameObject> buffList = new List<GameObject>();
    /// <summary>
    /// Seconds since the last refresh. It starts at 1.0, above activeTime, so the first Update
    /// after start refreshes at once.
    /// </summary>
    private float delaTime = 1.0f;
    /// <summary>
    /// Refresh interval for Update, in seconds.
    /// </summary>
    private float activeTime = 0.5f;

    public UIPanel_Buff_Desc panel_Buff_Desc;

    /// <summary>
    /// Stays false until Start has finished waiting; both Update and the isStarted property read
    /// it.
    /// </summary>
    private bool m_isStarted = false;

    public bool isStarted
    {
        get
        {
            return this.m_isStarted;
        }
    }

    void Awake()
    {
        PanelRoot.Register<UIPanel_TopMenu>(this);
        // Hooks OnHide into ShowHidePanel, so the buff description closes as soon as the top menu
        // begins to hide.
        GetComponent<ShowHidePanel>().onHideBegin = OnHide;
    }

    void OnHide()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs as a coroutine. It checks SceneState_SelectChar once per frame end and leaves
    /// m_isStarted false until that scene reports it has started.
    /// </summary>
    IEnumerator Start()
    {
        m_isStarted = false;

        // The binding button appears only for guest logins, and the web event button only when the
        // console value WebEventOpen equals 1; neither is deactivated here.
        if (GameOption.isGuestLogin)
        {
            Button_Binding.SetActive(true);
        }

        if (ConsoleValue.Find("WebEventOpen") == 1.0f)
        {
            Button_WebEvent.SetActive(true);
        }

        while (!SceneState_SelectChar.instance.isStarted)
        {
            yield return new WaitForEndOfFrame();
        }
        //user information
        User_ThumbNail.GetComponent<ImageDownLoader>().URL = GarenaFriend.Instance.OwnerInfo.iconURL; //image url

        m_isStarted = true;
        // With buffCount at 0, the first UpdateBuffInfo lays out the icons whenever any buff is
        // active.
        buffCount = 0;
    }

    /// <summary>
    /// While enabled, this panel's notice label is handed to the chatting component; OnDisable
    /// passes null in its place. Both skip the call when RootScript holds no UIChatting.
    /// </summary>
    void OnEnable()
    {
        if (RootScript.ContainsKey<UIChatting>())
        {
            RootScript.Get<UIChatting>().SetLabel(this.labelChattingNotice);
        }
    }

    void OnDisable()
    {
        if (RootScript.ContainsKey<UIChatting>())
        {
            RootScript.Get<UIChatting>().SetLabel(null);
        }
    }

    /// <summary>
    /// Throttled refresh: add deltaTime and go on only once at least activeTime (0.5 s) has built
    /// up, then reset to 0. At 60 frames per second that is about once every 30 frames.
    /// </summary>
    void Update()
    {
        if (!m_isStarted)
        {
            return;
        }

        delaTime += Time.deltaTime;

        if (delaTime < activeTime)
        {
            return;
        }

        this.delaTime = 0.0f;

        // The check comes after the timer reset, so a missing player waits a full interval before
        // the next try.
        if (Player_Info.instance == null)
        {
            return;
        }

        //레벨 표시
        Label_NicName.text = Player_Info.instance.NicName;
        Label_LV_Num.text = Player_Info.instance.Lv.ToString();

        Label_Vip_Num.text = VIPManager.instance.Vip_grade.ToString();

        // At max level the bar is full and the label shows the localized completion text instead
        // of a number.
        if (Player_Info.instance.Lv == Player_Info.instance.LvMax)
        {
            Progress_Exp.sliderValue = 1.0f;

            Label_Exp_Remain_Num.text = LocaleString.Find("Common.LvMaxComplete");
        }
        else
        {
            int NextLevelExp = 0;
            Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out NextLevelExp);

            // GetLevelUpUserExp supplies the experience target for the current level. Remaining is
            // target minus Exp, and the bar is Exp over target; for example, a target of 1000 with
            // Exp 250 shows "750 EXP" and 0.25.
            int ramain_exp = NextLevelExp - (int)Player_Info.instance.Exp;

            Label_Exp_Remain_Num.text = ramain_exp + " EXP";

            float max = (float)(NextLevelExp);
            float current = (float)(Player_Info.instance.Exp);

            Progress_Exp.sliderValue = current / max;
        }

        // The extension badge is kept up only while its button is active: hidden when the player
        // owns 0 points, otherwise shown with the point total.
        if (Button_UserLvExtension.activeSelf)
        {
            int lvExtensionPoint = Player_Info.instance.UserLvExtensionInfo.TotalOwnPoint;
            if (0 == lvExtensionPoint)
            {
                if (UserLvExtensionCount.activeSelf)
                {
                    UserLvExtensionCount.SetActive(false);
                }
            }
            else
            {
                this.label_LvExtensionCount.text = lvExtensionPoint.ToString();
                if (false == UserLvExtensionCount.activeSelf)
                {
                    UserLvExtensionCount.SetActive(true);
                }
            }
        }

        //스테미나 표시
        PlayCoin playCoin_stamina = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
        // Stamina shows as current/max of the Mission play coin, next to its recharge countdown
        // text.
        Label_Stamina_Num.text = playCoin_stamina.Current + "/" + playCoin_stamina.Max;
        Label_Stamina_Time.text = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission).SecondsToChargeText;

        //골드 보석 재화 표시
        string s_gold_result = string.Format("{0:n0}", Player_Info.instance.Gold);
        Label_Gold.text = s_gold_result.ToString();

        s_gold_result = string.Format("{0:n0}", Player_Info.instance.Gem);
        Label_Jam.text = s_gold_result.ToString();

        // 명예 포인트 및 우정 포인트.
        s_gold_result = string.Format("{0:n0}", Player_Info.instance.Honor_point);
        Label_HonorPT.text = s_gold_result.ToString();

        // Friendship points at or above the cap show MAX instead of the number.
        if (Player_Info.instance.Friendship_point >= Player_Info.instance.FriendShip_Point_Max)
        {
            Label_FriendShipPT.text = "MAX";
        }
        else
        {
            s_gold_result = string.Format("{0:n0}", Player_Info.instance.Friendship_point);
            Label_FriendShipPT.text = s_gold_result.ToString();
        }

        // Buff icons refresh on the same throttled tick as the labels.
        UpdateBuffInfo();
    }

    void OnClick_Button_BuyGold()
    {
        // Shared guard: ignore the click until the notices have ended, and also when
        // UITouchBlocker.TryLock fails. This one opens the store on its gold tab; BuyJam below
        // opens it on the gem tab.
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eGold;
    }

    void OnClick_Button_BuyJam()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eGem;
    }

    void OnClick_Button_BuyStamina()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        // StartCoroutine runs the coroutine up to its first yield and then returns, so the loop
        // below reads the list as it stands at that point.
        if ( ShopManager.instance.FunctionItemInfoList.Count == 0 ) {
            StartCoroutine( ShopManager.instance.Coroutine_CreateFunctionItemInfoList() );
        }

        foreach ( ShopItemInfo itemInfo in ShopManager.instance.FunctionItemInfoList ) {
            // Opens the stamina recovery panel for the first Stamina item whose Index is 2; when
            // none matches, no panel opens.
            if ( itemInfo.Type == ShopItem.eType.Stamina && itemInfo.Index == 2 ) {
                // 체력회복 상품.
                PanelRoot.Show<UIPanel_Store_StaminaRecovery>().ItemInfo = itemInfo;
                break;
            }
        }
    }

    void OnClick_Button_Setting()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_Setting>();
    }

    public void OnClick_Chatting()
    {
        if ( !SceneState_SelectChar.instance.isAfterNoticeEnded )
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_Chatting>();
    }

    void OnClick_Button_Research()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        // Players below level 8 get a localized message; from level 8 on, Application.OpenURL
        // opens the survey form in the system browser.
        if (8 > Player_Info.instance.Lv)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.CBT.Message.notResearch");
            return;
        }

        Application.OpenURL("https://docs.google.com/forms/d/SURVEY_FORM_ID/viewform");
    }

    void OnClick_Button_Event()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_ShortcutEvents>();
    }

    void OnClick_Button_WebEvent()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        // After the guard, this handler only writes a log line.
        Debug.Log( "OnClick_Button_WebEvent" );
    }

    void OnClick_Button_30DaysEvent()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_BlessShop>();
    }

    void OnClick_Button_CouponEvent()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_Coupon>();
    }

    void OnClick_Button_EventHero()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        // When the event hero list is empty, a localized message shows in place of the panel.
        if ( Player_Info.instance.Buff_UI_Mgr.BuffEventHeroList.Count == 0 ) {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Event.Message.noEventHero" );
            return;
        }

        PanelRoot.Show<UIPanel_EventHero>();
    }

    void OnClick_Button_AttendReward()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        // Opens the attendance reward panel in its Confirm mode.
        PanelRoot.Show<UIPanel_AttendRewardLoginEvent>().Open(UIPanel_AttendRewardLoginEvent.E_OPEN_TYPE.Confirm);
    }

    void OnClick_Button_UserLvExtension()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if( !UITouchBlocker.TryLock(string.Empty) ) {
            return;
        }

        PanelRoot.Show<UIPanel_UserLvExtension>();
    }

    /// <summary>
    /// Fills buffList slots in this order: active shop buffs, then active event buffs that have a
    /// sprite, then the guild's active buffs when the player has a guild. RefreshBuffList runs
    /// first so that the active count and the lists are current.
    /// </summary>
    void UpdateBuffInfo()
    {
        Player_Info.instance.Buff_UI_Mgr.RefreshBuffList();

        int activeBuffCount = Player_Info.instance.Buff_UI_Mgr.GetActiveBuffCount();

        // No active buffs: hide every slot and record 0.
        if ( activeBuffCount == 0 ) {
            foreach(GameObject buff in buffList ) {
                buff.SetActive( false );
            }
            
            buffCount = activeBuffCount;
            return;
        }
        else if ( buffCount == activeBuffCount ) {
            return;
        }

        buffCount = activeBuffCount;

        // The description panel is closed because slot indexes may now point at different buffs.
        if ( panel_Buff_Desc.gameObject.activeSelf ) {
            panel_Buff_Desc.gameObject.SetActive( false );
        }

        int index = 0;
        foreach ( BuffInfo buffInfo in Player_Info.instance.Buff_UI_Mgr.BuffShopList ) {
            if ( buffInfo.IsActive() == false ) {
                continue;
            }
            
            // Active buffs beyond the number of slots get no icon.
            if ( index >= buffList.Count ) {
                break;
            }
            
            if ( !buffList[ index ].activeSelf ) {
                buffList[ index ].SetActive( true );
            }

            buffList[ index ].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;

            index++;
        }

        // 이벤트 버프 정보.
        foreach ( BuffInfo buffInfo in Player_Info.instance.Buff_UI_Mgr.BuffEventList ) {
            if ( buffInfo.IsActive() == false ) {
                continue;
            }
            
            // Event buffs without a sprite name take no slot.
            if ( string.IsNullOrEmpty( buffInfo.sprite ) ) {
                continue;
            }
            
            if ( index >= buffList.Count ) {
                break;
            }

            if ( !buffList[ index ].activeSelf ) {
                buffList[ index ].SetActive( true );
            }

            buffList[ index ].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;
            
            index++;
        }

        // The guild loop runs only when MyGuildInfo is set.
        if ( GuildManager.instance.MyGuildInfo != null ) {
            // 길드 버프 정보.
            foreach ( BuffInfo buffInfo in GuildManager.instance.MyGuildInfo.guild_BuffList ) {
                if ( buffInfo.IsActive() == false ) {
                    continue;
                }

                if ( index >= buffList.Count ) {
                    break;
                }

                if ( !buffList[ index ].activeSelf ) {
                    buffList[ index ].SetActive( true );
                }

                buffList[ index ].GetComponentInChildren<UISprite>().spriteName = buffInfo.sprite;

                index++;
            }
        }
        
        // Hides the slots left after the last filled one. For example, with 4 slots and 2 active
        // buffs, slots 0 and 1 show and slots 2 and 3 are hidden.
        for( ; index < buffList.Count; index++ ) {
            if ( buffList[ index ].activeSelf ) {
                buffList[ index ].SetActive( false );
            }
        }
    }

    /// <summary>
    /// Each buff handler sets the description's Index to its slot (handler n uses n minus 1) and
    /// activates the panel when it is hidden; a click while it is open only changes the index.
    /// </summary>
    void OnClick_Buff_1()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 0;
        }
        else
        {
            panel_Buff_Desc.Index = 0;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_2()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 1;
        }
        else
        {
            panel_Buff_Desc.Index = 1;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_3()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 2;
        }
        else
        {
            panel_Buff_Desc.Index = 2;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_4()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 3;
        }
        else
        {
            panel_Buff_Desc.Index = 3;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_5()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 4;
        }
        else
        {
            panel_Buff_Desc.Index = 4;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_6()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 5;
        }
        else
        {
            panel_Buff_Desc.Index = 5;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_7()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 6;
        }
        else
        {
            panel_Buff_Desc.Index = 6;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_8()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 7;
        }
        else
        {
            panel_Buff_Desc.Index = 7;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_9()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 8;
        }
        else
        {
            panel_Buff_Desc.Index = 8;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_10()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 9;
        }
        else
        {
            panel_Buff_Desc.Index = 9;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_11()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 10;
        }
        else
        {
            panel_Buff_Desc.Index = 10;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_12()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 11;
        }
        else
        {
            panel_Buff_Desc.Index = 11;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_13()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 12;
        }
        else
        {
            panel_Buff_Desc.Index = 12;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Buff_14()
    {
        if (panel_Buff_Desc.gameObject.activeSelf)
        {
            panel_Buff_Desc.Index = 13;
        }
        else
        {
            panel_Buff_Desc.Index = 13;
            panel_Buff_Desc.gameObject.SetActive(true);
        }
    }

    void OnClick_Button_VIP()
    {
        if (!SceneState_SelectChar.instance.isAfterNoticeEnded)
        {
            return;
        }

        if ( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        PanelRoot.Show<UIPanel_VIP>();
    }

    /// <summary>
    /// The event button follows the flag. The 30-day button follows it only when
    /// GameOption.enable30DaysShop is set and is hidden otherwise.
    /// </summary>
    public void SetShowTopSubButtons( bool i_flag ) {
        Button_Event.SetActive( i_flag );
        if (GameOption.enable30DaysShop)
            Button_Event30Days.SetActive(i_flag);
        else
            Button_Event30Days.SetActive(false);
    }
}
