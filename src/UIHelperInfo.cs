/*
 * Shows one friend or example hero as a helper candidate and lets the player pick or clear it for
 * the party. When enabled, it fills labels and icon from friendInfo, then looks up a join_friend
 * tag for that friend. A positive remaining time hides both buttons and starts a once-per-second
 * countdown. Otherwise the select button is shown. Selecting writes the friend into
 * CommunityManager.JoinFriend and Player_Info.PartyFriend, and clearing sets both to null. Either
 * panel, UIPanel_BuffShopNFriends if open, else UIPanel_StageInfo, is updated to match.
 */
using UnityEngine;
using System.Collections;

public class UIHelperInfo : MonoBehaviour
{
    #region - Layout Fields -
    public UILabel label_Friend;

    public UILabel label_HeroName;
    public UILabel label_Lv;
    public UILabel Label_Nic;

    public UIHero_Icon Hero_Icon;

    public GameObject button_Clear;
    public GameObject button_Select;
    public GameObject Select;
    public GameObject Remind_Time;

    public GameObject CalsariaIcon;
    public GameObject FacebookIcon;

    public UILabel label_Time;

    /// <summary>
    /// Set true only when a join tag with time left was found; it stops Update_Button_Clear from
    /// showing the select button over a running countdown.
    /// </summary>
    bool isUse = false;
    #endregion

    #region - Runtime Fields -
    FriendInfo m_friendInfo;
    /// <summary>
    /// Cached so the countdown coroutine can re-read remain_sec each second. This class only reads
    /// that value and never changes it.
    /// </summary>
    friend_tag_info_v25 tagInfo;

    public FriendInfo friendInfo {
        get { return m_friendInfo; }
        set { m_friendInfo = value; }
    }
    #endregion

    /// <summary>
    /// isUse is reset first so the default select-button state is applied, and Update_FriendInfo
    /// may then replace it with the countdown state.
    /// </summary>
    void OnEnable()
    {
        isUse = false;
        Update_Button_Clear();
        Update_FriendInfo();
    }

    void Update_FriendInfo()
    {
        // With no friend or hero data, the labels and buttons keep whatever state they already
        // had.
        if (m_friendInfo == null) return;
        if (m_friendInfo.m_HeroInfo == null) return;

        // ID 0 marks the example-hero entry, which gets a localized title and no level text.
        if (m_friendInfo.ID == 0)
        {
            label_Friend.text = LocaleString.Find("Lobby.HeroExample.Title");
            label_Lv.text = string.Empty;
        }
        else
        {
            label_Lv.text = "Lv. " + m_friendInfo.Lv;
            label_Friend.text = LocaleString.Find("Lobby.Friend");
        }
        label_HeroName.text = m_friendInfo.m_HeroInfo.Name;
        Label_Nic.text = m_friendInfo.NicName;
        Hero_Icon.heroInfo = m_friendInfo.m_HeroInfo;

        // The icon is chosen from the local player's login platform, not the friend's. Case 1
        // shows CalsariaIcon, case 3 shows FacebookIcon, and any other value shows neither.
        if (m_friendInfo.Flatform_Logined != FriendInfo.E_FlatformType.System)
        {
            switch (Player_Info.instance.CalsariaLoginInfo.platform)
            {
            case 1:
                CalsariaIcon.SetActive(true);
                break;
            case 3:
                FacebookIcon.SetActive(true);
                break;
            default:
                break;
            }
        }

        tagInfo = CommunityManager.instance.FindFriendTagInfo(
            m_friendInfo.ID, CommunityManager.E_TagType.join_friend);
        if (tagInfo != null) {
            // A tag whose time has run out (zero or below) is treated the same as having no tag,
            // so the friend can be selected.
            if (tagInfo.remain_sec <= 0) {
                Select.SetActive(false);
                button_Clear.SetActive(false);
                button_Select.SetActive(true);
                Remind_Time.SetActive(false);
            }
            else {
                // Both buttons are hidden while the timer runs, so the friend cannot be picked
                // until it ends.
                isUse = true;
                Select.SetActive(false);
                button_Clear.SetActive(false);
                button_Select.SetActive(false);
                Remind_Time.SetActive(true);
                StartCoroutine("Coroutine_Update");
            }
        }
        else {
            Select.SetActive(false);
            button_Clear.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(true);
        }
    }

