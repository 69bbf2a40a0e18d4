/*
 * Runs a popup that renames either the player's guild or the player's nickname, picked by Mode
 * before Start runs. Start fills the labels for that mode. A duplicate-check click starts a
 * coroutine that checks the typed text locally, asks the server, and on a zero result stores the
 * text in m_UseableName. Update compares the input with m_UseableName every frame, so the change
 * button is live only while that exact checked text is present. The change click opens a yes/no
 * dialog whose callback commits the name: guild names go through GuildManager with a guild-point
 * price, and nicknames go through MailManager, followed by community and guild nickname updates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Panel_ChangeName", "Anchor_Center")]
public class UIPanel_ChangeName : MonoBehaviour
{
    /// <summary>
    /// Chooses the labels, validation rules and server calls the panel uses. An unassigned Mode
    /// holds the zero value, which is GUILD_NAME.
    /// </summary>
    public enum eMode
    {
        GUILD_NAME,
        NICK_NAME,
    }

    [SerializeField]
    private UILabel m_Label_Title;
    [SerializeField]
    private UILabel m_Label_ChangeName;
    [SerializeField]
    private UIInput m_Input_ChangeName;
    [SerializeField]
    private UILabel m_Label_Desc1;
    [SerializeField]
    private UILabel m_Label_Desc2;
    [SerializeField]
    private UISprite m_Sprite_Icon;
    [SerializeField]
    private UILabel m_Label_Price;
    [SerializeField]
    private UIButton m_Button_Duplicate;
    [SerializeField]
    private UIButton m_Button_ChangeName;

    private eMode m_Mode;
    /// <summary>
    /// Holds the last name the server reported as usable; empty means no check has passed yet.
    /// Update and both commit paths read it, so it is written only after a zero server result.
    /// </summary>
    private string m_UseableName = string.Empty;
    /// <summary>
    /// Passed unchanged to the mailbox nickname update; nothing in this class assigns it, so the
    /// caller must set it before the nickname commit runs.
    /// </summary>
    public long MailIndex { get; set; }

    public eMode Mode
    {
        get { return m_Mode; }
        set { m_Mode = value; }
    }

    private void Awake()
    {
        PanelRoot.Register(this);

        // OnClick_Close is the command stacked for this panel, so undoing it goes through the same
        // TryLock guard as the close button.
        UndoRoot.StackCommand(this, OnClick_Close);
    }

    private void Start()
    {
        // Mode has to be assigned after Awake and before Start. Changing it later does not re-run
        // the label setup.
        switch (m_Mode)
        {
            case eMode.GUILD_NAME:
                OnInitGuild();
                break;
            case eMode.NICK_NAME:
                OnInitNickName();
                break;
        }

        // Cleared after setup so the change button starts disabled until a check succeeds.
        m_UseableName = string.Empty;
    }

    private void Update()
    {
        if (string.IsNullOrEmpty(m_Input_ChangeName.text))
        {
            m_Button_Duplicate.isEnabled = false;
            m_Button_ChangeName.isEnabled = false;
        }
        else
        {
            // The two buttons are always opposite. For example, after "abc" passes the check, the
            // input "abc" enables only the change button. Editing it to "abcd" flips the buttons
            // back, so the user must check again.
            m_Button_Duplicate.isEnabled = (m_UseableName.Equals(m_Input_ChangeName.text) == false);
            m_Button_ChangeName.isEnabled = (m_UseableName.Equals(m_Input_ChangeName.text) == true);
        }
    }

    private void OnClick_Close()
    {
        // A failed TryLock turns the click into a no-op; each OnClick_ handler in this panel
        // starts with this guard.
        if (UITouchBlocker.TryLock() == false)
            return;

        PanelRoot.Hide<UIPanel_ChangeName>();
    }

    private void OnClick_Duplicate()
    {
        if (UITouchBlocker.TryLock() == false)
            return;

        switch (m_Mode)
        {
            case eMode.GUILD_NAME:
                // Non-admins are dropped silently here, and again in OnCallback_GuildNameChange,
                // so the guild path needs admin status both to check and to commit.
                if (GuildManager.instance.IsGuildAdmin() == false)
                    return;

                RootScript.StartRootCoroutine(Coroutine_DuplicateCheck_GuildName());
                break;
            case eMode.NICK_NAME:
                RootScript.StartRootCoroutine(Coroutine_DuplicateCheck_NickName());
                break;
        }
    }

    private void OnClick_ChangeName()
    {
        if (UITouchBlocker.TryLock() == false)
            return;

        switch (m_Mode)
        {
            case eMode.GUILD_NAME:
                if (GuildManager.instance.IsGuildAdmin() == false)
                    return;

                ChangeName_Guild();
                break;
            case eMode.NICK_NAME:
                ChangeName_NickName();
                break;
        }
    }

    private void OnInitGuild()
    {
        // Record 0 of the guild shop table is read. Only the first entry of GuildShopItemList
        // supplies the price, both here and in the commit callback.
        var recordGuildShop = GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", 0) as Record_GuildShopInfo;
        if (recordGuildShop.GuildShopItemList.Length <= 0)
            Debug.Log("Invalid Guild Shop Item tab Index : " + 0);

        m_Label_Title.text = LocaleString.Find("Lobby.Guild.ChangeName.Ticket");
        m_Label_ChangeName.text = string.Empty;
        m_Input_ChangeName.text = string.Empty;
        // Matches the Length > 9 rejection in both check coroutines: typing stops at 9 characters,
        // and a longer text fails the check.
        m_Input_ChangeName.maxChars = 9;
        m_Label_Desc1.text = LocaleString.Find("Lobby.Guild.ChangeName.DuplicateCheckMsg");

        m_Sprite_Icon.spriteName = "guild_point";
        // Formats with group separators and no decimals. For example, 12000 shows as "12,000" and
        // 0 shows as "0".
        m_Label_Price.text = string.Format("{0:#,0}", recordGuildShop.GuildShopItemList[0].ArrangeGuildPoint.Value);
    }

    private IEnumerator Coroutine_DuplicateCheck_GuildName()
    {
        // The locker spans the whole check, including the server wait. Any yield break, or the end
        // of the block, leaves the using and disposes it.
        using (var loading = new UISyncLoadingLocker())
        {
            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {

                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("테스트1");
                yield break;
            }
            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
                yield break;
            }
            // From here on, each local rejection also clears the input, which makes Update disable
            // both buttons.
            if (m_Input_ChangeName.text.Length > 9)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            int index = m_Input_ChangeName.text.IndexOf(" ");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            index = m_Input_ChangeName.text.IndexOf("|");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Each character of this localized string is forbidden on its own. With a string "#@",
            // the input "a@b" fails on '@'.
            string compareString = LocaleString.Find("System.Patch.InputNicNameCompare");
            foreach (var item in compareString)
            {
                index = m_Input_ChangeName.text.IndexOf(item);
                if (index != -1)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"));
                    m_Input_ChangeName.text = string.Empty;
                    yield break;
                }
            }

            // The slang filter is the last local check before the network request.
            if (SlangFilter.instance.IsFiltered(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            var webFacade = new WebServiceFacade<Clan>();
            // The header is set on the service before the encrypted call is built from it.
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_name_check, i_clan_name_check, Clan>(
                webFacade
                , webFacade.Service.P_CLAN_NAME_CHECK
                , webFacade.Service.BeginSP_CALL_RAW
                , webFacade.Service.EndSP_CALL_RAW
                , new i_clan_name_check
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_clan_name = m_Input_ChangeName.text,
                });
            // arEncrypt.Value is read only after this wait completes.
            yield return arEncrypt.coroutine;
            o_clan_name_check output = arEncrypt.Value;

            // Only zero marks the name as usable. Guild errors leave the typed text in the input,
            // unlike the nickname path.
            if (output.o_result != 0)
            {
                switch (output.o_result)
                {
                    case 109040001:
                        // 비속어가 포함됨.
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                        yield break;
                    case 250220002:
                        // 길드 이름 중복.
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameDuplication"));
                        yield break;
                    default:
                        // Unlisted codes go to the shared handler. The coroutine waits for it,
                        // then exits without storing the name.
                        yield return RootScript.HandleLogicErrorWebService(output);
                        yield break;
                }
            }

            // Storing the checked text is what lets Update enable the change button.
            m_UseableName = m_Input_ChangeName.text;
        }
    }

    private void ChangeName_Guild()
    {
        // The name is inserted with string.Format, so the localized text must carry the
        // placeholder.
        string msg = string.Format(LocaleString.Find("Lobby.Guild.ChangeName.Msg1"), m_UseableName);
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg, OnCallback_GuildNameChange);
    }

    private void OnCallback_GuildNameChange()
    {
        // Admin status is checked again at commit time, after the yes/no dialog.
        if (GuildManager.instance.IsGuildAdmin() == false)
            return;

        // The price is read again from the table rather than from the label, then cast to uint, so
        // 1500 is sent as 1500.
        var recordGuildShop = GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", 0) as Record_GuildShopInfo;
        if (recordGuildShop.GuildShopItemList.Length <= 0)
        {
            Debug.Log("Invalid Guild Shop Item tab Index : " + 0);
            return;
        }

        RootScript.StartRootCoroutine(GuildManager.instance.Coroutine_GuildNameChange(
            m_UseableName,
            (uint)recordGuildShop.GuildShopItemList[0].ArrangeGuildPoint.Value
            ));
    }

    private void OnInitNickName()
    {
        m_Label_Title.text = LocaleString.Find("Shop.NickNameChange");
        // The nickname path shows no price. Unlike the guild setup, the input text and
        // m_Label_ChangeName are left as they are.
        m_Sprite_Icon.enabled = false;
        m_Label_Price.enabled = false;
        m_Input_ChangeName.maxChars = 9;
        m_Label_Desc1.text = LocaleString.Find("System.Patch.InputNicName");
    }

    /// <summary>
    /// Applies the same order of checks as the guild path, with extra rejections for '[', ']' and
    /// FenmevanString, and a different result-code table.
    /// </summary>
    private IEnumerator Coroutine_DuplicateCheck_NickName()
    {
        using (var loading = new UISyncLoadingLocker())
        {
            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicName"));
                yield break;
            }
            if (string.IsNullOrEmpty(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicName"));
                yield break;
            }
            if (m_Input_ChangeName.text.Length > 9)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.LengthWanning"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            int index = m_Input_ChangeName.text.IndexOf(" ");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            index = m_Input_ChangeName.text.IndexOf("|");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Slang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Square brackets are rejected only for nicknames; the guild check lets them through.
            index = m_Input_ChangeName.text.IndexOf("[");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Slang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            index = m_Input_ChangeName.text.IndexOf("]");
            if (index != -1)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Slang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            string compareString = LocaleString.Find("System.Patch.InputNicNameCompare");
            foreach (var item in compareString)
            {
                index = m_Input_ChangeName.text.IndexOf(item);
                if (index != -1)
                {
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"));
                    m_Input_ChangeName.text = string.Empty;
                    yield break;
                }
            }

            if (SlangFilter.instance.IsFiltered(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Slang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // This extra character check runs only for nicknames, after the slang filter.
            if (FenmevanString.HasInvalidatedCharacters(m_Input_ChangeName.text))
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.Slang"));
                m_Input_ChangeName.text = string.Empty;
                yield break;
            }

            // Nicknames use the Game service and its _GAME begin/end pair, not the Clan service.
            var webFacade = new WebServiceFacade<Game>();
            webFacade.Service.EShdValue = CryptoFacade._header;
            var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_nick_name_check, i_nick_name_check, Game>(
                webFacade
                , webFacade.Service.P_NICK_NAME_CHECK
                , webFacade.Service.BeginSP_CALL_RAW_GAME
                , webFacade.Service.EndSP_CALL_RAW_GAME
                , new i_nick_name_check
                {
                    i_user_no = Player_Info.instance.User_no,
                    i_nick_name = m_Input_ChangeName.text,
                });
            yield return arEncrypt.coroutine;
            o_nick_name_check output = arEncrypt.Value;

            // Both listed codes clear the input. Other non-zero codes go to the shared handler and
            // leave m_UseableName unchanged.
            if (output.o_result != 0)
            {
                switch (output.o_result)
                {
                    case 221530002:
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplicateMyName"));
                        m_Input_ChangeName.text = string.Empty;
                        yield break;
                    case 221530003:
                        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NameChange.NameDuplication"));
                        m_Input_ChangeName.text = string.Empty;
                        yield break;
                    default:
                        yield return RootScript.HandleLogicErrorWebService(output);
                        yield break;
                }
            }

            m_UseableName = m_Input_ChangeName.text;
        }

        yield break;
    }

    private void ChangeName_NickName()
    {
        // Unlike the guild message, this text has no name inserted into it.
        string msg = LocaleString.Find("Lobby.NameChange.msg1");
        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(msg, ChangeName_OK);
    }

    /// <summary>
    /// Runs through this component's StartCoroutine. The commit therefore stops if this GameObject
    /// is deactivated or destroyed before it finishes.
    /// </summary>
    public void ChangeName_OK()
    {
        StartCoroutine(Coroutine_ChangeName_NickName());
    }

    IEnumerator Coroutine_ChangeName_NickName()
    {
        // Touch stays off for the whole commit and is turned back on below on both the success and
        // the failure path.
        Player_Info.instance.useTouch(false);

        // The mailbox update is started on RootScript but awaited here. It receives MailIndex and
        // the checked name.
        yield return
            RootScript.StartRootCoroutine(MailManager
                .instance
                .Coroutine_P_MAILBOX_UPDATE_NICKNAME_D(MailIndex, this.m_UseableName));

        // Success is read from this MailManager flag after the mailbox update has finished.
        if (MailManager.instance.namechangeok)
        {
            string msg = LocaleString.Find("Lobby.NameChange.ChangeOK");
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(msg);

            // The community nickname is updated first. The clan-member update follows only when
            // FindGuildUser finds the player.
            yield return StartCoroutine(CommunityManager.instance.Coroutine_P_USER_UPDATE_NICKNAME());
            if (GuildManager.instance.FindGuildUser(Player_Info.instance.User_no) != null)
            {
                yield return StartCoroutine(GuildManager.instance.Coroutine_P_CLANNER_NICKNAME_U());
            }
        }

        // A 0.2 second pause comes before touch is restored and the panel closes.
        yield return new WaitForSeconds(0.2f);

        Player_Info.instance.useTouch(true);

        // The panel is hidden on both outcomes, so a failed commit also closes it.
        PanelRoot.Hide(this);
    }
}
