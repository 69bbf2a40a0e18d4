/*
 * Drives a guild-creation form: it resets the form, shows the founding price from the clan
 * configuration table, fills two scrollable lists of selectable mark icons and mark backgrounds,
 * checks the name and introduction, and sends the creation request. initialize starts a coroutine
 * that resets the form, then either clears or builds each grid, and finally activates the two
 * parent objects. The name must pass local checks and a server check, which sets DuplicationCheck,
 * before OnClick_GuildFoundation asks for confirmation. Editing the name through
 * OnSubmit_GuildName clears that flag again. Mark choices arrive through OnSelectGuildIcon and
 * OnSelectGuildIconBack, and CreatingGuild blocks a second submission while a request is running.
 */
using UnityEngine;

using System.Collections;
using System.Web.Services.Protocols;

using Shared.Regulation;

public class UIGuild_Foundation : MonoBehaviour
{
	// parent object (unity).
	public GameObject	GuildIcon_Creat;
    public GameObject	GuildInfo_Creat;

	// ======================================================================================== //
	// [ 길드 마크 ]

    public UITextureFromAssetBundle GuildMarkIcon;
    public UITextureFromAssetBundle GuildMarkBack;

    public UIInput Input_GuildName; // 길드명.
    public UIInput Input_Introduction; // 길드 소개.
    public UICheckbox Checkbox_FreeJoin_On; // 자유 가입하기.
    public UILabel Label_Foundation_Price; // 길드 창설비용.

    /// <summary>
    /// Zero means no mark chosen. List items are numbered from 1, so zero never matches a real
    /// item, and OnClick_GuildFoundation rejects it.
    /// </summary>
    private int GuildMarkIconIndex = 0;
    private int GuildMarkBackIndex = 0;
    
    /// <summary>
    /// Coroutine_CreateGuild sends 0 as need_accept_confirm when this is true and 1 when it is
    /// false.
    /// </summary>
    private bool FreeJoin = true;
    /// <summary>
    /// Set only when the server accepts the name in Coroutine_Clan_Name_Check. Cleared by
    /// ResetGuildInfo and by every name submit. OnClick_GuildFoundation refuses to continue while
    /// it is false.
    /// </summary>
    private bool DuplicationCheck = false;
    /// <summary>
    /// True only while Coroutine_CreateGuild is waiting on the server. Every exit path of that
    /// coroutine sets it back to false.
    /// </summary>
    private bool CreatingGuild = false;

    // --------------------------- //
    // [ 길드 마크 리스트 변수. ]
    //
    // * H_Drag - 마크 선택 창.
    public GameObject DragPanel_GuildMarkIcon;
    public GameObject Grid_GuildMarkIcon; // prefab container.
    public GameObject Prefab_GuildMarkIcon;
    public GameObject Panel_Frame_GuildMark; // 중앙 끈.

    // * D_Drag - 배경 문양 선택 창.
    public GameObject DragPanel_GuildMarkIconBack;
    public GameObject Grid_GuildMarkIconBack; // prefab container.
    public GameObject Prefab_GuildMarkIconBack;
    public GameObject Panel_Frame_GuildMarkBack; // 중앙 끈.
    //
    // --------------------------- //


    // ======================================================================================== //
    // [ 초기화 ]
    void Start()
    {

    }

    /// <summary>
    /// Returns at once. The reset, price label and list building run as a coroutine over later
    /// frames.
    /// </summary>
    public void initialize()
    {
        StartCoroutine(Coroutine_initialize());
    }

    IEnumerator Coroutine_initialize()
    {
        // The reset runs first so that values left from an earlier opening of the form, such as
        // the name, the check flag and the mark indexes, do not carry over.
        ResetGuildInfo();

        // The configuration is read from record 1. If that record is missing, the price label
        // keeps whatever text it already had.
        Record_ClanConfiguration clanRecord = GameKernel.GameDatabase.FindRecord("Table_ClanConfiguration", 1) as Record_ClanConfiguration;
        if (clanRecord != null)
        {
            // The "#,0" format adds group separators, so 1234567 shows as 1,234,567 under a
            // culture that groups with commas.
            Label_Foundation_Price.text = string.Format("{0:#,0}", clanRecord.CreateMoney.Value);
        }

        // A grid that already has children from an earlier opening is only deselected and scrolled
        // back. An empty grid is built, and this coroutine waits for the build to finish.
        if (0 < Grid_GuildMarkIcon.transform.childCount)
        {
            ClearAllGuildIconSelect(true);
        }
        else
        {
            yield return StartCoroutine(Coroutine_ReFreshGuildMarkIconList());
        }

        if (0 < Grid_GuildMarkIconBack.transform.childCount)
        {
            ClearAllGuildIconBackSelect(true);
        }
        else
        {
            yield return StartCoroutine(Coroutine_ReFreshGuildMarkIconBackList());
        }


        // The parent objects are activated only after both lists are ready.
        if (false == GuildIcon_Creat.activeSelf)
        {
            GuildIcon_Creat.SetActive(true);
        }
        if (false == GuildInfo_Creat.activeSelf)
        {
            GuildInfo_Creat.SetActive(true);
        }
    }

