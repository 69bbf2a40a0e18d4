/*
 * Shows one guild member row in a multi-select list and toggles that member's selection in
 * UIPanel_BuffShopNMultiSelect. UpdateInfo fills the labels and picks the selected or unselected
 * look from the panel's own record. The two click handlers flip the same four objects and report
 * the change to the panel. The guildMemberInfo setter only stores the value, so UpdateInfo must be
 * called to redraw.
 */
using UnityEngine;

public class UIItem_GuildDungeonMember : cUIScrollListBase {

    public UILabel label_Friend;
    public UILabel label_HeroName;
    public UILabel label_Lv;
    public UILabel Label_Nic;
    public UIHero_Icon Hero_Icon;
    public GameObject button_Clear;
    public GameObject button_Select;
    public GameObject Select;
    public GameObject Remind_Time;
    public GameObject KakaoIcon;
    public UILabel label_Time;
    private GuildUserinfo m_GuildMemberInfo;

    public GuildUserinfo guildMemberInfo
    {
        get { return m_GuildMemberInfo; }
        set { m_GuildMemberInfo = value; }
    }

	public void UpdateInfo () {

        if (m_GuildMemberInfo == null)
            return;

        // With no hero, only the hero name label changes; the other labels, the icon and the
        // buttons keep whatever they showed before.
        if (m_GuildMemberInfo.Hero == null)
        {
            this.label_HeroName.text = "Not Found Hero";

            DebugEditor.Log("Not Found Hero   " + m_GuildMemberInfo.user_no.ToString() );
            
            return;
        }

        Hero_Icon.heroInfo = m_GuildMemberInfo.Hero;

        label_HeroName.text = m_GuildMemberInfo.Hero.Name;
        Label_Nic.text = m_GuildMemberInfo.nick_name;
        label_Lv.text = "Lv. " + m_GuildMemberInfo.user_level.ToString();

        // Master is tested before sub-master, so a member flagged as both shows the master title.
        if (m_GuildMemberInfo.IsGuildMaster)
        {
            label_Friend.text = LocaleString.Find("Lobby.Guild.Master");
        }
		else if (m_GuildMemberInfo.IsGuildSubMaster)
		{
			label_Friend.text = LocaleString.Find("Lobby.Guild.SubMaster");
		}
        else
        {
            label_Friend.text = LocaleString.Find("Lobby.Guild.User");
        }

        // Selected rows show the clear button and the Select mark; unselected rows show the select
        // button. Remind_Time is hidden in both cases.
        if(PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().GetMember(m_GuildMemberInfo.user_no))
        {
            button_Select.SetActive(false);
            Remind_Time.SetActive(false);
            button_Clear.SetActive(true);
            Select.SetActive(true);
        }
        else
        {
            Select.SetActive(false);
            button_Clear.SetActive(false);
            Remind_Time.SetActive(false);
            button_Select.SetActive(true);
        }

        KakaoIcon.SetActive(false);
	}

    void OnClick_Button_Select()
    {
        // A click is ignored when the touch blocker refuses the lock.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        bool check = PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().SelectMember(m_GuildMemberInfo);

        // The row switches to selected only if the panel accepted the member; a refusal leaves the
        // row unchanged.
        if (!check) return;
            
        button_Select.SetActive(false);
        Remind_Time.SetActive(false);
        button_Clear.SetActive(true);
        Select.SetActive(true);

    }


	


    void OnClick_Button_Clear()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // Clearing updates the row first and then tells the panel; no result is checked.
        Select.SetActive(false);
        button_Clear.SetActive(false);
        Remind_Time.SetActive(false);
        button_Select.SetActive(true);

        PanelRoot.Get<UIPanel_BuffShopNMultiSelect>().ClearMember(m_GuildMemberInfo);

    }

 

}