    IEnumerator Coroutine_Update()
    {
        while(true) {


            // At zero the select state is restored and the coroutine is stopped by name. The rest
            // of this pass still runs before the yield ends it.
            if (tagInfo.remain_sec <= 0) {
                Select.SetActive(false);
                button_Clear.SetActive(false);
                Remind_Time.SetActive(false);
                button_Select.SetActive(true);
                StopCoroutine("Coroutine_Update");
            }
            System.Text.StringBuilder textTime = new System.Text.StringBuilder();
            // Each part is shown with two digits, for example remain_sec 3725 gives 01:02:05.
            textTime.Append(System.TimeSpan.FromSeconds((double)tagInfo.remain_sec).Hours.ToString("D2"));
            textTime.Append(":");
            textTime.Append(System.TimeSpan.FromSeconds((double)tagInfo.remain_sec).Minutes.ToString("D2"));
            textTime.Append(":");
            textTime.Append(System.TimeSpan.FromSeconds((double)tagInfo.remain_sec).Seconds.ToString("D2"));
            if (null != label_Time) {
                label_Time.text = textTime.ToString();
            }
            yield return new WaitForSeconds(1f);
        }
    }

    void Awake()
    {
    }

    void OnClick_Button_Hero()
    {

    }

    void OnClick_Button_Select()
    {
        // When the touch lock cannot be taken, the click is ignored and nothing changes.
        if (UITouchBlocker.TryLock(string.Empty) == false) return;

        // The open panel's friend selections are cleared before this entry is marked, and the
        // buff-shop panel takes priority over the stage-info panel.
        if (PanelRoot.Contains<UIPanel_BuffShopNFriends>()) {
            PanelRoot.Get<UIPanel_BuffShopNFriends>().ClearAllSelectFriendsList();
        } else {
            PanelRoot.Get<UIPanel_StageInfo>().ClearAllSelectFriendsList();
        }

        button_Select.SetActive(false);
        Remind_Time.SetActive(false);
        button_Clear.SetActive(true);
        Select.SetActive(true);
        // The chosen friend and its hero are stored in shared singletons, where other screens read
        // the party helper.
        CommunityManager.instance.JoinFriend = m_friendInfo;
        Player_Info.instance.PartyFriend = m_friendInfo.m_HeroInfo;
    }

    /// <summary>
    /// Reverses a selection: the UI goes back to the select state, the panel's add-friend-time
    /// checkbox is unticked, and both shared references are set to null.
    /// </summary>
    void OnClick_Button_Clear()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false) return;

        Select.SetActive(false);
        button_Clear.SetActive(false);
        Remind_Time.SetActive(false);
        button_Select.SetActive(true);

        if (PanelRoot.Contains<UIPanel_BuffShopNFriends>()) {
            if (PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked) {
                PanelRoot.Get<UIPanel_BuffShopNFriends>().checkbox_Add_FriendTime.isChecked = false;
            }
        } else {
            if (PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked) {
                PanelRoot.Get<UIPanel_StageInfo>().checkbox_Add_FriendTime.isChecked = false;
            }
        }
        CommunityManager.instance.JoinFriend = null;
        Player_Info.instance.PartyFriend = null;
    }


    /// <summary>
    /// Public so other code can reset this entry to unselected. It has no effect while a countdown
    /// is active.
    /// </summary>
    public void Update_Button_Clear() 
    {
        if (!isUse) {
            Select.SetActive(false);
            button_Clear.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(true);
        }
    }

}