    void ResetGuildInfo()
    {
        GuildMarkRefresh();

        Checkbox_FreeJoin_On.isChecked = true;
        FreeJoin = true;
        DuplicationCheck = false;

        Input_GuildName.text = string.Empty;
        // The introduction starts with a localized default text, so the empty check in
        // OnClick_GuildFoundation passes unless the user clears it.
        Input_Introduction.text = LocaleString.Find("Lobby.Guild.Introduction.Default");

        CreatingGuild = false;
    }
    // ======================================================================================== //


    // [ 길드 마크 ]
    void GuildMarkRefresh()
    {
        // Resetting the indexes to zero also hides both preview textures. OnSelectGuildIcon and
        // OnSelectGuildIconBack show them again when a mark is picked.
        GuildMarkIconIndex = 0;
        GuildMarkBackIndex = 0;

        GuildMarkIcon.gameObject.SetActive(false);
        GuildMarkBack.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the chosen marks, the highlight in both lists and the scroll position. It leaves the
    /// name, the introduction and DuplicationCheck unchanged. It does nothing if
    /// UITouchBlocker.TryLock returns false.
    /// </summary>
    public void OnClick_GuildMarkRefresh()
    {
        if (false == UITouchBlocker.TryLock())
            return;

        GuildMarkRefresh();

        ClearAllGuildIconSelect(true);
        ClearAllGuildIconBackSelect(true);
    }


    void OnClick_Radio_FreeJoin_OK(bool isActive)
    {
        // Calls with isActive false are ignored, so only the radio button that just became active
        // changes FreeJoin.
        if (false == isActive)
            return;

        FreeJoin = true;
    }

    void OnClick_Radio_FreeJoin_Not(bool isActive)
    {
        if (false == isActive)
            return;

        FreeJoin = false;
    }

    /// <summary>
    /// The checks run in a fixed order: name, introduction, icon, background, name check, gold,
    /// then a request already running. The first check that fails shows its message and stops. Only
    /// when all of them pass does a yes/no dialog appear, and OnCreateGuild runs on yes.
    /// </summary>
    void OnClick_GuildFoundation() // 길드 창설하기.
    {
        if (false == UITouchBlocker.TryLock())
            return;

        if (string.IsNullOrEmpty(Input_GuildName.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
            return;
        }

        if (string.IsNullOrEmpty(Input_Introduction.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Input"));
            return;
        }

        if (0 == GuildMarkIconIndex)
        { // 길드 마크.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.MarkIcon.set"));
            return;
        }

        if (0 == GuildMarkBackIndex)
        { // 길드 마크 배경.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.MarkBack.set"));
            return;
        }

        if (false == DuplicationCheck)
        { // 길드명 중복 체크를 하였는지.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Overlap.message"));
            return;
        }

		if (Player_Info.instance.Gold < 10000u) // 골드가 1만 미만.
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.GoldNotEnought"));
			return;
		}

        // This is checked after the messages, so pressing the button during a request just
        // returns, with no message and no second dialog.
        if (CreatingGuild)
            return;

        PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Apply"), OnCreateGuild);
    }

    void OnCreateGuild()
    {
        StartCoroutine(Coroutine_CreateGuild());
    }

    IEnumerator Coroutine_CreateGuild()
    {
        // The flag is set before the server call so that OnClick_GuildFoundation stops offering
        // the confirmation dialog while the call is running.
        CreatingGuild = true;

        byte need_accept_confirm = 1;
        if (true == FreeJoin)
        {
            need_accept_confirm = 0;
        }

        // Waits for the manager's coroutine. The outcome is then read from GuildManager.instance
        // fields, not from a return value.
        yield return StartCoroutine(GuildManager.instance.Coroutine_CreateGuild(Input_GuildName.text
                                                                  , GuildMarkIconIndex
                                                                  , GuildMarkBackIndex
                                                                  , Input_Introduction.text
                                                                  , need_accept_confirm
                                                                  ));
        // When the server read fails, a failure message is shown and the flag is cleared so the
        // user can try again.
        if (false == GuildManager.instance.ServerReadOK)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Fail"));
            CreatingGuild = false;
            yield break;
        }

        // Success is judged by joined_Guild. It shows a message, opens UIPanel_Guild_Info and
        // hides UIPanel_Guild.
        if (true == GuildManager.instance.guildBaseInfo.joined_Guild)
        { // 길드 창설에 성공하였다.
            CreatingGuild = false;

            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Foundation.Succes"));

            PanelRoot.Show<UIPanel_Guild_Info>();
            PanelRoot.Hide<UIPanel_Guild>();

            yield break;
        }

        // The read succeeded but no guild was joined. No message is shown, and only the flag is
        // cleared.
        CreatingGuild = false;
    }

    /// <summary>
    /// Returns at once if the name has already passed, or if TryLock fails. It then runs the same
    /// local checks as OnSubmit_GuildName, and each local rejection empties the name field. Only a
    /// name that passes them all is sent to the server.
    /// </summary>
    void OnClick_GuildName_DuplicationCheck() // 길드명 중복 체크.
    {
        if (false == UITouchBlocker.TryLock())
            return;

        if (DuplicationCheck)
            return;

        if (string.IsNullOrEmpty(Input_GuildName.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
            return;
        }

        if (string.IsNullOrEmpty(Input_GuildName.text))
        { // 길드명이 비워져있는가?
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
            return;
        }
        // The limit counts chars, so a 10-character name is rejected and the field is emptied,
        // while 9 characters pass.
        if (Input_GuildName.text.Length > 9)
        { // 글자수 제한.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"));
            Input_GuildName.text = string.Empty;

            return;
        }

        // 길드명안에 공백이 있는가?		

        int nIndex = Input_GuildName.text.IndexOf(" ");
        if (-1 != nIndex)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // 길드명에 "|" 금지문자 체크.
        nIndex = Input_GuildName.text.IndexOf("|");
        if (-1 != nIndex)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // 길드명에 금지문자 체크
        string strCompare = LocaleString.Find("System.Patch.InputNicNameCompare");
        // Each character of the localized string is treated as a forbidden character. If any one
        // of them appears in the name, the name is rejected.
        foreach (char c in strCompare)
        {
            nIndex = Input_GuildName.text.IndexOf(c);
            if (-1 != nIndex)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"));
                Input_GuildName.text = string.Empty;
                return;
            }
        }

        // 길드명에 금지어 체크.
        if (SlangFilter.instance.IsFiltered(Input_GuildName.text))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // 길드명 중복 체크.
        StartCoroutine(Coroutine_Clan_Name_Check(Input_GuildName.text));
    }

    /// <summary>
    /// Sends the user number and the name to the server through an encrypted web call and waits for
    /// it. An o_result of 0 means the name can be used. Only then is DuplicationCheck set and a
    /// confirmation shown.
    /// </summary>
    IEnumerator Coroutine_Clan_Name_Check(string i_GuildName)
    {
        // 길드명 중복 검사.
        WebServiceFacade<Clan> webFacade = new WebServiceFacade<Clan>();
        // The encryption header is put on the service before the call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;
        CoroutineExention.Coroutine<o_clan_name_check> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_clan_name_check, i_clan_name_check, Clan>(

        webFacade
         , webFacade.Service.P_CLAN_NAME_CHECK
         , webFacade.Service.BeginSP_CALL_RAW
        , webFacade.Service.EndSP_CALL_RAW
         // ... input parameter. ↓
        , new i_clan_name_check
        {
            i_user_no = Player_Info.instance.User_no,
            i_clan_name = i_GuildName,
        });

        yield return arEncrypt.coroutine;

        o_clan_name_check output = arEncrypt.Value;
        // Two result codes are mapped to the slang and duplicate-name messages. Any other nonzero
        // code goes to RootScript.HandleLogicErrorWebService. In all of these cases
        // DuplicationCheck stays false.
        if (0 != output.o_result)
        { // 오류.
            switch (output.o_result)
            {
                case 109040001: PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
                    yield break;

                case 250220002: PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameDuplication"));
                    yield break;

                default: yield return RootScript.HandleLogicErrorWebService<o_clan_name_check>(output);
                    yield break;
            }
        }

        // 사용가능.
        DuplicationCheck = true;
        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Enable"));
    }

    /// <summary>
    /// DuplicationCheck is cleared first, so any submitted edit forces a new server check, even
    /// when the new text fails these checks.
    /// </summary>
    void OnSubmit_GuildName(string i_inputString)
    {
        DuplicationCheck = false;

        if (string.IsNullOrEmpty(i_inputString))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Input"));
            return;
        }

        if (i_inputString.Length > 9)
        { // 글자수 제한.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"));
            Input_GuildName.text = string.Empty;

            return;
        }

        // 길드명안에 공백이 있는가?		

        int nIndex = i_inputString.IndexOf(" ");
        if (-1 != nIndex)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameEmptySpace"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // 길드명에 "|" 금지문자 체크.
        nIndex = i_inputString.IndexOf("|");
        if (-1 != nIndex)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // 길드명에 금지문자 체크
        string strCompare = LocaleString.Find("System.Patch.InputNicNameCompare");
        foreach (char c in strCompare)
        {
            nIndex = i_inputString.IndexOf(c);
            if (-1 != nIndex)
            {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("System.Patch.InputNicNameNot"));
                Input_GuildName.text = string.Empty;
                return;
            }
        }

