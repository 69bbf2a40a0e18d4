/*
 * Shows a visited user's hero rune slots. Assigning targetHeroInfo unlocks as many slots as the
 * visited account level allows, in list order, then fills each unlocked slot with the hero's rune
 * for that slot's index or marks it empty. Clicking a filled slot opens the rune popup, and the
 * detail button opens the detail panel for the same hero.
 */
using UnityEngine;
using System.Collections.Generic;

//! Rune리스트
[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitRuneInfo", "Anchor_Center")]
public class UIPanel_VisitRuneInfo : MonoBehaviour {
    private HeroInfo m_targetHeroInfo = null;
    private RuneInfo m_targetRuneInfo = null;
    public List<UIItem_RuneSlot> m_RuneSlotInfoList = new List<UIItem_RuneSlot>();

    public HeroInfo targetHeroInfo {
        get {
            return m_targetHeroInfo;
        }
        // Setting the hero redraws the slots at once; setting targetRuneInfo has no such side
        // effect.
        set {
            m_targetHeroInfo = value;
            UpdateRuneSlotInfo();
        }
    }

    public RuneInfo targetRuneInfo {
        get {
            return m_targetRuneInfo;
        }
        set {
            m_targetRuneInfo = value;
        }
    }

    void Awake() {
        PanelRoot.Register(this);
        UndoRoot.StackPanel(this);
    }

    void Start() {
    }

    void UpdateRuneSlotInfo() {
        if (m_targetHeroInfo == null)
            return;
        int UnLockSlotCount = ClacUnLockCount();

        // Only the first N list entries are unlocked, where N comes from ClacUnLockCount; once N
        // reaches zero the loop stops, and later slots keep whatever IsLock they already had.
        foreach (UIItem_RuneSlot temp in m_RuneSlotInfoList) {
            if (UnLockSlotCount > 0) {
                temp.IsLock = false;
                temp.UpdateInfo();
                --UnLockSlotCount;
            }
            else if (UnLockSlotCount == 0)
                break;
        }

        foreach (UIItem_RuneSlot temp in m_RuneSlotInfoList) {
            if (temp.IsLock == false) {
                // Runes are matched by the slot's own index, not by its position in the list.
                RuneInfo _runeInfo = m_targetHeroInfo.FindRuneInfo(temp.index);
                if (_runeInfo != null) {
                    temp.IsEmpty = false;
                    temp.runeInfo = _runeInfo;
                }
                else
                    temp.IsEmpty = true;
                temp.UpdateInfo();
            }
        }
    }

    /// <summary>
    /// Level 1 gives 1 slot, levels 25 to 29 give 11 and 30 or more give 12. Any other level gives
    /// Level/3 + 1 + Level/10 with integer division: level 12 gives 4 + 1 + 1 = 6, and level 24
    /// gives 8 + 1 + 2 = 11.
    /// </summary>
    int ClacUnLockCount() {
        VisitFriendManager.stVisitInfo _uiInfo = VisitFriendManager.instance.VisitUserInfo;

        if (_uiInfo.AccountLV == 1)
            return 1;
        if (VisitFriendManager.instance.VisitUserInfo.AccountLV >= 30)
            return 12;
        if (VisitFriendManager.instance.VisitUserInfo.AccountLV >= 25)
            return 11;
        else
        {
            int Level =  VisitFriendManager.instance.VisitUserInfo.AccountLV;

            int _iCount = Level / 3;
            _iCount++;

            _iCount += Level / 10;
            return _iCount;
        }
    }


    void OnClick_Button_RuneDetailInfo() {
        if (m_targetHeroInfo != null) {
            // The detail panel is switched out of hero mode before the hero is handed to it.
            PanelRoot.Show<UIPanel_Detail>().isHeroDetail = false;

            PanelRoot.Get<UIPanel_Detail>().heroInfo = m_targetHeroInfo;
        }
    }

    public void OnClick_RuneSlot(int i_iSlotIndex, RuneInfo i_runeInfo) {
        if (i_runeInfo == null)
            return;

        UIPanel_VisitRuneInfo_Popup panel = PanelRoot.Show<UIPanel_VisitRuneInfo_Popup>();
        panel.runeInfo = i_runeInfo;
    }

    void OnClick_Exit() {
        PanelRoot.Hide<UIPanel_VisitRuneInfo>();
    }
}
