/*
 * Runs the rune compose panel, where the player fills an ordered list of slots with runes and
 * spends honor points to turn them into one rune a class higher. Inserts and slot clicks change
 * both the slot's runeInfo and that rune's choiced/choicedCount flags, then re-run the same
 * sequence: update the result preview, enable the next empty slot, and enable compose only when
 * every slot is filled. OnClick_Compose takes the cost from the first filled slot, checks honor
 * points, and starts a coroutine that locks touch and sends all slot rune indices to the server.
 * On success it swaps the source runes for the made rune in Player_Info, plays an effect, shows a
 * popup for the new rune and resets the panel and inventory.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Slot order in m_runeSlotList matters, because the first empty slot is always the one that is
/// filled and the one left enabled for equipping.
/// </summary>
public class UIRune_Compose : MonoBehaviour {
	public UIButton button_Compose;
	public UILabel label_Cost;

	public GameObject FxTrans;
	public GameObject UIFxPrefab;

	/// <summary>
	/// Shows the expected outcome, filled from the first filled slot. Its active state is also the
	/// flag that ShowRuneResult and HideRuneResult check.
	/// </summary>
	public UIItem_RuneConvertSlot_Resurt runeResult;

    /// <summary>
    /// Click handlers match slots by each slot's index field, not by list position, and a slot
    /// counts as empty through its IsEmpty property.
    /// </summary>
    public List<UIItem_RuneConvertSlot> m_runeSlotList = new List<UIItem_RuneConvertSlot>();

    /// <summary>
    /// Written by Coroutine_P_MEMBER_RUNE_COMPOSE and read by Coroutine_Compose_Event after it
    /// returns; still null afterwards means the compose did not go through.
    /// </summary>
    private RuneInfo newRune;
    
    [SerializeField]
    private UITextureFromAssetBundle m_BgTexture;

    void Start()
    {
        if (null != m_BgTexture)
        {
            m_BgTexture.spriteName = "rune_under_mix";
        }
    }

    // Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Releases the rune in the slot whose index matches. choicedCount drops by one without going
	/// below zero, and choiced is cleared only when it reaches zero, so a rune placed in several
	/// slots stays marked until its last slot is cleared. If no slot matches, only the refresh
	/// steps below run.
	/// </summary>
	public void OnClick_RuneSlot(int index) 
    {
        foreach (var item in m_runeSlotList)
        {
            if (index == item.index)
            {
                if (0 < item.runeInfo.choicedCount)
                    item.runeInfo.choicedCount--;

                if (item.runeInfo.choicedCount == 0)
                    item.runeInfo.choiced = false;

                // Called after the flags change and before the slot drops its runeInfo, so the
                // inventory's choice list sees the new counts.
                PanelRoot.Get<UIPanel_RuneConvertInventory>().UpdateChoicedRuneList();
                item.runeInfo = null;
                AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_release", true);

                break;
            }
        }

        // Removing the last rune resets the whole panel including the inventory filter. Otherwise
        // the preview stays, the first empty slot becomes the equip target, and compose is
        // disabled because a slot is now empty.
        if (IsAllEmpty() == true)
        {
            ReFresh();
        }
        else
        {
            HideRuneResult();
            NextRuneSlotEnable();
            CheckRuneSlot();
        }
	}

    void OnClick_ComposeReset()
    {
        // A refused touch lock makes the click do nothing, which keeps it from overlapping another
        // locked action.
        if (UITouchBlocker.TryLock(string.Empty) == false)
        {
            return;
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_release", true);
        ReFresh();
    }

    void OnClick_Compose()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
        {
            return;
        }

        // Cost comes from the first filled slot only, since AutoInsertRune only accepts runes of
        // that slot's class. With every slot empty, or no matching cost record, cost stays 0, and
        // 0 is refused like a shortage, so no request is sent.
        int cost = 0;
        foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
        {
            if (item.IsEmpty == false)
            {
                cost = GetCost(item.runeInfo.recordRuneInfo.Type, item.runeInfo.recordRuneInfo.Class);
                break;
            }
        }

        if (Player_Info.instance.Honor_point < cost || cost == 0)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.HonorPTShortage"), null);
            return;
        }

        StartCoroutine(Coroutine_Compose_Event());
    }

    /// <summary>
    /// Touch stays off for the whole sequence: server call, effect, a 1.5 second wait, then popup
    /// and reset. Each exit turns it back on; on a server error the inner coroutine also turns it
    /// on before handing off to the error handler.
    /// </summary>
    IEnumerator Coroutine_Compose_Event()
    {
        Player_Info.instance.useTouch(false);
        // Cleared first so a rune left over from an earlier compose cannot pass the null check
        // below.
        newRune = null;
        yield return StartCoroutine(Coroutine_P_MEMBER_RUNE_COMPOSE());

        if (null == newRune)
        {
            Player_Info.instance.useTouch(true);
            PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.notCompose"), null, false);
            yield break;
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "soulstone_explosion", true);
        // The effect spawns at FxTrans and is then parented to it so it follows that transform;
        // nothing here destroys it.
        GameObject fx = Object.Instantiate(UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        fx.transform.parent = FxTrans.transform;

        // The delay lets the effect play before the result popup covers the panel.
        yield return new WaitForSeconds(1.5f);

        PanelRoot.Show<UIPanel_Rooting_Item_Popup>().runeInfo = newRune;
        // The popup already holds newRune, so clearing the slots and resetting the inventory
        // afterwards does not affect what it shows.
        ReFresh();

        Player_Info.instance.useTouch(true);
    }

    public void initialize()
    {
        Clear();
        PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.RuneConvert.Compose.selectRune"), null, true);
    }

    /// <summary>
    /// Matches ReFresh except that it leaves the inventory panel alone. Slot runes are unmarked
    /// before the slots drop them, so the inventory no longer shows them as chosen.
    /// </summary>
    public void Clear()
    {
        label_Cost.text = "0";
        button_Compose.isEnabled = false;

        foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
        {
            if (null != item.runeInfo)
            {
                item.runeInfo.choicedCount = 0;
                item.runeInfo.choiced = false;
            }

            item.runeInfo = null;
            // Only slot 0 is re-enabled here; other slots keep their current equip state until
            // NextRuneSlotEnable runs after the next insert.
            if (item.index == 0)
                item.SetEquipEnable(true);
        }

        runeResult.gameObject.SetActive(false);
    }

    public void ReFresh()
    {
        label_Cost.text = "0";
        button_Compose.isEnabled = false;

        foreach (UIItem_RuneConvertSlot item in m_runeSlotList)
        {
            if (null != item.runeInfo)
            {
                item.runeInfo.choicedCount = 0;
                item.runeInfo.choiced = false;
            }

            item.runeInfo = null;
            if (item.index == 0)
                item.SetEquipEnable(true);
        }

        runeResult.gameObject.SetActive(false);

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ResetRuneConvertInventory();
    }

    /// <summary>
    /// Returns early while the preview is visible, so the preview and cost label are set by the
    /// first rune inserted and later inserts do not change them. The preview shows the same type
    /// one class up, so a class 2 source shows class 3. The label shows the compose cost for the
    /// source class with thousands separators, for example 12,500.
    /// </summary>
    void ShowRuneResult()
    {
        if (true == runeResult.gameObject.activeSelf)
        {
            return;
        }

        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == false)
            {
                runeResult.ExpectationRuneType = item.runeInfo.recordRuneInfo.Type;
                runeResult.ExpectationRuneClass = item.runeInfo.recordRuneInfo.Class + 1;
                runeResult.UpdateInfo();
                runeResult.gameObject.SetActive(true);

                label_Cost.text = string.Format("{0:#,0}", GetCost(item.runeInfo.recordRuneInfo.Type, item.runeInfo.recordRuneInfo.Class));
                break;
            }
        }
    }

    /// <summary>
    /// Finds the cost record keyed by class, then the sub-entry whose Type matches. A missing
    /// record or type returns 0, which OnClick_Compose treats as not affordable.
    /// </summary>
    int GetCost(Record_Rune_Info.eType i_type, int i_class)
    {
        Record_Rune_Cost_Info costRuneInfo = GameKernel.GameDatabase.FindRecord("Table_Rune_Cost_Info", i_class) as Record_Rune_Cost_Info;
        if (null == costRuneInfo)
            return 0;

        foreach (Rune_Cost_SubInfo item in costRuneInfo.RuneCostSubInfoList)
        {
            if (i_type == item.Type)
            {
                return item.Compose;
            }
        }

        return 0;
    }

    /// <summary>
    /// Hides the preview and zeroes the label only once every slot is empty, so partly filled slots
    /// keep the preview from the first rune.
    /// </summary>
    void HideRuneResult()
    {
        if (false == runeResult.gameObject.activeSelf)
        {
            return;
        }

        if (IsAllEmpty() == true)
        {
            label_Cost.text = "0";
            runeResult.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Works in two passes: first it disables every empty slot, then it re-enables the first empty
    /// one. Exactly one empty slot then accepts the next rune and filled slots are left as they
    /// are; with no empty slot, none is enabled.
    /// </summary>
    void NextRuneSlotEnable()
    {
        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == true)
            {
                item.SetEquipEnable(false);
            }
        }

        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == true)
            {
                item.SetEquipEnable(true);
                break;
            }
        }
    }

    /// <summary>
    /// Compose is enabled only when no slot is empty, which also holds for an empty slot list.
    /// </summary>
    void CheckRuneSlot()
    {
        bool isOk = true;
        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == true)
            {
                isOk = false;
                break;
            }
        }

        button_Compose.isEnabled = isOk;
    }

    /// <summary>
    /// Also returns true for an empty slot list.
    /// </summary>
    public bool IsAllEmpty()
    {
        bool isOk = true;
        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == false)
            {
                isOk = false;
                break;
            }
        }

        return isOk;
    }

    /// <summary>
    /// Inserts the rune that starts a selection. A class at or above RuneClassOpen is refused, so
    /// with a value of 5 a class-4 rune goes in and a class-5 rune is rejected. No match against
    /// other slots is checked. The rune is marked choiced and its count raised, and the inventory
    /// is then narrowed to runes of this type and class.
    /// </summary>
    public void FirstInsertRune(RuneInfo i_runeInfo)
    {
        if (i_runeInfo == null)
            return;

        int composeMinClass = (int)ConsoleValue.Find("RuneClassOpen");
        if (i_runeInfo.recordRuneInfo.Class >= composeMinClass)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                            LocaleString.Find("Lobby.RuneConvert.Compose.notComposeClass"), null);
            return;
        }

        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == true)
            {
                item.runeInfo = i_runeInfo;
                item.runeInfo.choiced = true;
                item.runeInfo.choicedCount++;
                break;
            }
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_equip", true);
        ShowRuneResult();
        NextRuneSlotEnable();
        CheckRuneSlot();

        PanelRoot.Get<UIPanel_RuneConvertInventory>().ReFreshRuneList_ComposeClass(i_runeInfo.recordRuneInfo.Type, i_runeInfo.recordRuneInfo.Class);
    }

    /// <summary>
    /// Inserts a further rune and returns false after showing a message on any rejection. Only the
    /// first filled slot is compared against. The rune must be below RuneClassOpen and of the same
    /// class, and gold runes pair only with gold while non-gold types may mix with each other. With
    /// every slot full it is refused with noMoreSelect.
    /// </summary>
    public bool AutoInsertRune(RuneInfo i_runeInfo)
    {
        if (i_runeInfo == null)
            return false;

        int composeMinClass = (int)ConsoleValue.Find("RuneClassOpen");
        if (i_runeInfo.recordRuneInfo.Class >= composeMinClass)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                            LocaleString.Find("Lobby.RuneConvert.Compose.notComposeClass"), null);
            return false;
        }

        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == false)
            {
                if (item.runeInfo.recordRuneInfo.Class.Value != i_runeInfo.recordRuneInfo.Class.Value)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                                    LocaleString.Find("Lobby.RuneConvert.Compose.notComposeEqual"), null);
                    return false;
                }

                // Gold is checked both ways: a gold slot refuses a non-gold rune, and a non-gold
                // slot refuses a gold one.
                if (item.runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
                {
                    if (i_runeInfo.recordRuneInfo.Type != Record_Rune_Info.eType.gold)
                    {
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                                        LocaleString.Find("Lobby.RuneConvert.Compose.notComposeGold"), null);
                        return false;
                    }
                }
                else if (i_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                                    LocaleString.Find("Lobby.RuneConvert.Compose.notComposeRGB"), null);
                    return false;
                }

                break;
            }
        }

        bool selectOk = false;
        foreach (var item in m_runeSlotList)
        {
            if (item.IsEmpty == true)
            {
                item.runeInfo = i_runeInfo;
                selectOk = true;
                break;
            }
        }

        if (false == selectOk)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(
                                                            LocaleString.Find("Lobby.RuneConvert.Compose.noMoreSelect"), null);
            return false;
        }

        AudioManager.instance.PlayOneShot(AudioManager.SoundType.MAIN, "rune_equip", true);
        ShowRuneResult();
        NextRuneSlotEnable();
        CheckRuneSlot();

        return true;
    }

    /// <summary>
    /// Collects the Index of every filled slot, so a rune placed in two slots is sent twice. On
    /// success one copy of each sent index is removed from the player's runes (index 0 skipped),
    /// honor points are taken from the server, and the made rune is added and flagged new. A
    /// nonzero o_result turns touch back on, waits for the error handler, and leaves newRune null.
    /// </summary>
    public IEnumerator Coroutine_P_MEMBER_RUNE_COMPOSE()
    {
        List<int> runeIndexList = new List<int>();
        runeIndexList.Clear();

        foreach (var item in m_runeSlotList)
        {
            if (null == item.runeInfo)
            {
                continue;
            }

            runeIndexList.Add(item.runeInfo.Index);
            
        }

        var webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        i_member_rune_compose postArg = new i_member_rune_compose();
        postArg.i_user_no = Player_Info.instance.User_no;
        postArg.i_src_rune_index = runeIndexList.ToArray();

        // The call runs as a coroutine, and Value is read only after that coroutine has finished.
        var apiResult = CryptoFacade.EncryptCallServiceEx(webFacade, webFacade.Service.P_MEMBER_RUNE_COMPOSE, webFacade.Service.BeginSP_CALL_RAW, webFacade.Service.EndSP_CALL_RAW, postArg);
        yield return apiResult.coroutine;
        var result = apiResult.Value as o_member_rune_compose;
        if (result.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(result);
            yield break;
        }

        foreach (var runeIndex in runeIndexList)
        {
            if (0 == runeIndex)
            {
                continue;
            }

            Player_Info.instance.RemoveRuneList(runeIndex, 1);
        }

        // Honor points are set from the server's balance rather than by subtracting the local
        // cost.
        Player_Info.instance.Honor_point = result.o_cur_honor_point;

        newRune = Player_Info.instance.InsertRuneList(result.o_made_rune_index, result.o_made_rune_cnt);
        if (null != newRune)
        {
            newRune.newRune = true;
        }
    }
}
