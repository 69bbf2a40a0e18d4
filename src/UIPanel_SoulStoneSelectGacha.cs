/*
 * Runs the soul stone pick-and-draw screen. It lists the heroes named by recordSoulStoneHeroList,
 * lets the player pick exactly SelectCount of them, and then spends soul stones on a server draw
 * that grants one hero. Showing the panel builds level-1 HeroInfo entries from the record and
 * feeds them to the draggable list through UpdateItem. InsertHeroSelectList and
 * RemoveHeroSelectList change the picks, and Update checks the picks every frame to enable the
 * draw button. A draw creates the returned hero, plays the effect and opens a result popup; a
 * gem-paid re-draw can replace that hero, and currentPhase counts the draws to decide when
 * re-drawing stops.
 */
using UnityEngine;
using GameKernel;
using System.Resources;
using LitJson;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Collections;
using Assets.Scripts.UI;
using WebAPI;
using PROTOCOL.GAME.RQST;
using PROTOCOL.GAME.ANS;
using PROTOCOL.GAME;

[UIPanelPrefab("Prefabs/UI/SoulStoneShop/Panel_SoulStoneSelectGacha", "Anchor_Center")]
/// <summary>
/// 소울스톤 Gacha 화면.
/// </summary>
public class UIPanel_SoulStoneSelectGacha : MonoBehaviour
{
    public GameObject DragPanel;
    public GameObject Grid;

    public UILabel label_Title;
    public UILabel SelectCount_Value;
    public UILabel label_soulstone;
    public UIButton button_Gacha;

    public GameObject FxPanel;
    public GameObject FxTrans;
    public GameObject FxPrefab;
        
    private HeroInfo        selectedHero;
    /// <summary>
    /// Heroes shown in the list, rebuilt from the record each time the panel is shown; UpdateItem
    /// reads it by slot index.
    /// </summary>
    private List<HeroInfo>  m_HeroInfoList = new List<HeroInfo>();
    /// <summary>
    /// Current picks keyed by hero table index, so an index can be picked only once. OnDisable
    /// empties it, so every opening starts with no picks.
    /// </summary>
    private Dictionary<long, HeroInfo> m_HeroSelectedList = new Dictionary<long, HeroInfo>();
    /// <summary>
    /// Heroes granted by draws and re-draws while this component lives; only Start clears it.
    /// </summary>
    private List<HeroInfo>  m_SoulStoneNewHeroList = new List<HeroInfo>();

    /// <summary>
    /// Hero from the latest draw or re-draw. A re-draw sends its char_no and index to the server,
    /// so it must hold a drawn hero before one starts.
    /// </summary>
    private HeroInfo m_NewHeroInfo = null;
    private bool IsOnMoreGachaHero = false;
    /// <summary>
    /// 0 at the start of a draw, 1 after the first draw, plus one for each re-draw;
    /// Coroutine_ShowFX reads it to choose the result popup state.
    /// </summary>
    private int currentPhase = 0;

    /// <summary>
    /// Must be set before the panel is shown. Update, UpdateInfo, the list refresh and
    /// IsSelectHeroListFull do nothing, or return false, while it is null.
    /// </summary>
    public Record_SoulStoneHeroList recordSoulStoneHeroList { get; set; }
    public HeroInfo SelectedHero      { get { return selectedHero; } }
    public List<HeroInfo> SoulStoneNewHeroList { get { return m_SoulStoneNewHeroList; } }

    public HeroInfo NewHeroInfo { get { return m_NewHeroInfo; } }
    public bool IsHeroSelectedEmpty { get { if(m_HeroSelectedList == null) return true; return m_HeroSelectedList.Count == 0;  } }

    public bool isOnMoreGachaHero { get { return IsOnMoreGachaHero; } set { IsOnMoreGachaHero = value; } }
    public int CurrentPhase { get { return currentPhase; } }

    void Awake()
    {
        // Registers with PanelRoot so the result popup can reach this panel through PanelRoot.Get.
        // The list loads only after the show animation ends, and onExit is stacked so an undo/back
        // step hides the panel.
        PanelRoot.Register<UIPanel_SoulStoneSelectGacha>(this);

        ShowHidePanel panel = GetComponent<ShowHidePanel>();

        panel.onShowFinished = onStart;

        UndoRoot.StackCommand(this, onExit);
    }
    void onExit()
    {
        PanelRoot.Hide(this);
    }
    void OnDisable()
    {
        m_HeroSelectedList.Clear();
    }

