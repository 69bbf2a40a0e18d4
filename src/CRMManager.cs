/*
 * Decides after game events whether to offer a popup shop package, and then opens the offer.
 * Coroutine_CreatePopupShopInfoList must run first: it builds m_PopupShopInfoList by joining the
 * server's "Popup" cash shop entries with Table_PopupShop_Info records by shop number. A
 * SetCrmDay, SetCrmLevel or SetCrmHero call then records one pending event type and may run
 * per-trigger checks (round, purchase cooldown kept in PlayerPrefs, random roll). Those checks can
 * demote the type to None or set a one-shot flag. ShowPopupShop then opens Panel_PopupShop for the
 * qualifying rows, waits until no such panel remains and clears the pending state.
 * Coroutine_P_POPUP_EVENT_LOG_C reports an outcome for the row selected by ShopIndex.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using Debug = UnityEngine.Debug;

/// <summary>
/// Holds one pending popup event at a time, so a second Set* call before ShowPopupShop overwrites
/// the first event's type, hero and round.
/// </summary>
public class CRMManager
{
    // 사용 단계 (Buy,Evolution,StrengthenGold,StrengthenCount)
    private HeroInfo m_HeroInfo;

    // Popup에서 사용 단계 (Arena,Wave,WaveFail,WorldClear,JoinAfterDay)
    private E_CRM_TYPE m_CrmType;

    // 아레나용 1회시 팝업 true시 팝업이 1회 노출된 상태 (재시작시 다시 활성화)
    private bool m_ArenaPopup;

    // 강화용 팝업 1회시 팝업이 1회 노출된 상태 (재시작시 다시 활성화)
    private bool m_StrengthenGold;
    /// <summary>
    /// Holds the result of StrengthenHeroCount. While either strengthen flag is true, SetCrmHero
    /// turns the other strengthen type into this one, so only one kind of strengthen popup is
    /// pending. All three one-shot flags are cleared when Coroutine_ShowPopupShop runs to its end.
    /// </summary>
    private bool m_StrengthenCount;

    // 팝업 노출 결과
    public enum PopupOpenResult
    {
        INVALID = 0,
        BUY = 1,
        CLOSE = 2,
        ERROR = 3,
    }

    // 팝업리스트중 찾기위한 key
    private int m_Round;

    // 팝업에 구매한 상품 Index
    public int ShopIndex = 0;

    // 팝업리스트
    private List<PopupShopItemInfo> m_PopupShopInfoList = new List<PopupShopItemInfo>();
    public List<PopupShopItemInfo> PopupShopInfoList { get { return m_PopupShopInfoList; } }
    static private CRMManager _instance;

    /// <summary>
    /// Lazily creates the object when none exists. The constructor stores itself in _instance,
    /// which is why the result of new is not assigned here. Any later public construction replaces
    /// the shared instance.
    /// </summary>
    public static CRMManager instance
    {
        get
        {
            if (_instance == null)
            {
                new CRMManager();
            }
            return _instance;
        }
    }

    public CRMManager()
    {
        _instance = this;
    }

    /// <summary>
    /// Resets the pending event, the one-shot flags, the round and ShopIndex, and re-arms
    /// OnceJoinAfterDay. It leaves m_PopupShopInfoList untouched, so the loaded rows stay in place.
    /// It returns true in every case.
    /// </summary>
    public bool Initialize()
    {
        m_CrmType = E_CRM_TYPE.None;
        m_HeroInfo = null;
        m_ArenaPopup = false;
        m_StrengthenGold = false;
        m_StrengthenCount = false;
        m_Round = 0;
        ShopIndex = 0;
        OnceJoinAfterDay = true;

        return true;
    }

    public void Release()
    { }

    /// <summary>
    /// Builds a new HeroInfo, clears it, then copies only the identity, level, enchant and stat
    /// fields listed below. Any other field keeps whatever Clear gave it. A null hero gives null,
    /// and the Buy and Evolution cases of Coroutine_ShowPopupShop then exit without a popup.
    /// </summary>
    private HeroInfo Clone(HeroInfo i_Hero)
    {
        if (i_Hero == null)
            return null;

        HeroInfo Hero = new HeroInfo();
        Hero.Clear();

        Hero.recordHeroInfo = i_Hero.recordHeroInfo;
        Hero.char_no = i_Hero.char_no;
        Hero.index = i_Hero.index;

        Hero.exp = i_Hero.exp;
        Hero.lv = i_Hero.lv;
        Hero.enchant_lv = i_Hero.enchant_lv;
        Hero.enchant_exp = i_Hero.enchant_exp;

        Hero.add_strength = i_Hero.add_strength;
        Hero.add_offensive = i_Hero.add_offensive;
        Hero.add_defensive = i_Hero.add_defensive;

        return Hero;
    }

    /// <summary>
    /// Buy through StrengthenCount are hero events taken by SetCrmHero. Arena through WorldClear
    /// are round events taken by SetCrmLevel. JoinAfterDay and Transcend are taken by SetCrmDay.
    /// Test makes Coroutine_ShowPopupShop open index 1 with no checks.
    /// </summary>
    public enum E_CRM_TYPE
    {
        None,

        Buy,
        Evolution,
        StrengthenGold,
        StrengthenCount,

        Arena,
        Wave,
        WaveFail,
        WorldClear,
        JoinAfterDay,
        Transcend,

        Test,
    }

    /// <summary>
    /// Only stores the type, because the switch cases are empty. The conditions for JoinAfterDay
    /// and Transcend are all evaluated later, inside Coroutine_ShowPopupShop.
    /// </summary>
    public void SetCrmDay(E_CRM_TYPE i_Type)
    {
        m_CrmType = i_Type;

        switch (m_CrmType)
        {
            case E_CRM_TYPE.JoinAfterDay:
                break;
            case E_CRM_TYPE.Transcend:
                break;
        }
    }

    /// <summary>
    /// Stores the type and round, then applies that trigger's checks against the loaded rows. Wave
    /// and WorldClear start at None and are promoted only by a passing row. WaveFail starts as
    /// given and is demoted by a failing row. Arena keeps its type and sets m_ArenaPopup instead.
    /// </summary>
    public void SetCrmLevel(E_CRM_TYPE i_Type, int i_ClearRound)
    {
        m_CrmType = i_Type;
        m_Round = i_ClearRound;

        switch (m_CrmType)
        {
            case E_CRM_TYPE.WorldClear:
                m_CrmType = E_CRM_TYPE.None;

                // Worked example: round 3 is cleared for the first time. The key
                // "<user>.3.WorldClearRound" reads the default 0, which is not 3. If the roll
                // passes, 3 is written and the type becomes WorldClear. A later clear of round 3
                // reads back 3 and is skipped.
                foreach (PopupShopItemInfo ItemInfo in m_PopupShopInfoList)
                {
                    if (ItemInfo.Trigger != "worldclear")
                        continue;

                    // LimitValue1 holds the comma-split strings, and the round is compared as
                    // text. An entry must therefore read exactly like the number, for example "3"
                    // and not " 3".
                    foreach (string i_Round in ItemInfo.LimitValue1)
                    {
                        if (i_Round == m_Round.ToString())
                        {
                            long UserNo = Player_Info.instance.User_no;
                            int PrevClear = PlayerPrefs.GetInt((UserNo.ToString() + "." + m_Round.ToString() + ".WorldClearRound"), 0);
                            if (m_Round == PrevClear)
                            {
                                continue;
                            }

                            // A failed roll writes no key, so the same round can still trigger on
                            // a later clear.
                            if (!CheckRandom(ItemInfo.RegenProb))
                            {
                                continue;
                            }

                            UserNo = Player_Info.instance.User_no;
                            PlayerPrefs.SetInt((UserNo.ToString() + "." + m_Round.ToString() + ".WorldClearRound"), m_Round);
                            m_CrmType = E_CRM_TYPE.WorldClear;
                        }
                    }
                }
                break;

            case E_CRM_TYPE.Wave:
                // Uses one key per user that stores the last round for which a wave popup was
                // accepted. Its default of 1 means a round of 1 counts as already shown while no
                // key exists.
                m_CrmType = E_CRM_TYPE.None;
                foreach (PopupShopItemInfo ItemInfo in m_PopupShopInfoList)
                {
                    if (ItemInfo.Trigger != "wave")
                        continue;

                    if (m_Round == ItemInfo.LimitValue2)
                    {
                        long UserNo = Player_Info.instance.User_no;
                        int PrevClear = PlayerPrefs.GetInt((UserNo.ToString() + ".WaveClearRound"), 1);
                        if (m_Round == PrevClear)
                        {
                            continue;
                        }

                        if (!CheckRandom(ItemInfo.RegenProb))
                        {
                            continue;
                        }

                        UserNo = Player_Info.instance.User_no;
                        PlayerPrefs.SetInt((UserNo.ToString() + ".WaveClearRound"), m_Round);
                        // Writes PlayerPrefs to disk immediately, so the accepted round survives
                        // an abrupt exit.
                        PlayerPrefs.Save();
                        m_CrmType = E_CRM_TYPE.Wave;
                    }
                    else
                    {
                        // A wave row whose LimitValue2 differs from this round is skipped and
                        // leaves the result of earlier rows as it is.
                        continue;
                    }
                }
                break;

            // Any wavefail row that fails a check sets the type to None, and a later passing row
            // does not restore it. If no wavefail rows are loaded, the type stays WaveFail.
            case E_CRM_TYPE.WaveFail:
                foreach (PopupShopItemInfo ItemInfo in m_PopupShopInfoList)
                {
                    if (ItemInfo.Trigger != "wavefail")
                        continue;

                    if (!GetPurchaseTime(ItemInfo.Index, ItemInfo.ShopNo))
                    {
                        m_CrmType = E_CRM_TYPE.None;
                        continue;
                    }

                    if (!CheckRandom(ItemInfo.RegenProb))
                    {
                        m_CrmType = E_CRM_TYPE.None;
                        continue;
                    }

                    // Worked example: with LimitValue2 = 40 and a failed round of 30, 30 < 40
                    // suppresses the popup. Round 40 or higher keeps it.
                    if (m_Round < ItemInfo.LimitValue2)
                    {
                        m_CrmType = E_CRM_TYPE.None;
                    }
                }
                break;

            case E_CRM_TYPE.Arena:
                foreach (PopupShopItemInfo ItemInfo in m_PopupShopInfoList)
                {
                    if (ItemInfo.Trigger != "arena")
                        continue;

                    // Fires only on multiples of LimitValue2. With LimitValue2 = 10, rounds 10, 20
                    // and 30 give 0 and pass, while 25 is skipped. The value must be non-zero,
                    // because % by zero throws DivideByZeroException.
                    int Round = m_Round % ItemInfo.LimitValue2;
                    if (Round != 0)
                        continue;

                    if (!GetPurchaseTime(ItemInfo.Index, ItemInfo.ShopNo))
                        continue;

                    if (!CheckRandom(ItemInfo.RegenProb))
                        continue;

                    // Any passing arena row sets the flag. The row that Coroutine_ShowPopupShop
                    // later opens is simply the first arena row, which need not be the one that
                    // passed here.
                    m_ArenaPopup = true;
                }
                break;
        }
    }

    /// <summary>
    /// Copies the hero and stores the type. For the two strengthen types, the hero must already be
    /// set before StrengthenGold or StrengthenHeroCount runs, which is why Clone comes first.
    /// Worked example: once m_StrengthenCount is true, a StrengthenGold event is shown as the count
    /// popup until the flags are cleared.
    /// </summary>
    public void SetCrmHero(E_CRM_TYPE i_Type, HeroInfo i_Hero)
    {
        m_HeroInfo = Clone(i_Hero);
        m_CrmType = i_Type;

        switch (m_CrmType)
        {
            case E_CRM_TYPE.Buy:
                break;

            case E_CRM_TYPE.Evolution:
                break;

            case E_CRM_TYPE.StrengthenGold:
                if (m_StrengthenCount)
                {
                    m_CrmType = E_CRM_TYPE.StrengthenCount;
                }
                else
                {
                    // Saving the check result in the flag is what lets the StrengthenGold case of
                    // Coroutine_ShowPopupShop open anything, since that case tests the flag rather
                    // than rechecking.
                    m_StrengthenGold = StrengthenGold();

                    if (!m_StrengthenGold)
                        m_CrmType = E_CRM_TYPE.None;
                }
                 break;

            case E_CRM_TYPE.StrengthenCount:
                if (m_StrengthenGold)
                {
                    m_CrmType = E_CRM_TYPE.StrengthenGold;
                }
                else
                {
                    m_StrengthenCount = StrengthenHeroCount();

                    if (!m_StrengthenCount)
                        m_CrmType = E_CRM_TYPE.None;
                }
                break;
        }
    }

    /// <summary>
    /// Starts the coroutine through RootScript and returns at once, so a caller that must wait
    /// should yield on Coroutine_ShowPopupShop instead.
    /// </summary>
    public void ShowPopupShop()
    {
        RootScript.StartRootCoroutine(this.Coroutine_ShowPopupShop());
    }

    /// <summary>
    /// Dispatches on the pending type and opens Panel_PopupShop for the rows that qualify, waiting
    /// for each open coroutine in turn. It then waits for the panel to disappear and resets all
    /// pending state. Buy, Evolution, Arena, Transcend and JoinAfterDay check their rows here.
    /// Wave, WaveFail and WorldClear rely on the decision SetCrmLevel already made.
    /// </summary>
    public IEnumerator Coroutine_ShowPopupShop()
    {
        DebugEditor.Log("---------------------------------   " + m_CrmType.ToString());

        // While a tutorial dialog is up, the type becomes None, so no popup opens but the wait and
        // reset at the end still run.
        if(PanelRoot.Contains<UIPanel_TutorialDialog>())
        {
            //튜토리얼 아레나패배, arena창 팝업등
            m_CrmType = CRMManager.E_CRM_TYPE.None;
        }

        switch (m_CrmType)
        {
            case E_CRM_TYPE.Test:
                yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                        .Coroutine_Open(1));
                break;
            // Picks the first buy row whose LimitValue2 equals the hero's Class, whose cooldown
            // has passed and whose roll succeeds. The break after opening limits this to one
            // popup.
            case E_CRM_TYPE.Buy:
                if (null == m_HeroInfo)
                    yield break;

                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "buy")
                        continue;

                    if (info.LimitValue2 != m_HeroInfo.Class)
                        continue;

                    if (!GetPurchaseTime (info.Index, info.ShopNo))
                        continue;

                    if (!CheckRandom(info.RegenProb))
                        continue;

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));

                    break;
                }
                break;

            case E_CRM_TYPE.Evolution:
                if (null == m_HeroInfo)
                    yield break;

                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "evolution")
                        continue;

                    if (info.LimitValue2 != m_HeroInfo.Class)
                        continue;

                    if (!GetPurchaseTime(info.Index, info.ShopNo))
                        continue;

                    if (!CheckRandom(info.RegenProb))
                        continue;

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));

                    break;
                }
                break;

            // Each strengthengold row is checked against the player's current copy of the hero,
            // matched by char_no. If that hero already has Class LimitValue4 and enchant_lv of at
            // least LimitValue5, the whole coroutine ends. Otherwise the row opens, and because
            // there is no break, every such row opens one after another.
            case E_CRM_TYPE.StrengthenGold:
                if (m_StrengthenGold)
                {
                    foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                    {
                        if (info.Trigger != "strengthengold")
                            continue;

                        foreach (HeroInfo hero in Player_Info.instance.HeroList.Values)
                        {
                            if (m_HeroInfo.char_no != hero.char_no)
                                continue;

                            // A yield break here also skips the panel wait and the state reset at
                            // the end of this coroutine.
                            if (hero.Class == info.LimitValue4 && hero.enchant_lv >= info.LimitValue5)
                                yield break;
                        }

                        yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                                .Coroutine_Open(info.Index));
                    }
                }
                    break;

            case E_CRM_TYPE.StrengthenCount:
                if (m_StrengthenCount)
                {
                    foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                    {
                        if (info.Trigger != "strengthencount")
                            continue;

                        foreach(HeroInfo hero in Player_Info.instance.HeroList.Values)
                        {
                            if (m_HeroInfo.char_no != hero.char_no)
                                continue;

                            // Same rule as the gold case, using LimitValue7 for the class and
                            // LimitValue8 for the enchant level.
                            if (hero.Class == info.LimitValue7 && hero.enchant_lv >= info.LimitValue8)
                                yield break;
                        }

                        yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                                .Coroutine_Open(info.Index));
                    }
                }
                break;

            // Opens only when SetCrmLevel set m_ArenaPopup, and then only the first arena row in
            // the list.
            case E_CRM_TYPE.Arena:
                if (m_ArenaPopup)
                {
                    foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                    {
                        if (info.Trigger != "arena")
                            continue;

                        yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                                .Coroutine_Open(info.Index));

                        break;
                    }
                }
                break;

            // Opens every wave row in list order. The round and cooldown checks were already
            // applied in SetCrmLevel.
            case E_CRM_TYPE.Wave:
                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "wave")
                        continue;

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));
                }
                break;

            case E_CRM_TYPE.WaveFail:
                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "wavefail")
                        continue;

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));
                }
                break;

            // Opens every worldclear row, not only the one whose LimitValue1 matched the cleared
            // round.
            case E_CRM_TYPE.WorldClear:
                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "worldclear")
                        continue;

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));
                }
                break;

            // OnceJoinAfterDay is cleared before any of the checks below, so only the first
            // joinafterday row is ever evaluated until Initialize runs again. Worked example:
            // LimitValue2 = 7 and the player joined 3 days ago, so the row is skipped and will not
            // be retried this session.
            case E_CRM_TYPE.JoinAfterDay:
                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "joinafterday")
                        continue;

                    if (OnceJoinAfterDay == false)
                        continue;

                    OnceJoinAfterDay = false;

                    var JoinDate = Player_Info.instance.UserJoinDateTime;
                    if (DateTime.Now < JoinDate.AddDays(info.LimitValue2))
                    {
                        continue;
                    }

                    // Players at VIP_BRONZE or above are skipped. This comparison depends on the
                    // enum's numeric order.
                    Vip_grade vipgrade = VIPManager.instance.Vip_grade;

                    if (vipgrade >= Vip_grade.VIP_BRONZE)
                    {
                        continue;
                    }

                    if (!GetPurchaseTime(info.Index, info.ShopNo))
                    {
                        continue;
                    }

                    if (!CheckRandom(info.RegenProb))
                    {
                        continue;
                    }

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));
                }
                break;

            // Every transcend row whose cooldown has passed and whose roll succeeds is opened in
            // turn.
            case E_CRM_TYPE.Transcend:
                foreach (PopupShopItemInfo info in m_PopupShopInfoList)
                {
                    if (info.Trigger != "transcend")
                    {
                        continue;
                    }

                    if (!GetPurchaseTime(info.Index, info.ShopNo))
                    {
                        continue;
                    }

                    if (!CheckRandom(info.RegenProb))
                    {
                        continue;
                    }

                    yield return RootScript.StartRootCoroutine(PanelRoot.Show<Panel_PopupShop>()
                            .Coroutine_Open(info.Index));
                }
                break;
        }

        // Polls at the end of each frame until no Panel_PopupShop is open, so the reset below
        // happens only after the user has closed the popup.
        while (PanelRoot.Contains<Panel_PopupShop>())
        {
            yield return new WaitForEndOfFrame();
        }

        // Clears the pending event so that the next Set* call starts from a clean state.
        m_HeroInfo = null;
        m_CrmType = E_CRM_TYPE.None;

        m_ArenaPopup = false;
        m_StrengthenGold = false;
        m_StrengthenCount = false;

        m_Round = 0;
    }

    // LimitValue1 = 레벨
    // LimitValue2 = 강화
    // LimitValue3 = 재화
    // LimitValue4 = 용사
    // LimitValue5 = 강화
    private bool StrengthenGold()
    {
        // Returns true at the first strengthengold row where all of these hold: the hero's Class
        // is listed in LimitValue1, gold is at most LimitValue3, enchant_lv is at least
        // LimitValue2, the cooldown has passed and the roll succeeds. Worked example: LimitValue3
        // = 1000 passes with 800 or 1000 gold but not 1200. A non-numeric LimitValue1 entry,
        // including an empty one from a stray comma, makes Convert.ToInt32 throw FormatException.
        if (m_HeroInfo == null)
            return false;

        foreach (PopupShopItemInfo info in m_PopupShopInfoList)
        {
            if (info.Trigger != "strengthengold")
                continue;

            bool ClassEqual = false;
            foreach (string j in info.LimitValue1)
            {
                if (Convert.ToInt32(j) == m_HeroInfo.Class)
                    ClassEqual = true;
            }

            if (ClassEqual == false)
                continue;

            if (Player_Info.instance.Gold > info.LimitValue3)
                continue;

            if (m_HeroInfo.enchant_lv < info.LimitValue2)
                continue;

            if (!GetPurchaseTime(info.Index, info.ShopNo))
                continue;

            if (!CheckRandom(info.RegenProb))
                continue;

            return true;
        }

        return false;
    }

    // LimitValue1 = 레벨
    // LimitValue2 = 강화
    // LimitValue3 = 용사
    // LimitValue4 = 용사
    // LimitValue5 = 용사
    // LimitValue6 = 보유수
    private bool StrengthenHeroCount()
    {
        // Returns true at the first strengthencount row whose LimitValue1 lists the hero's Class
        // and where few enough other heroes are owned. It counts unused heroes, other than this
        // one, whose Class equals LimitValue3, LimitValue4 or LimitValue5. Worked example: with
        // LimitValue6 = 2, two matching heroes pass and three are skipped. Enchant, cooldown and
        // roll checks follow.
        if (m_HeroInfo == null)
            return false;

        foreach (PopupShopItemInfo info in m_PopupShopInfoList)
        {
            if (info.Trigger != "strengthencount")
                continue;

            bool ClassEqual = false;
            foreach (string j in info.LimitValue1)
            {
                if (Convert.ToInt32(j) == m_HeroInfo.Class)
                    ClassEqual = true;
            }

            if (ClassEqual == false)
                continue;

            int Hero145Stack = 0;
            foreach (HeroInfo HeroInfo in Player_Info.instance.HeroList.Values)
            {
                // Heroes marked used are left out of the count.
                if (HeroInfo.used)
                    continue;

                // 자신은 무시!
                if (HeroInfo.char_no == m_HeroInfo.char_no)
                    continue;

                if (info.LimitValue3 == HeroInfo.Class ||
                    info.LimitValue4 == HeroInfo.Class ||
                    info.LimitValue5 == HeroInfo.Class)
                {
                    Hero145Stack++;
                }
            }

            if (Hero145Stack > info.LimitValue6)
                continue;

            if (m_HeroInfo.enchant_lv < info.LimitValue2)
                continue;

            if (!GetPurchaseTime(info.Index, info.ShopNo))
                continue;

            if (!CheckRandom(info.RegenProb))
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// Stores the current time in ticks, as text, under a key built from the user and shop number.
    /// Rows that share a ShopNo therefore share one cooldown.
    /// </summary>
    public void SetPurchaseTime(int i_ShopNo)
    {
        PlayerPrefs.SetString(Player_Info.instance.User_no.ToString() + "." + i_ShopNo + ".PurchaseTime", Convert.ToString(System.DateTime.Now.Ticks));
    }

    /// <summary>
    /// Returns true once more than RegenHour hours have passed since the stored purchase time.
    /// Worked example: a purchase at 10:00 with RegenHour = 24 passes after 10:00 the next day.
    /// With no saved key, "0" becomes DateTime tick 0, so any cooldown has passed. If no row has
    /// i_Index, the result is false.
    /// </summary>
    private bool GetPurchaseTime(int i_Index, int i_ShopNo)
    {
        string PrevTime = PlayerPrefs.GetString(Player_Info.instance.User_no.ToString() + "." + i_ShopNo + ".PurchaseTime", "0");
        DateTime PrevDateTime = new DateTime(Convert.ToInt64(PrevTime));
        PopupShopItemInfo info = FindCRMInfo(i_Index);

        if (info == null)
            return false;

        if (System.DateTime.Now > PrevDateTime.AddHours(info.RegenHour))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Range(1, 101) on integers excludes the upper bound and yields 1..100, so i_Max works as a
    /// percentage. Worked example: 30 passes on 30 of the 100 values. 0 always fails, a negative
    /// value always fails, and 100 or more always passes.
    /// </summary>
    public bool CheckRandom(int i_Max)
    {
        if (i_Max == 0)
            return false;

        int Random = UnityEngine.Random.Range(1, 101);
        if (Random <= i_Max)
            return true;

        return false;
    }

    /// <summary>
    /// Armed by Initialize and consumed by the first joinafterday row in Coroutine_ShowPopupShop.
    /// </summary>
    private bool OnceJoinAfterDay = true;

    #region packageitem

    /// <summary>
    /// Sent as i_popup_open_condition. Coroutine_P_POPUP_EVENT_LOG_C derives it from the row's
    /// trigger and, for some triggers, from the row's Index or the difficulty.
    /// </summary>
    private enum PopupOpenCondition
    {
        INVALID = 0,
        WIN = 1,
        DEFEAT = 2,
        ENTER_GAME = 3,
        StrengthenGold = 4,
        StrengthenCount = 5,
        Evolution4 = 6,
        Evolution5 = 7,
        Evolution6 = 8,
        Buy4 = 9,
        Buy5 = 10,
        Buy6 = 11,
        Arena100 = 12,
        WaveClear = 13,
        WaveFail40 = 14,
        WorldClearEasy = 15,
        WorldClearNomal = 16,
        WorldClearHard = 17,
        JoinAfterDay = 18,
    }

    /// <summary>
    /// Sent as i_popup_open_position. The log coroutine sets only ARENA, WAVE and MISSION, and
    /// leaves INVALID for the other triggers.
    /// </summary>
    private enum PopupOpenPosition
    {
        INVALID = 0,
        TUTORIAL = 1,
        MISSION = 2,
        ARENA = 3,
        WAVE = 4,
        TOWER = 5,
    }

    /// <summary>
    /// Clears the list, asks the web service for the "Popup" cash shop table and waits for it. For
    /// each server entry it then scans every Table_PopupShop_Info record and adds a row for each
    /// record with the same shop number. One entry can therefore give several rows, and an entry
    /// with no record gives none. Prices and regen settings come from the server, while trigger and
    /// limits come from the table.
    /// </summary>
    public IEnumerator Coroutine_CreatePopupShopInfoList()
    {
        m_PopupShopInfoList.Clear();

        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();

        // No callback or state is passed, because completion is observed through
        // RootScript.WaitWebService.
        IAsyncResult arAsyncResult = webFacade.Service.BeginReadCashShopTable("Popup", null, null);

        yield return RootScript.WaitWebService(arAsyncResult);

        try
        {
            CashShopInfo[] shopInfoList = webFacade.Service.EndReadCashShopTable(arAsyncResult);

            PopupShopItemInfo itemInfo = null;

            TableBase table = GameKernel.GameDatabase.FindTable("Table_PopupShop_Info");
            foreach (CashShopInfo info in shopInfoList)
            {
                Record_PopupShopInfo record = null;
                foreach (IRecord ir in table.Values)
                {
                    record = ir as Record_PopupShopInfo;
                    if (record == null)
                        continue;

                    if ((int)info.shop_no == (int)record.ShopNo)
                    {
                        itemInfo = new PopupShopItemInfo();
                        itemInfo.Index = (int)record.Index;

                        itemInfo.shop_type = info.shop_type;
                        itemInfo.Type = PopupShopItemInfo.E_Type.Package;
                        itemInfo.StoreProductId = info.product_id;
                        itemInfo.Price = info.price;
                        itemInfo.IsPremiumItem = false;
                        itemInfo.RegenHour = info.regen_hour;
                        itemInfo.RegenAfterPurchase = info.regen_after_purchase;
                        itemInfo.RegenProb = info.regen_prob;
                        itemInfo.ShopNo = (int)record.ShopNo;
                        itemInfo.ImgUrl = info.image_url;

                        // Lower-casing the trigger lets the lowercase string comparisons elsewhere
                        // match regardless of the table's casing.
                        itemInfo.Trigger = record.Trigger.ToLower();
                        // Split does no trimming, so spaces around commas remain part of each
                        // entry.
                        itemInfo.LimitValue1 = record.LimitValue1.Split(',');
                        itemInfo.LimitValue2 = (int)record.LimitValue2;
                        itemInfo.LimitValue3 = (int)record.LimitValue3;
                        itemInfo.LimitValue4 = (int)record.LimitValue4;
                        itemInfo.LimitValue5 = (int)record.LimitValue5;
                        itemInfo.LimitValue6 = (int)record.LimitValue6;
                        itemInfo.LimitValue7 = (int)record.LimitValue7;
                        itemInfo.LimitValue8 = (int)record.LimitValue8;

                        m_PopupShopInfoList.Add(itemInfo);
                    }
                }
            }
        }
        catch (Exception e)
        {
            Exception ex = e;
            Debug.Log(ex.Message);
            string szMsg = "read Popuphop Error";

            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(szMsg, null, true);

            yield break;
        }
        yield break;
    }

    /// <summary>
    /// Linear search by Index that returns the first match. Null entries are skipped, and the
    /// result is null when nothing matches.
    /// </summary>
    public PopupShopItemInfo FindCRMInfo(int i_Index)
    {
        foreach (PopupShopItemInfo info in m_PopupShopInfoList)
        {
            if (info == null)
                continue;

            if (i_Index == info.Index)
                return info;
        }

        return null;
    }

    /// <summary>
    /// Matches on the store product id. i_ProductID must not be null, because Equals is called on
    /// it.
    /// </summary>
    public PopupShopItemInfo FindCRMProductIDInfo(string i_ProductID)
    {
        foreach (PopupShopItemInfo info in m_PopupShopInfoList)
        {
            if (info == null)
                continue;

            if (i_ProductID.Equals(info.StoreProductId))
                return info;
        }

        return null;
    }

    #endregion packageitem

    /// <summary>
    /// Sends one popup event log entry built from the player's current state and from the row that
    /// ShopIndex points to. If ShopIndex matches no row, the event id stays "None" and both enums
    /// stay INVALID. The result code is read, but the coroutine ends the same way in every case.
    /// </summary>
    public IEnumerator Coroutine_P_POPUP_EVENT_LOG_C(PopupOpenResult i_openRsult, long i_tranNo)
    {
        int stageNo = 0;

        // stageNo stays 0 when FindLastStageInfo returns null.
        StageManager.Stage stageinfo = WorldMapManager.instance.FindLastStageInfo();
        if (stageinfo != null)
        {
            stageNo = stageinfo.Index;
        }

        PlayCoin playcoin = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);

        string eventid = "None";

        PopupOpenCondition popupOpenCon = PopupOpenCondition.INVALID;
        PopupOpenPosition popupOpen = PopupOpenPosition.INVALID;

        PopupShopItemInfo popupinfo = instance.FindCRMInfo(ShopIndex);

        if (popupinfo != null)
        {
            eventid = popupinfo.StoreProductId;

            switch (popupinfo.Trigger)
            {
                case "strengthengold":
            popupOpenCon = PopupOpenCondition.StrengthenGold;
                    break;
                case "strengthencount":
                    popupOpenCon = PopupOpenCondition.StrengthenCount;
                    break;
                case "evolution":
                    // The condition comes from the row's Index, so evolution rows with an Index
                    // other than 3, 4 or 5 log INVALID. The buy mapping below works the same way
                    // with 6, 7 and 8.
                    switch (popupinfo.Index)
                    {
                        case 3: popupOpenCon = PopupOpenCondition.Evolution4; break;
                        case 4: popupOpenCon = PopupOpenCondition.Evolution5; break;
                        case 5: popupOpenCon = PopupOpenCondition.Evolution6; break;
                    }
                    break;
                case "buy":
                    switch (popupinfo.Index)
                    {
                        case 6: popupOpenCon = PopupOpenCondition.Buy4; break;
                        case 7: popupOpenCon = PopupOpenCondition.Buy5; break;
                        case 8: popupOpenCon = PopupOpenCondition.Buy6; break;
                    }
                    break;
                case "arena":
                    popupOpen = PopupOpenPosition.ARENA;
                    popupOpenCon = PopupOpenCondition.Arena100;
                    break;
                case "wave":
            popupOpen = PopupOpenPosition.WAVE;
            popupOpenCon = PopupOpenCondition.WaveClear;
                    break;
                case "wavefail":
            popupOpen = PopupOpenPosition.WAVE;
            popupOpenCon = PopupOpenCondition.WaveFail40;
                    break;
                case "worldclear":
                    popupOpen = PopupOpenPosition.MISSION;
                    // Uses the player's difficulty at the moment of logging.
                    switch (Player_Info.instance.difficulty)
                    {
                        case Player_Info.eDificulty.eEasy: popupOpenCon = PopupOpenCondition.WorldClearEasy; break;
                        case Player_Info.eDificulty.eNormal: popupOpenCon = PopupOpenCondition.WorldClearNomal; break;
                        case Player_Info.eDificulty.eHard: popupOpenCon = PopupOpenCondition.WorldClearHard; break;
                    }
                    break;
                case "joinafterday":
                    popupOpenCon = PopupOpenCondition.JoinAfterDay;
                    break;
            }
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The crypto header is set on the service before the method delegates are taken and the
        // encrypted call is made.
        webFacade.Service.EShdValue = CryptoFacade._header;
        WebServiceFacade<Game> ws = webFacade;
        CryptoFacade.serviceMethod<o_popup_event_log_c, i_popup_event_log_c> webmethod = webFacade.Service.P_POPUP_EVENT_LOG_C;
        CryptoFacade.encryptServiceMethod begin = webFacade.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd end = webFacade.Service.EndSP_CALL_RAW_GAME;
        // The mission index is always 0, the open time is local DateTime.Now, and i_tran_no is
        // passed through unchanged from the caller.
        i_popup_event_log_c input = new i_popup_event_log_c()
        {
            i_user_no = Player_Info.instance.User_no,
            i_user_level = (int)Player_Info.instance.Lv,
            i_user_exp = (int)Player_Info.instance.Exp,
            i_max_stage_no = stageNo,
            i_play_coin = playcoin.Current,
            i_friendship_point = Player_Info.instance.Friendship_point,
            i_honor_point = Player_Info.instance.Honor_point,
            i_gemstone = (int)Player_Info.instance.Gem,
            i_money = (int)Player_Info.instance.Gold,
            i_popup_event_open_time = DateTime.Now,
            i_popup_event_id = eventid,
            i_popup_open_condition = (int)popupOpenCon,
            i_popup_open_result = (int)i_openRsult,
            i_popup_open_position = (int)popupOpen,
            i_mission_index = 0,
            i_tran_no = i_tranNo,
        };
        // EncryptCallServiceEx wraps the raw begin and end calls. Its Value is read only after the
        // coroutine has been yielded on.
        CoroutineExention.Coroutine<o_popup_event_log_c> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_popup_event_log_c, i_popup_event_log_c, Game>(ws, webmethod, begin, end, input);
        yield return arEncrypt.coroutine;
        o_popup_event_log_c output = arEncrypt.Value;
        // A non-zero o_result ends the coroutine quietly, with no retry or message.
        int result = output.o_result;
        if (result != 0)
        {
            yield break;
        }
    }
}