        // 길드명에 금지어 체크.
        if (SlangFilter.instance.IsFiltered(i_inputString))
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.NameSlang"));
            Input_GuildName.text = string.Empty;
            return;
        }

        // Only text that passes every check is written back into the field.
        Input_GuildName.text = i_inputString;
    }

    /// <summary>
    /// Gives keyboard focus to the introduction field.
    /// </summary>
    void OnClick_Introduction_ModifyButton()
    {
        Input_Introduction.selected = true;
    }

    void OnSubmit_Introduction(string i_inputString)
    {
        // An empty submit is ignored and the field is left as it was.
        if (string.IsNullOrEmpty(i_inputString))
            return;

        // Text longer than 50 characters shows a warning, but the field text is not changed here.
        if (i_inputString.Length > 50)
        { // 글자수 제한.
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Introduction.Wanning"));
            return;
        }

        // Filtered words are masked with '*' instead of being rejected, so the introduction is
        // always kept.
        string result = SlangFilter.instance.ReplaceFiltered(i_inputString, '*');
        Input_Introduction.text = result;
    }


    //
    // ======================================================================================== //
    // [ 길드 마크 선택 하기 ]    

    public void OnSelectGuildIcon(int i_Index)
    {
        GuildMarkIconIndex = i_Index;

        // The sprite name is the index written as text, so picking item 7 shows the sprite named
        // "7".
        GuildMarkIcon.spriteName = GuildMarkIconIndex.ToString();
        if (false == GuildMarkIcon.gameObject.activeSelf)
        {
            GuildMarkIcon.gameObject.SetActive(true);
        }
    }

    public void OnSelectGuildIconBack(int i_Index)
    {
        GuildMarkBackIndex = i_Index;

        GuildMarkBack.spriteName = GuildMarkBackIndex.ToString();
        if (false == GuildMarkBack.gameObject.activeSelf)
        {
            GuildMarkBack.gameObject.SetActive(true);
        }
    }

    // ---------------------------------------- //
    // * 길드 마크 리스트 출력.
    // * 1.H_Drag.
    public void ClearAllGuildIconSelect(bool i_bResetPosition = false)
    {
        // Clears the highlight on every active child of the icon grid, skipping inactive ones.
        // When asked, it also scrolls the list back to its start. It does not change
        // GuildMarkIconIndex.
        int childCount = Grid_GuildMarkIcon.transform.childCount;
        if (0 >= childCount)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            Transform childTransform = Grid_GuildMarkIcon.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem_GuildMark iconInfo = child.GetComponent<UIItem_GuildMark>();
            if (null != iconInfo)
            {
                iconInfo.IsSelected = false;
                iconInfo.UpdateSelectState();
            }
        }

        if (i_bResetPosition)
        {
            DragPanel_GuildMarkIcon.GetComponent<UIDraggablePanel>().ResetPosition();
        }
    }

    // * 2.D_Drag.
    public void ClearAllGuildIconBackSelect(bool i_bResetPosition = false)
    {
        // Works the same way as ClearAllGuildIconSelect, but for the background grid and its
        // scroll panel.
        int childCount = Grid_GuildMarkIconBack.transform.childCount;
        if (0 >= childCount)
            return;

        for (int i = 0; i < childCount; ++i)
        {
            Transform childTransform = Grid_GuildMarkIconBack.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            if (false == child.activeSelf)
                continue;

            UIItem_GuildMark iconInfo = child.GetComponent<UIItem_GuildMark>();
            if (null != iconInfo)
            {
                iconInfo.IsSelected = false;
                iconInfo.UpdateSelectState();
            }
        }

        if (i_bResetPosition)
        {
            DragPanel_GuildMarkIconBack.GetComponent<UIDraggablePanel>().ResetPosition();
        }
    }

    //
    // ---------------------------------------- //
    IEnumerator Coroutine_ReFreshGuildMarkIconList()
    {
        // Any old items are removed before new ones are added, so the grid never holds both. The
        // center frame is shown only after both steps are done.
        yield return StartCoroutine(Coroutine_DeleteAllGuildMarkIconList());
        yield return StartCoroutine(Coroutine_AddGuildMarkIconList());

        Panel_Frame_GuildMark.SetActive(true);
    }

    // * 1.H_Drag.
    IEnumerator Coroutine_AddGuildMarkIconList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIcon);
        // widgetsAreStatic is turned off while items are added so the panel picks up the new
        // widgets. The value saved here is put back at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        int guildIconCount = 0;
        // Items are numbered from 1 to this count, so a count of 0 builds an empty list. Both
        // grids use the same count.
        guildIconCount = (int)ConsoleValue.Find("GuildIconCount");

        for (int i = 1; i <= guildIconCount; ++i)
        {
            GameObject child = NGUITools.AddChild(Grid_GuildMarkIcon, Prefab_GuildMarkIcon);
            UIItem_GuildMark info = child.GetComponent<UIItem_GuildMark>();

            // This index is what a selection reports back through OnSelectGuildIcon, which is why
            // 0 is free to mean no selection.
            info.IconIndex = i;
            info.IsSelected = false;

            info.UpdateInfo();
        }

        // The grid is laid out once, after all children exist, and then the scroll view is reset
        // to match the new layout.
        Grid_GuildMarkIcon.GetComponent<UIGrid>().Reposition();
        DragPanel_GuildMarkIcon.GetComponent<UIDraggablePanel>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;
    }

    IEnumerator Coroutine_DeleteAllGuildMarkIconList()
    {
        int childCount = Grid_GuildMarkIcon.transform.childCount;
        if (0 >= childCount) yield break;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIcon);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Children are destroyed from last to first, so removing one does not shift the indexes
        // still to be visited.
        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform childTransform = Grid_GuildMarkIcon.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            NGUITools.DestroyImmediate(child);
        }

        // Any children still attached are detached, so childCount reads 0 afterwards.
        Grid_GuildMarkIcon.transform.DetachChildren();

        panel.widgetsAreStatic = widgetsAreStatic;
    }

    // * 2.D_Drag.
    IEnumerator Coroutine_ReFreshGuildMarkIconBackList()
    {
        // Rebuilds the background list the same way as the icon list, using the background grid,
        // prefab and frame.
        yield return StartCoroutine(Coroutine_DeleteAllGuildMarkIconBackList());
        yield return StartCoroutine(Coroutine_AddGuildMarkIconBackList());

        Panel_Frame_GuildMarkBack.SetActive(true);
    }

    // * 2.D_Drag.
    IEnumerator Coroutine_AddGuildMarkIconBackList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIconBack);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        int guildIconCount = 0;
        guildIconCount = (int)ConsoleValue.Find("GuildIconCount");

        for (int i = 1; i <= guildIconCount; ++i)
        {
            // The background items use the same UIItem_GuildMark component, numbered from 1 like
            // the icons.
            GameObject child = NGUITools.AddChild(Grid_GuildMarkIconBack, Prefab_GuildMarkIconBack);
            UIItem_GuildMark info = child.GetComponent<UIItem_GuildMark>();

            info.IconIndex = i;
            info.IsSelected = false;

            info.UpdateInfo();
        }

        Grid_GuildMarkIconBack.GetComponent<UIGrid>().Reposition();
        DragPanel_GuildMarkIconBack.GetComponent<UIDraggablePanel>().ResetPosition();

        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
        yield break;
    }

    IEnumerator Coroutine_DeleteAllGuildMarkIconBackList()
    {
        int childCount = Grid_GuildMarkIconBack.transform.childCount;
        if (0 >= childCount) yield break;

        UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel_GuildMarkIconBack);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        // Children are removed last to first here as well, with widgetsAreStatic turned off during
        // the loop and restored afterwards.
        for (int i = childCount - 1; i >= 0; --i)
        {
            Transform childTransform = Grid_GuildMarkIconBack.transform.GetChild(i);
            if (null == childTransform)
                continue;

            GameObject child = childTransform.gameObject;
            if (null == child)
                continue;

            NGUITools.DestroyImmediate(child);
        }

        Grid_GuildMarkIconBack.transform.DetachChildren();

        panel.widgetsAreStatic = widgetsAreStatic;
    }
}