    void Start() 
    {
        // Start runs once per component, so heroes granted in earlier openings stay in the list,
        // because OnDisable does not clear it.
        m_SoulStoneNewHeroList.Clear();
    }
    void onStart()
    {
        StartCoroutine(Coroutine_ReFreshHeroList());
    }
    void Update()
    {
        if(recordSoulStoneHeroList == null)
            return;

        // Shows the picked count against the required count every frame, e.g. 2 of 3.
        SelectCount_Value.text = string.Format(LocaleString.Find("SoulStoneShop.SelectGacha.SelectCount"), m_HeroSelectedList.Count.ToString(), recordSoulStoneHeroList.SelectCount.ToString());

        // The button is enabled only when the balance covers the price and the pick count equals
        // SelectCount exactly. For example, a price of 300, a balance of 500 and SelectCount 3
        // with 2 picks leaves it disabled. Each branch writes isEnabled only when the value
        // changes.
        if((int)recordSoulStoneHeroList.SoulStone <= (long)Player_Info.instance.SoulStone)
        {
            if(m_HeroSelectedList.Count == (int)recordSoulStoneHeroList.SelectCount)
            {
                if(false == button_Gacha.isEnabled)
                    button_Gacha.isEnabled = true;
            }
            else
            {
                if(button_Gacha.isEnabled)
                    button_Gacha.isEnabled = false;
            }
        }
        else
        {
            if(button_Gacha.isEnabled)
                button_Gacha.isEnabled = false;
        }
    }

    public void UpdateInfo()
    {
        if(null == recordSoulStoneHeroList)
            return;

        label_Title.text         = string.Format(LocaleString.Find("SoulStoneShop.SelectGacha.Title"), recordSoulStoneHeroList.SelectCount);
        // {0:#,0} adds group separators, e.g. 12000 shows as 12,000 under an English culture.
        label_soulstone.text     = string.Format("{0:#,0}", recordSoulStoneHeroList.SoulStone);        
        // Resets the shown pick count to 0 for a fresh selection.
        SelectCount_Value.text   = string.Format(LocaleString.Find("SoulStoneShop.SelectGacha.SelectCount"), 0, recordSoulStoneHeroList.SelectCount.ToString());
    }

    IEnumerator Coroutine_ReFreshHeroList()
    {
        if(null == recordSoulStoneHeroList)
            yield break;

        // Touch stays off and the loading panel stays up until both list coroutines finish. The
        // null-record exit above comes first, so it never changes touch.
        Player_Info.instance.useTouch(false);
        PanelRoot.Show<UIPanel_SyncLoading>();

        m_HeroInfoList.Clear();

        HeroInfo heroInfo = null;

        for (int i = 0 ; i < recordSoulStoneHeroList.recordSoulStoneHeroInfo.Length; i++)
        {
            // Each record entry becomes a level-1 preview hero. Entries for which
            // CreateHero_ByIndex returns null are skipped, so the list can be shorter than the
            // record.
            heroInfo = Player_Info.instance.CreateHero_ByIndex((int)recordSoulStoneHeroList.recordSoulStoneHeroInfo[i].Index, 1);

            if (heroInfo != null)
            {
                m_HeroInfoList.Add(heroInfo);
            }
        }
     
        ClearAllTargetedHeroList();

        // Old rows are removed before the draggable panel is initialized with the new count.
        yield return StartCoroutine(Coroutine_DeleteAllHeroList());
        yield return StartCoroutine(Coroutine_AddHeroList());

        PanelRoot.Hide<UIPanel_SyncLoading>();
        Player_Info.instance.useTouch(true);
    }

    void UpdateItem(UIListItem item, int index)
    {
        // Callback from UIDraggablePanel2 for each slot it fills. Slot indexes at or past the end
        // of the list are ignored, and a row without a UIItem is left as it is.
        UIItem targetItem = item.Target.GetComponent<UIItem>();

        if (index >= m_HeroInfoList.Count)
            return;

        if (null != targetItem)
        {
            targetItem.heroInfo = m_HeroInfoList[index];
            targetItem.UpdateInfo();          
        }
    }

