/*
 * Runs the rune conversion panel: one target slot takes a rune whose class is at least
 * RuneConvertEnableClass, shows a same-class result preview, and lists gold and gem prices from
 * the convert cost table. Converting sends the target's index, the amount paid and a phase number
 * to the server. On success it replaces the rune in Player_Info, updates gold and gems from the
 * reply, plays an effect, and opens a popup priced for the next conversion. currentPhase counts
 * successful conversions since the last Reset or ResetPhase and picks which of four gem prices
 * applies, while VipRunConvert marks a gold conversion made while VIP rune coins remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRune_Convert : MonoBehaviour {
	public UIButton button_Convert_Gold;
    public UIButton button_Convert_Gem;
    public UILabel label_Cost_Gold;
    public UILabel label_Cost_Gem;

	public GameObject FxTrans;
	public GameObject UIFxPrefab;

    public UIItem_RuneConvertSlot runeTarget;
    public UIItem_RuneConvertSlot_Resurt runeResult;

    /// <summary>
    /// Turned on by ShowRuneResult only when VIP rune coins remain, and turned off by Reset and
    /// ReFresh.
    /// </summary>
    public GameObject sprite_vip;

    private RuneInfo newRune;
    /// <summary>
    /// The phase sent is always currentPhase + 1, and it rises only after a successful reply.
    /// ReFresh keeps it, so chained conversions keep counting; Reset, ResetPhase and AutoInsertRune
    /// set it to 0.
    /// </summary>
    private int currentPhase;
    /// <summary>
    /// Set by a gold conversion while VIP rune coins remain, and cleared together with the coin
    /// count after a successful reply.
    /// </summary>
    private bool VipRunConvert;

    [SerializeField]
    private UITextureFromAssetBundle m_BgTexture;
    
    void Start()
    {
        currentPhase = 0;
        VipRunConvert = false;

        if (null != m_BgTexture)
        {
            m_BgTexture.spriteName = "rune_under_re2";
        }
    }

    // Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only clicks on the target slot do anything, and they reset the panel including the phase and
	/// inventory choices.
	/// </summary>
	public void OnClick_RuneSlot(int index, bool i_isTarget) 
    {
        if (i_isTarget)
        {
            AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_release", true);
            Reset();
        }
	}

    void OnClick_ConvertReset()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
        {
            return;
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_release", true);
        Reset();
    }

    void OnClick_Convert_Gold()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
        {
            return;
        }

        // The phase does not affect the gold price, and with VIP rune coins left GetCost_Gold
        // returns 100 whatever the table holds.
        int cost = GetCost_Gold(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class);
        if (Player_Info.instance.Gold < cost)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.GoldShortageBuyGoldShop"), null);
            return;
        }

        // Set before the request so Coroutine_P_MEMBER_RUNE_CONVERT sends the VIP key and then
        // consumes the coins on success.
        if (VIPManager.instance.vip_remain_rune_coin > 0)
            VipRunConvert = true;

        int phase = currentPhase + 1;
        StartCoroutine(Coroutine_Convert_Event(cost, 0, phase));
    }

    void OnClick_Convert_Gem()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
        {
            return;
        }

        // The gem price depends on the next phase: after one successful conversion currentPhase is
        // 1, so Phase_2_Gem is charged. If gems are short, the player can choose to open the gem
        // shop.
        int phase = currentPhase + 1;
        int cost = GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class, phase);
        if (Player_Info.instance.Gem < cost)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        StartCoroutine(Coroutine_Convert_Event(0, cost, phase));
    }

    void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    /// <summary>
    /// Puts the given rune straight into the target slot and charges the next phase's gem price,
    /// with no preview update and no touch lock. A price of 0, from no matching record or a phase
    /// past 4, returns without doing anything.
    /// </summary>
    public void OnReConvert_Gem(RuneInfo i_runeInfo)
    {
        if (i_runeInfo == null)
            return;

        runeTarget.runeInfo = i_runeInfo;

        int phase = currentPhase + 1;
        int cost = GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class, phase);
        if (cost == 0)
        {
            return;
        }
        if (Player_Info.instance.Gem < cost)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }

        StartCoroutine(Coroutine_Convert_Event(0, cost, phase));
    }

    /// <summary>
    /// Touch stays off across the request, the effect and a 1.5 second wait. Each exit turns it
    /// back on, and a null newRune shows the NotConvert notice.
    /// </summary>
    IEnumerator Coroutine_Convert_Event(int i_gold, int i_gem, int i_phase)
    {
        Player_Info.instance.useTouch(false);
        newRune = null;

        yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_CONVERT(i_gold, i_gem, i_phase));

        if (null == newRune)
        {
            Player_Info.instance.useTouch(true);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.Rune.NotConvert", null, false);
            yield break;
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "soulstone_explosion", true);
        GameObject fx = Object.Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;

        yield return new WaitForSeconds(1.5f);

        int nextPhase = currentPhase + 1;
        // currentPhase was already raised by the request, so this is the price of the following
        // conversion. On a first conversion the phase goes 0 to 1, the popup gets Phase_2_Gem, and
        // phase is set to 1.
        PanelRoot.Show<UIPanel_RuneConvertInfo_Popup>().cost = GetCost_Gem(newRune.recordRuneInfo.Type, newRune.recordRuneInfo.Class, nextPhase);
        PanelRoot.Get<UIPanel_RuneConvertInfo_Popup>().phase = currentPhase;
        PanelRoot.Get<UIPanel_RuneConvertInfo_Popup>().runeInfo = newRune;


        // Clears the target but keeps currentPhase, and refreshes the inventory list instead of
        // clearing its choices.
        ReFresh();

        Player_Info.instance.useTouch(true);
    }

    public void initialize()
    {
        Reset();
        PanelRoot.Show<UIPanel_Message_Notice>().ShowLocaleString("Lobby.Rune.SelectConvert", null, true);
    }

    /// <summary>
    /// Differs from ReFresh by zeroing currentPhase and clearing every chosen rune in the
    /// inventory.
    /// </summary>
    public void Reset()
    {
        currentPhase = 0;
        label_Cost_Gold.text = "0";
        label_Cost_Gem.text = "0";

        button_Convert_Gold.isEnabled = false;
        button_Convert_Gem.isEnabled = false;

        runeTarget.runeInfo = null;
        runeTarget.SetEquipEnable(true);

        sprite_vip.SetActive(false);

        runeResult.gameObject.SetActive(false);

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ClearAllChoicedRuneList();
    }

    public void ResetPhase()
    {
        currentPhase = 0;
    }

    public void ReFresh()
    {
        label_Cost_Gold.text = "0";
        label_Cost_Gem.text = "0";

        button_Convert_Gold.isEnabled = false;
        button_Convert_Gem.isEnabled = false;
        
        runeTarget.runeInfo = null;
        runeTarget.SetEquipEnable(true);

        sprite_vip.SetActive(false);

        runeResult.gameObject.SetActive(false);
    
        PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList();
    }

    /// <summary>
    /// Runs only while the preview is hidden and a target is set. The preview keeps the target's
    /// class, and the gem label always shows the phase 1 price whatever currentPhase is. This is
    /// the only place the convert buttons are enabled.
    /// </summary>
    void ShowRuneResult()
    {
        if (true == runeResult.gameObject.activeSelf)
        {
            return;
        }

        if (runeTarget.runeInfo != null)
        {
            runeResult.ExpectationRuneType = runeTarget.runeInfo.recordRuneInfo.Type;
            runeResult.ExpectationRuneClass = runeTarget.runeInfo.recordRuneInfo.Class;
            runeResult.UpdateInfo();
            runeResult.gameObject.SetActive(true);

            label_Cost_Gold.text = string.Format("{0:#,0}", GetCost_Gold(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class));
            label_Cost_Gem.text = string.Format("{0:#,0}", GetCost_Gem(runeTarget.runeInfo.recordRuneInfo.Type, runeTarget.runeInfo.recordRuneInfo.Class, 1));
            button_Convert_Gold.isEnabled = true;
            button_Convert_Gem.isEnabled = true;

            if (VIPManager.instance.vip_remain_rune_coin > 0)
                sprite_vip.SetActive(true);
            else
                sprite_vip.SetActive(false);
        }
    }

    /// <summary>
    /// Scans every record in the table and uses the first whose type and class both match. A match
    /// returns 100 while VIP rune coins remain, otherwise Phase_1_Gold; no match returns 0.
    /// </summary>
    int GetCost_Gold(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_ConvertCost_Info costRuneInfo = null;

        GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_Rune_ConvertCost_Info");
        foreach (GameKernel.IRecord item in table.Values)
        {
            costRuneInfo = item as Record_Rune_ConvertCost_Info;

            if (costRuneInfo != null && i_type == costRuneInfo.Type && i_class == costRuneInfo.Class.Value) 
            {
                if (VIPManager.instance.vip_remain_rune_coin > 0)
                {
                    return 100;
                }

                return costRuneInfo.Phase_1_Gold;
            }
        }

        return 0;
    }


    /// <summary>
    /// Uses the same first-match scan, picking the gem column for phases 1 to 4. Any other phase,
    /// or no matching record, returns 0.
    /// </summary>
    int GetCost_Gem(Record_Rune_Info.eType i_type, int i_class, int phase)
    {
        Record_Rune_ConvertCost_Info costRuneInfo = null;

        GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_Rune_ConvertCost_Info");
        foreach (GameKernel.IRecord item in table.Values)
        {
            costRuneInfo = item as Record_Rune_ConvertCost_Info;

            if (costRuneInfo != null && i_type == costRuneInfo.Type && i_class == costRuneInfo.Class.Value)
            {
                if (phase == 1)
                    return costRuneInfo.Phase_1_Gem.Value;
                if (phase == 2)
                    return costRuneInfo.Phase_2_Gem.Value;
                if (phase == 3)
                    return costRuneInfo.Phase_3_Gem.Value;
                if (phase == 4)
                    return costRuneInfo.Phase_4_Gem.Value;
            }
        }
        return 0;
    }

    /// <summary>
    /// Zeroes the phase first, even when the rune is then refused. The bound runs the other way
    /// from composing: the class must be at least RuneConvertEnableClass, so with 4 a class-3 rune
    /// is refused and 4 is put into the message. Only an empty target accepts the rune.
    /// </summary>
    public bool AutoInsertRune(RuneInfo i_runeInfo)
    {
        currentPhase = 0;

        if (i_runeInfo == null)
            return false;
        
        int composeMinClass = (int)ConsoleValue.Find("RuneConvertEnableClass");
        if (composeMinClass > i_runeInfo.recordRuneInfo.Class)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                            string.Format(
                                                                LocaleString.Find("Lobby.Rune.Enable4Star"), composeMinClass), 
                                                                null);
            return false;
        }

        if (runeTarget.runeInfo == null)
        {
            runeTarget.runeInfo = i_runeInfo;
            ShowRuneResult();
            return true;
        }
        else
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.noMoreSelect", null);
            return false;
        }
    }

    /// <summary>
    /// Sends the target rune's index, the gold and gem paid, the phase, the VIP grade and the VIP
    /// key flag. On success it raises currentPhase, removes one of the target rune, sets gold and
    /// gems from the server's balances, consumes the VIP coins if this conversion used them, and
    /// adds the made rune flagged new. A nonzero o_result turns touch back on, waits for the error
    /// handler, and leaves newRune null.
    /// </summary>
    public IEnumerator Coroutine_P_MEMBER_RUNE_CONVERT(int i_gold, int i_gem, int i_phase)
    {
        var webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_member_rune_convert postArg = new i_member_rune_convert();
        postArg.i_user_no = Player_Info.instance.User_no;
        postArg.i_src_rune_index = runeTarget.runeInfo.Index;
        postArg.i_use_money = i_gold;
        postArg.i_use_gemstone = i_gem;
        postArg.i_phase = i_phase;
        postArg.i_vip_grade = (sbyte)VIPManager.instance.Vip_grade;
        postArg.i_used_vip_key = VipRunConvert ? (byte)8 : (byte)0;

        var apiResult = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_MEMBER_RUNE_CONVERT, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, postArg);
        yield return apiResult.coroutine;
        var result = apiResult.Value as o_member_rune_convert;
        
        if (result.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(result);
            yield break;
        }

        // Raised before Coroutine_Convert_Event reads it to price and label the popup.
        currentPhase++;
        Player_Info.instance.RemoveRuneList(runeTarget.runeInfo.Index, 1);
        Player_Info.instance.Gold = (uint)result.o_cur_money;
        Player_Info.instance.Gem = (uint)result.o_cur_gemstone;

        // Both conditions must hold, so a gem conversion or a gold one made without coins leaves
        // the local coin count unchanged.
        if (VIPManager.instance.vip_remain_rune_coin > 0 && true == VipRunConvert)
        {
            VipRunConvert = false;
            VIPManager.instance.vip_remain_rune_coin = 0;
        }

        newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);
        if (null != newRune)
        {
            newRune.newRune = true;
        }
    }
}