    IEnumerator Coroutine_AddHeroList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);

        // widgetsAreStatic is switched off while rows are created and moved, so the panel rebuilds
        // their geometry; the old value is restored after Refresh.
        bool widgetsAreStatic = panel.widgetsAreStatic;

        panel.widgetsAreStatic = false;

        yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init
            (m_HeroInfoList.Count, new UIDraggablePanel2.ChangeIndexDelegate(UpdateItem), new WaitForEndOfFrame()));

        // Waits frame by frame until InitComplete, so Reposition and ResetPosition see every row.
        while (DragPanel.GetComponent<UIDraggablePanel2>().InitComplete == false)
            yield return new WaitForEndOfFrame();

        Grid.GetComponent<UIGrid>().Reposition();
        DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;

    }
    IEnumerator Coroutine_DeleteAllHeroList()
    {
        DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }

    /// <summary>
    /// Clears the choiced flag on every listed hero, then lets each active grid row redraw its
    /// check state; missing or inactive rows are skipped.
    /// </summary>
    public void ClearAllChoicedHeroList()
    {
        foreach (HeroInfo heroInfo in m_HeroInfoList)
        {
            if (heroInfo.choiced)
            {
                heroInfo.choiced = false;
            }
        }

        int childCount = Grid.transform.childCount;

        if (childCount <= 0)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            Transform childTransform = Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem item = child.GetComponent<UIItem>();

            if (null != item)
                item.Update_Item_ChoicedCheck();
        }
    }
    /// <summary>
    /// Stops at the first hero with targeted set, so one call clears at most one flag.
    /// </summary>
    public void ClearAllTargetedHeroList()
    {
        foreach (HeroInfo heroInfo in m_HeroInfoList)
        {
            if(heroInfo.targeted)
            {
                heroInfo.targeted = false;
                break;
            }
        }
    }
    /// <summary>
    /// Asks every active grid row to refresh its state; an empty grid returns at once.
    /// </summary>
    public void UpdateStateHeroList()
    {
        int childCount = Grid.transform.childCount;

        if (childCount <= 0)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            Transform childTransform = Grid.transform.GetChild(i);
            if (childTransform == null)
                continue;

            GameObject child = childTransform.gameObject;
            if (child == null)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem item = child.GetComponent<UIItem>();

            if (null != item)
                item.Update_Item_State();
        }
    }
    void OnClick_Button_Close()
    {
        // Returns without hiding when the touch blocker lock cannot be taken.
        if (!UITouchBlocker.TryLock(string.Empty))      return;

        PanelRoot.Hide(this);
    }
    /// <summary>
    /// True once the picks reach SelectCount. It is false while no record is set.
    /// </summary>
    public bool IsSelectHeroListFull()
    {
        if(null == recordSoulStoneHeroList)
            return false;

        if (m_HeroSelectedList.Count < (int)recordSoulStoneHeroList.SelectCount)
            return false;

        return true;
    }
    /// <summary>
    /// Returns false for a null hero or for an index that is already picked, so two heroes with the
    /// same table index cannot both be picked. It returns true only when a pick was added.
    /// </summary>
    public bool InsertHeroSelectList(HeroInfo i_heroInfo)
    {
        if (i_heroInfo == null)
            return false;


        if (!m_HeroSelectedList.ContainsKey((int)i_heroInfo.index))
        {
            m_HeroSelectedList.Add((int)i_heroInfo.index, i_heroInfo);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Counterpart of InsertHeroSelectList: true only when the hero's index was picked and has now
    /// been removed.
    /// </summary>
    public bool RemoveHeroSelectList(HeroInfo i_heroInfo)
    {
        if (i_heroInfo == null)
            return false;

        if (m_HeroSelectedList.ContainsKey((int)i_heroInfo.index))
        {
            m_HeroSelectedList.Remove((int)i_heroInfo.index);
            return true;
        }

        return false;
    }
    void OnClick_Gacha()
    {
        if (!UITouchBlocker.TryLock(string.Empty))      return;

 		// A short balance shows a message and sends no request.
 		if((long)Player_Info.instance.SoulStone < (int)recordSoulStoneHeroList.SoulStone)
		{
			UIPanel_Message_Confirm popup = PanelRoot.Show<UIPanel_Message_Confirm>();
			popup.ShowMessage(LocaleString.Find("SoulStoneShop.SoulStoneShortage"), null);
			return;
		}

        // The draw needs room for one more hero. With 50 slots and 50 heroes, 51 > 50, so the
        // popup offers the slot extension shop instead of drawing.
        int CurrentHeroCount = Player_Info.instance.HeroList.Count + 1;
		if(Player_Info.instance.HeroSlotCount < CurrentHeroCount)
		{
            UIPanel_Message_Confirm popup = PanelRoot.Show<UIPanel_Message_Confirm>();               
            popup.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
			return;
		}

        StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_G());
    }
    void OnOpenExtendHeroInven()
    {
        ShopManager.instance.OnOpenExtendHeroInven();
    }
    /// <summary>
    /// Repeats the full draw with the current picks after the same slot check. Unlike
    /// OnClick_Gacha, it takes no touch lock and does no balance check.
    /// </summary>
    public void OnGacha_RETRY()
    {
        int CurrentHeroCount = Player_Info.instance.HeroList.Count + 1;
        if(Player_Info.instance.HeroSlotCount < CurrentHeroCount)
		{
            UIPanel_Message_Confirm popup = PanelRoot.Show<UIPanel_Message_Confirm>();               
            popup.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
			return;
		}

        StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_G());
    }
    /// <summary>
    /// Starts a gem-paid re-draw of the hero just drawn, after the same slot check. It marks the
    /// session as re-drawing, so Coroutine_ShowFX opens the select result popup.
    /// </summary>
    public void OnGacha_RETRY_OneMore()
    {
        int CurrentHeroCount = Player_Info.instance.HeroList.Count + 1;
        if(Player_Info.instance.HeroSlotCount < CurrentHeroCount)
		{
            UIPanel_Message_Confirm popup = PanelRoot.Show<UIPanel_Message_Confirm>();               
            popup.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
			return;
		}

        isOnMoreGachaHero = true;

        StartCoroutine(Coroutine_P_CHARACTER_SOUL_STONE_GACHA_RETRY_U());
    }
    public IEnumerator Coroutine_ShowFX()
    {
        // Shows the explosion effect for 1.1 seconds before any result popup opens. The spawned
        // effect object is parented under FxTrans and is not destroyed here.
        FxPanel.SetActive(true);
        AudioManager.instance.PlayOneShot((int)AudioMixer.Occasion, "soulstone_explosion", true);

        GameObject fx = Instantiate(FxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;
       
        yield return new WaitForSeconds(1.1f);
        
        FxPanel.SetActive(false);

        // With console value ReTrySoulStoneGachaHero at 1, a re-drawing session opens the select
        // result popup. NoMoreReTrySoulStoneGachaHero turns true once currentPhase passes 2: the
        // first draw gives 1, the first re-draw gives 2 (more allowed) and the second re-draw
        // gives 3 (stop). A plain draw opens the result popup only at phase 1. Any other console
        // value always opens the plain result popup.
        if(ConsoleValue.Find("ReTrySoulStoneGachaHero") == 1)
        {
            if(isOnMoreGachaHero)
            {
                if(currentPhase > 2)
                {
                    PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().NoMoreReTrySoulStoneGachaHero = true;
                }
                else
                {
                    PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().NoMoreReTrySoulStoneGachaHero = false;
                }

                PanelRoot.Show<UIPanel_SoulStone_Result_Select_Popup>().heroInfo = m_NewHeroInfo;
                PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().UpdateSelectHeroList();
            }
            else
            {
                if(currentPhase == 1)
                {
                    PanelRoot.Show<UIPanel_SoulStone_Result_Popup>().NoMoreReTrySoulStoneGachaHero = false;
                    PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().heroInfo = m_NewHeroInfo;
                }
            }
        }
        else
        {
            // The flag is set before heroInfo because the popup's heroInfo setter redraws the
            // popup and reads the flag.
            PanelRoot.Show<UIPanel_SoulStone_Result_Popup>().NoMoreReTrySoulStoneGachaHero = false;
            PanelRoot.Get<UIPanel_SoulStone_Result_Popup>().heroInfo = m_NewHeroInfo;
        }
        
    }
    public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_G()
    {
        // Touch stays off for the whole draw and comes back on at the error exit or after the
        // effect. currentPhase restarts at 0 for each new draw.
        Player_Info.instance.useTouch(false);

        currentPhase = 0;

        // SP_CALL
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        
        List<selectHero_elem> list_sel_char = new List<selectHero_elem>();

        // Each pick is sent as its table index and its class as a byte, together with the user
        // number and the record's Step.
        foreach (KeyValuePair<long, HeroInfo> kv in m_HeroSelectedList)
        {
            HeroInfo selectHeroInfo = kv.Value;

            list_sel_char.Add( new selectHero_elem() {
                char_index = (int)selectHeroInfo.index, 
                char_grade = (byte)selectHeroInfo.Class
            } );                   
        }                   

        var arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_SOUL_STONE_G, webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME, new i_soul_stone_gacha { i_user_no = Player_Info.instance.User_no, i_step = (byte)recordSoulStoneHeroList.Step, 
                selectHeroList = list_sel_char.ToArray()});
        yield return arEncrypt.coroutine;
        o_soul_stone_gacha output = arEncrypt.Value;
      
        // Any nonzero o_result is an error: touch is restored, the shared error handler runs, and
        // the panel closes without changing the balance or adding heroes.
        if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);

			yield return RootScript.HandleLogicErrorWebService(output);

			PanelRoot.Hide(this);
            yield break;
		}
        
        // The server's balance replaces the local soul stone count.
        Player_Info.instance.SoulStone = (uint)output.o_current_soul_stone;

        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        // The drawn hero is built at level 1 from the returned char_no and index.
        desc.char_no    = output.o_char_no;
        desc.char_index = (int)output.o_char_index;
        desc.char_level = 1;

        m_NewHeroInfo = Player_Info.instance.CreateHeroInfo(desc);

        if (m_NewHeroInfo != null)
        {
            // Granted heroes are collected for the whole panel session; the list is only cleared
            // in Start. It takes a copy, as the re-draws do: a re-draw updates the drawn hero itself.
            m_SoulStoneNewHeroList.Add(Player_Info.instance.CreateHero(desc));
            // Marked as new and given any event buff skill for its index before the result popup
            // shows it.
            m_NewHeroInfo.new_hero = true;
            m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
        }

        List<int> heroIndexList = new List<int>();
        // The illustration update gets the index only when Table_Hero_Info has a record for it;
        // otherwise it runs with an empty array.
        Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_index) as Record_Hero_Info;
        if (recordHeroInfo != null)
        {
            heroIndexList.Add(output.o_char_index);
        }

        yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

        // Raised before Coroutine_ShowFX, so the popup choice sees 1 after a first draw.
        currentPhase++;

        // Quest changes are flushed before the effect plays.
        yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        
        yield return StartCoroutine (Coroutine_ShowFX());

        yield return new WaitForSeconds (0.2f);

        Player_Info.instance.useTouch(true);
    }
    public IEnumerator Coroutine_P_CHARACTER_SOUL_STONE_GACHA_RETRY_U()
    {
        Player_Info.instance.useTouch(false);
       
        // SP_CALL
        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        
        // The re-draw sends the current hero's char_no and index, so it depends on m_NewHeroInfo
        // from an earlier draw.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_CHARACTER_SOUL_STONE_GACHA_RETRY_U, webFacade.Service.BeginSP_CALL_RAW_GAME,
            webFacade.Service.EndSP_CALL_RAW_GAME, new i_soul_stone_gacha_retry_u { i_user_no = Player_Info.instance.User_no, 
                                                     i_step = (byte)recordSoulStoneHeroList.Step, 
                                                     i_char_no = m_NewHeroInfo.char_no, 
                                                     i_char_index = (int)m_NewHeroInfo.index});       
        yield return arEncrypt.coroutine;
        o_soul_stone_gacha_retry_u output = arEncrypt.Value;
      
        if (output.o_result != 0)
		{
			Player_Info.instance.useTouch(true);

			yield return RootScript.HandleLogicErrorWebService(output);

			PanelRoot.Hide(this);
            yield break;
		}
        
        // The answer carries the gem balance, so gems are updated here and the soul stone balance
        // is left as it is.
        Player_Info.instance.Gem = (uint)output.o_current_gemstone;

        CreateHeroDesc desc = new CreateHeroDesc();
        desc.Clear();
        desc.char_no    = output.o_char_no;
        desc.char_index = (int)output.o_char_index;
        desc.char_level = 1;
        
        // 이전 최초 획득 영웅에 대한 정보.
        HeroInfo newHeroInfo = Player_Info.instance.CreateHero(desc);

        if (newHeroInfo != null)
        {
            PanelRoot.Get<UIPanel_SoulStoneSelectGacha>().SoulStoneNewHeroList.Add(newHeroInfo);
        }
        
        // 새롭게 뽑힌 영웅에 대한 정보.
        m_NewHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
        m_NewHeroInfo.new_hero = true;
        m_NewHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill((int)m_NewHeroInfo.index);
        
        List<int> heroIndexList = new List<int>();
        Record_Hero_Info recordHeroInfo = GameDatabase.FindRecord("Table_Hero_Info", (uint)output.o_char_index) as Record_Hero_Info;
        if (recordHeroInfo != null)
        {
            heroIndexList.Add(output.o_char_index);
        }

        yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndexList.ToArray()));

        // Each re-draw adds one without a reset, which is what ends re-draws after the second.
        currentPhase++;

        yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());
        
        yield return StartCoroutine (Coroutine_ShowFX());
        yield return new WaitForSeconds (0.2f);

        Player_Info.instance.useTouch(true);
    }
}
