/*
 * Lets a player spend red, blue and green points on extension statuses listed in the
 * "Table_UserLv_Extension_Info" table, then commits the choices to a web service. Each time the
 * panel starts showing, startUserLvExtension builds statusValueList from the player's own data, or
 * from a visited user's data in visit mode. The selected colour tab then binds that colour's
 * entries to the fixed pool of UIItem_UserLvExtension rows in statusList. OnStatusUpdate moves
 * points between the local own_* copies and each entry's pending count without touching
 * Player_Info. After confirmation, the decision coroutine sends the pending counts, writes the
 * server's results into Player_Info and closes the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GameKernel;

/// <summary>
/// The attribute gives the prefab path and the anchor name the panel is placed under; the class
/// keeps all pending edits in its own fields until the server call succeeds.
/// </summary>
[UIPanelPrefab("Prefabs/UI/UserLvExtension/Panel_UserLvExtension", "Anchor_Center")]
public class UIPanel_UserLvExtension : MonoBehaviour
{
    /// <summary>
    /// Selects which colour's entries UpdateStatusInfo and RefreshStatusInfo bind; the panel always
    /// starts a show on Red.
    /// </summary>
    enum eTabState
    {
        Red=0,
        Blue=1,
        Green=2,
    }
    /// <summary>
    /// Their checked-state changes reach OnClick_Radio_Red, OnClick_Radio_Blue and
    /// OnClick_Radio_Green, which switch the tab.
    /// </summary>
    public UICheckbox Radio_Red;
    public UICheckbox Radio_Blue;
    public UICheckbox Radio_Green;

    public UILabel label_UserLv;
    public UILabel label_UserExp;
    public UILabel label_RedPoint;
    public UILabel label_BluePoint;
    public UILabel label_GreenPoint;
    public UILabel label_CurrentPoint;
    public UILabel label_CurrentPoint_Value;
    public UISprite spriteIcon;

	public UISlider Progress_Exp;
    public GameObject button_Decision;
    public GameObject button_OK;
    public GameObject MyInfo;

    eTabState currentTabState = eTabState.Red;

    /// <summary>
    /// Fixed pool of row widgets filled in table order for the current tab; entries beyond the
    /// pool's size are not shown, and unused rows are hidden.
    /// </summary>
    public List<UIItem_UserLvExtension> statusList = new List<UIItem_UserLvExtension>();
    /// <summary>
    /// One entry per matching table record of every colour, rebuilt on each show; rows hold
    /// references to these entries, so pending counts changed on a row live here.
    /// </summary>
    List<UserLvExtension_Info> statusValueList = new List<UserLvExtension_Info>();

    /// <summary>
    /// Working copies of the three point totals; they start equal to Player_Info's stored totals,
    /// drop when a status is added and rise when one is removed. Button_Decision compares them with
    /// Player_Info to tell whether anything was spent.
    /// </summary>
    GameKernel.SecureInt own_RedPoint = (GameKernel.SecureInt)0;
    public GameKernel.SecureInt Own_RedPoint { get { return own_RedPoint; } }
    GameKernel.SecureInt own_BluePoint = (GameKernel.SecureInt)0;
    public GameKernel.SecureInt Own_BluePoint { get { return own_BluePoint; } }
    GameKernel.SecureInt own_GreenPoint = (GameKernel.SecureInt)0;
    public GameKernel.SecureInt Own_GreenPoint { get { return own_GreenPoint; } }


    /// <summary>
    /// Must be set before the panel is shown, because startUserLvExtension reads it to pick the
    /// data source.
    /// </summary>
    bool visitMode = false;
    public bool VisitMode
    {
        get { return this.visitMode; }
        set { this.visitMode = value; }
    }

    /// <summary>
    /// Counts forced touch locks taken by the decision coroutine and not yet released, so OnDestroy
    /// can release exactly that many.
    /// </summary>
    int thisTouchLock = 0;

    /// <summary>
    /// Hooking onShowBegin makes the panel reload its data on every show, not just the first one,
    /// so stale pending counts from a previous visit are dropped.
    /// </summary>
    void Awake()
    {
        PanelRoot.Register<UIPanel_UserLvExtension>(this);
        GetComponent<ShowHidePanel>().onShowBegin = new ShowHidePanel.onEventHandler(startUserLvExtension);
        UndoRoot.StackPanel<UIPanel_UserLvExtension>(this, false);
    }

    /// <summary>
    /// If the panel is destroyed while the server call is pending, the coroutine never reaches its
    /// unlock, so each outstanding lock is released here to keep input from staying blocked.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < thisTouchLock; i++)
        {
            UITouchBlocker.ForcedUnlock();
        }
        thisTouchLock = 0;
    }


    /// <summary>
    /// Resets the lock counter, loads data for the current mode, then makes sure the Red tab is
    /// bound.
    /// </summary>
    void startUserLvExtension()
    {
        thisTouchLock = 0;
        if (visitMode == true)
        {
            InitVisitUserLvInfo();
        }
        else
        {
            InitUserLvInfo();
        }
        // If Red is already checked, its handler does not fire again, so the list is rebound here
        // directly.
        if (Radio_Red.isChecked == false)
            Radio_Red.isChecked = true;
        else
        {
            currentTabState = eTabState.Red;
            UpdateStatusInfo();
        }
    }

    /// <summary>
    /// The checkbox callback also arrives with false; only the call with true rebinds rows.
    /// </summary>
    void OnClick_Radio_Red(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Red;
        UpdateStatusInfo();
    }

    void OnClick_Radio_Blue(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Blue;
        UpdateStatusInfo();
    }

    void OnClick_Radio_Green(bool isActive)
    {
        if (isActive == false)
            return;

        currentTabState = eTabState.Green;
        UpdateStatusInfo();
    }


    /// <summary>
    /// Shows the local player's level, experience and point totals and hides the OK button, which
    /// is used only in visit mode.
    /// </summary>
    public void InitUserLvInfo()
    {
        button_OK.SetActive(false);
        MyInfo.SetActive(true);

        label_UserLv.text = "Lv." + Player_Info.instance.Lv.ToString();

        // The working copies start equal to the stored totals; OnStatusUpdate's removal check and
        // Button_Decision's no-change check both rely on this starting equality.
        own_RedPoint = Player_Info.instance.UserLvExtensionInfo.own_RedPoint;
        own_BluePoint = Player_Info.instance.UserLvExtensionInfo.own_BluePoint;
        own_GreenPoint = Player_Info.instance.UserLvExtensionInfo.own_GreenPoint;

        label_RedPoint.text = own_RedPoint.ToString();
        label_BluePoint.text = own_BluePoint.ToString();
        label_GreenPoint.text = own_GreenPoint.ToString();

		// At maximum level the bar is drawn full and a localized text replaces the experience
		// numbers.
		if (Player_Info.instance.Lv == Player_Info.instance.LvMax)
		{
			Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = LocaleString.Find("Common.LvMaxComplete");
		}
		else
		{
			// GetLevelUpUserExp returns the experience needed for the current level through its
			// out parameter; for example, Exp 150 and iMaxExp 600 give "150/600 EXP" and a slider
			// value of 0.25.
			var iMaxExp = 0;
			Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out iMaxExp);
            label_UserExp.text = Player_Info.instance.Exp + "/" + iMaxExp.ToString() + " EXP";
			var fMaxExp = (float)(iMaxExp);
			var fCurrExp = (float)(Player_Info.instance.Exp);
			Progress_Exp.sliderValue = fCurrExp / fMaxExp;
		}


        // Cleared first so that repeated shows do not append duplicate entries.
        statusValueList.Clear();
        Record_UserLv_Extension_Info recordUserLvExtensionInfo = null;

        TableBase baseTable = GameDatabase.FindTable("Table_UserLv_Extension_Info");
        foreach (IRecord r in baseTable.Values)
        {
            // Records of any other type yield null from the cast and are skipped.
            recordUserLvExtensionInfo = (r as Record_UserLv_Extension_Info);
            if (recordUserLvExtensionInfo != null)
            {
                UserLvExtension_Info userLvExtensionInfo = new UserLvExtension_Info();
                userLvExtensionInfo.recordUserLvExtensionInfo = recordUserLvExtensionInfo;

                // The owned count is looked up by the record's CulName; the pending count starts
                // at zero, so nothing is pre-spent when the panel opens.
                userLvExtensionInfo.currentStatusCount = (int)Player_Info.instance.UserLvExtensionInfo.FindStatusCount(recordUserLvExtensionInfo.CulName);
                userLvExtensionInfo.currentAddStatusCount = 0;
                statusValueList.Add(userLvExtensionInfo);
            }
        }

    }

    /// <summary>
    /// Visit mode shows another user's level and statuses read-only: all three point copies are
    /// zero and the OK button replaces the player's own info block.
    /// </summary>
    public void InitVisitUserLvInfo()
    {
        button_OK.SetActive(true);
        MyInfo.SetActive(false);

        label_UserLv.text = "Lv." + VisitFriendManager.instance.VisitUserInfo.AccountLV.ToString();
        // With zero points, any attempt to add a status whose cost is above zero takes
        // OnStatusUpdate's shortage branch.
        own_RedPoint = (GameKernel.SecureInt)0;
        own_BluePoint = (GameKernel.SecureInt)0;
        own_GreenPoint = (GameKernel.SecureInt)0;

        label_RedPoint.text = own_RedPoint.ToString();
        label_BluePoint.text = own_BluePoint.ToString();
        label_GreenPoint.text = own_GreenPoint.ToString();

        // The visited user's level is compared with the local player's LvMax; below it, the bar is
        // still drawn full and the label reads "0/0 EXP", since no experience is shown for visited
        // users.
        if (VisitFriendManager.instance.VisitUserInfo.AccountLV == Player_Info.instance.LvMax)
        {
            Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = LocaleString.Find("Common.LvMaxComplete");
        }
        else
        {
            Progress_Exp.sliderValue = 1.0f;
            label_UserExp.text = "0/0 EXP";
        }

        statusValueList.Clear();
        Record_UserLv_Extension_Info recordUserLvExtensionInfo = null;

        TableBase baseTable = GameDatabase.FindTable("Table_UserLv_Extension_Info");
        foreach (IRecord r in baseTable.Values)
        {
            recordUserLvExtensionInfo = (r as Record_UserLv_Extension_Info);
            if (recordUserLvExtensionInfo != null)
            {
                UserLvExtension_Info userLvExtensionInfo = new UserLvExtension_Info();
                userLvExtensionInfo.recordUserLvExtensionInfo = recordUserLvExtensionInfo;

                // Counts come from the visited user's data instead of Player_Info; pending counts
                // again start at zero.
                userLvExtensionInfo.currentStatusCount = (int)VisitFriendManager.instance.VisitUserInfo.FindStatusCount(recordUserLvExtensionInfo.CulName);
                userLvExtensionInfo.currentAddStatusCount = 0;
                statusValueList.Add(userLvExtensionInfo);
            }
        }

    }

    /// <summary>
    /// Walks every entry in table order and binds those of the current colour to rows in the same
    /// order, activating any hidden row it uses. For example, with 5 rows and 3 blue entries, rows
    /// 0–2 are bound and shown and rows 3–4 are hidden. It then sets the header label, value and
    /// icon for that colour.
    /// </summary>
    public void UpdateStatusInfo()
    {
        switch (currentTabState)
        {
            case eTabState.Red:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        // The Red branch tests the record type as the integer 0 rather than by
                        // enum member, so it matches whichever type converts to 0.
                        if ((int)statusValueList[i].recordUserLvExtensionInfo.Type == 0)
                        {
                            // Stops binding once the pool is full; later entries of this colour
                            // are not shown.
                            if (idx < statusList.Count)
                            {
                                statusList[idx].UserLvExtensionInfo = statusValueList[i];
                                if (statusList[idx].gameObject.activeSelf == false)
                                {
                                    statusList[idx].gameObject.SetActive(true);
                                }
                                idx++;
                            }
                        }
                    }
                    // Continues from the first unused row, so that rows left over from a tab with
                    // more entries are hidden.
                    for (; idx < statusList.Count; idx++)
                    {
                        statusList[idx].gameObject.SetActive(false);
                    }

                    label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.RedPoint");
                    label_CurrentPoint_Value.text = own_RedPoint.ToString();
                    spriteIcon.spriteName = "icon_userpoint_red";
                }
                break;
            case eTabState.Blue:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        if (statusValueList[i].recordUserLvExtensionInfo.Type == Record_UserLv_Extension_Info.eType.Blue)
                        {
                            if (idx < statusList.Count)
                            {
                                statusList[idx].UserLvExtensionInfo = statusValueList[i];
                                if (statusList[idx].gameObject.activeSelf == false)
                                {
                                    statusList[idx].gameObject.SetActive(true);
                                }
                                idx++;
                            }

                        }
                    }
                    for (; idx < statusList.Count; idx++)
                    {
                        statusList[idx].gameObject.SetActive(false);
                    }

                    label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.BluePoint");
                    label_CurrentPoint_Value.text = own_BluePoint.ToString();
                    spriteIcon.spriteName = "icon_userpoint_blue";
                }
                break;
            case eTabState.Green:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        if (statusValueList[i].recordUserLvExtensionInfo.Type == Record_UserLv_Extension_Info.eType.Green)
                        {
                            if (idx < statusList.Count)
                            {
                                statusList[idx].UserLvExtensionInfo = statusValueList[i];
                                if (statusList[idx].gameObject.activeSelf == false)
                                {
                                    statusList[idx].gameObject.SetActive(true);
                                }
                                idx++;
                            }
                        }
                    }
                    for (; idx < statusList.Count; idx++)
                    {
                        statusList[idx].gameObject.SetActive(false);
                    }

                    label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.GreenPoint");
                    label_CurrentPoint_Value.text = own_GreenPoint.ToString();
                    spriteIcon.spriteName = "icon_userpoint_green";
                }
                break;

        }

    }

    /// <summary>
    /// Asks each active row to redraw after counts change, without rebinding. It repeats
    /// UpdateStatusInfo's walk so that idx lands on the same row each entry was bound to, which
    /// holds only while the tab has not changed since the last bind.
    /// </summary>
    public void RefreshStatusInfo()
    {

        switch (currentTabState)
        {
            case eTabState.Red:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        if ((int)statusValueList[i].recordUserLvExtensionInfo.Type == 0)
                        {
                            if (idx < statusList.Count)
                            {
                                // Hidden rows still advance idx only when they matched an entry,
                                // which keeps the entry-to-row mapping aligned with
                                // UpdateStatusInfo.
                                if (statusList[idx].gameObject.activeSelf == true)
                                {
                                    statusList[idx].UpdateStatusInfo();
                                }
                                idx++;
                            }
                        }
                    }
                }
                break;
            case eTabState.Blue:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        if (statusValueList[i].recordUserLvExtensionInfo.Type == Record_UserLv_Extension_Info.eType.Blue)
                        {
                            if (idx < statusList.Count)
                            {
                                if (statusList[idx].gameObject.activeSelf == true)
                                {
                                    statusList[idx].UpdateStatusInfo();
                                }
                                idx++;
                            }
                        }
                    }
                }
                break;
            case eTabState.Green:
                {
                    int idx = 0;

                    for (int i = 0; i < statusValueList.Count; i++)
                    {
                        if (statusValueList[i].recordUserLvExtensionInfo.Type == Record_UserLv_Extension_Info.eType.Green)
                        {
                            if (idx < statusList.Count)
                            {
                                if (statusList[idx].gameObject.activeSelf == true)
                                {
                                    statusList[idx].UpdateStatusInfo();
                                }
                                idx++;
                            }
                        }
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Returns true only when points were moved. A null entry, or a type other than the three
    /// colours, returns false without any change.
    /// </summary>
    public bool OnStatusUpdate(UserLvExtension_Info i_userLvExtensionInfo, bool i_bAdd)
    {
        if (i_userLvExtensionInfo != null)
        {
            switch (i_userLvExtensionInfo.recordUserLvExtensionInfo.Type)
            {
                case Record_UserLv_Extension_Info.eType.Red:
                    {

                        // Adding requires the working total to be at least the record's Cost. For
                        // example, with 5 points and Cost 3, the first add leaves 2 points and a
                        // pending count of 1; a second add fails because 2 < 3, and a localized
                        // shortage message names the colour.
                        if (i_bAdd == true)
                        {
                            if (own_RedPoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                            {
                                string message = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.RedPoint"));
                                UIPanel_Message_Confirm PopUp_message_confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
                                PopUp_message_confirm.ShowMessage(message, null);
                                return false;
                            }

                            i_userLvExtensionInfo.currentAddStatusCount++;
                            own_RedPoint -= i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }
                        else
                        {
                            // Removal is refused while the working total is not below the stored
                            // total, meaning nothing of this colour is pending, and also when this
                            // entry has no pending additions. Continuing the example, removing
                            // with a stored total of 5, 2 points left and a pending count of 1
                            // gives back 5 points and a pending count of 0.
                            if (Player_Info.instance.UserLvExtensionInfo.own_RedPoint <= own_RedPoint)
                                return false;
                            if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                                return false;

                            i_userLvExtensionInfo.currentAddStatusCount--;
                            own_RedPoint += i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }

                        // The header always switches to this entry's colour, and that colour's
                        // total label is updated too, even if another tab is selected.
                        label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.RedPoint");
                        label_CurrentPoint_Value.text = own_RedPoint.ToString();
                        label_RedPoint.text = own_RedPoint.ToString();
                        return true;
                    }
                case Record_UserLv_Extension_Info.eType.Blue:
                    {

                        // Same add and remove rules as the Red case, applied to the blue total.
                        if (i_bAdd == true)
                        {
                            if (own_BluePoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                            {
                                string message = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.BluePoint"));
                                UIPanel_Message_Confirm PopUp_message_confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
                                PopUp_message_confirm.ShowMessage(message, null);
                                return false;
                            }

                            i_userLvExtensionInfo.currentAddStatusCount++;
                            own_BluePoint -= i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }
                        else
                        {
                            if (Player_Info.instance.UserLvExtensionInfo.own_BluePoint <= own_BluePoint)
                                return false;
                            if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                                return false;

                            i_userLvExtensionInfo.currentAddStatusCount--;
                            own_BluePoint += i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }

                        label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.BluePoint");
                        label_CurrentPoint_Value.text = own_BluePoint.ToString();
                        label_BluePoint.text = own_BluePoint.ToString();
                        return true;
                    }
                case Record_UserLv_Extension_Info.eType.Green:
                    {
                        // Same add and remove rules as the Red case, applied to the green total.
                        if (i_bAdd == true)
                        {
                            if (own_GreenPoint < i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost)
                            {
                                string message = string.Format(LocaleString.Find("Common.Extension.Msg.PointShortage"), LocaleString.Find("Common.Extension.GreenPoint"));
                                UIPanel_Message_Confirm PopUp_message_confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
                                PopUp_message_confirm.ShowMessage(message, null);
                                return false;
                            }

                            i_userLvExtensionInfo.currentAddStatusCount++;
                            own_GreenPoint -= i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }
                        else
                        {
                            if (Player_Info.instance.UserLvExtensionInfo.own_GreenPoint <= own_GreenPoint)
                                return false;
                            if (i_userLvExtensionInfo.currentAddStatusCount == 0)
                                return false;

                            i_userLvExtensionInfo.currentAddStatusCount--;
                            own_GreenPoint += i_userLvExtensionInfo.recordUserLvExtensionInfo.Cost;
                        }

                        label_CurrentPoint.text = LocaleString.Find("Common.Extension.Have") + " " + LocaleString.Find("Common.Extension.GreenPoint");
                        label_CurrentPoint_Value.text = own_GreenPoint.ToString();
                        label_GreenPoint.text = own_GreenPoint.ToString();
                        return true;
                    }
            }
        }

        return false;
    }


    /// <summary>
    /// The close button and the visit-mode OK button both only hide the panel; any pending edits
    /// are dropped on the next show.
    /// </summary>
    void OnClose()
    {
        PanelRoot.Hide(this);
    }


    void OnClick_OK()
    {
        PanelRoot.Hide(this);
    }


    /// <summary>
    /// TryLock with an empty key returns false when a lock cannot be taken, and the click is then
    /// ignored.
    /// </summary>
    void Button_Decision()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // If all three working totals equal the stored ones, no points were spent, so the player
        // is asked to put points in instead of a request being sent.
        if (Player_Info.instance.UserLvExtensionInfo.own_RedPoint == own_RedPoint &&
           Player_Info.instance.UserLvExtensionInfo.own_BluePoint == own_BluePoint &&
           Player_Info.instance.UserLvExtensionInfo.own_GreenPoint == own_GreenPoint)
        {

            UIPanel_Message_Confirm PopUp_message_confirm = PanelRoot.Show<UIPanel_Message_Confirm>();
            PopUp_message_confirm.ShowLocaleString("Common.Extension.Msg.InsertPoint");
            return;
        }

        // OnDecision is given to the yes/no box as its callback, and it starts the server request.
        UIPanel_Message_YesNo message_yesno = PanelRoot.Show<UIPanel_Message_YesNo>();
        message_yesno.ShowMessage(LocaleString.Find("Common.Extension.Msg.DecisionOK"), OnDecision);

    }


    void OnDecision()
    {
        StartCoroutine(Coroutine_P_USER_LEVEL_EXTENTION_USE());
    }


    /// <summary>
    /// A forced lock and the counter increment are paired so that either the unlock below or
    /// OnDestroy releases the lock.
    /// </summary>
    IEnumerator Coroutine_P_USER_LEVEL_EXTENTION_USE()
    {        
        UITouchBlocker.ForcedtLock();
        thisTouchLock++;

        PanelRoot.Show<UIPanel_SyncLoading>();

        // Only entries with pending additions are sent, each as its record index and the number
        // added.
        List<user_level_extention_info> extentionInfoList = new List<user_level_extention_info>();
        user_level_extention_info extentionInfo = null;
        foreach (UserLvExtension_Info item in statusValueList)
        {
            if (item.currentAddStatusCount > 0)
            {
                extentionInfo = new user_level_extention_info();
                extentionInfo.extention_index = (int)item.recordUserLvExtensionInfo.Index;
                extentionInfo.count = item.currentAddStatusCount;
                extentionInfoList.Add(extentionInfo);
            }
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        // The service header is taken from CryptoFacade before the encrypted call is built.
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The call is made through CryptoFacade with the service method plus the begin and end
        // methods of the raw game call; the coroutine waits for it, and its Value then holds the
        // reply.
        var async = CryptoFacade.EncryptCallServiceEx<o_user_level_extention_use, i_user_level_extention_use, Game>(
            webFacade,                                                                          //WebServiceFacade<T>
            new CryptoFacade.serviceMethod<o_user_level_extention_use, i_user_level_extention_use>(webFacade.Service.P_USER_LEVEL_EXTENTION_USE),    //svcMethod
            new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME),     //beginMethod
            new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME),    //endMethod
            new i_user_level_extention_use {
                i_user_no = Player_Info.instance.User_no, 
                infos = extentionInfoList.ToArray()
            }
        );
        yield return async.coroutine;
        o_user_level_extention_use output = async.Value;

        // A non-zero result hides the loading panel and releases this coroutine's lock before
        // handing the error to RootScript. The panel stays open with its local totals and pending
        // counts unchanged.
        if (output.o_result != 0)
        {
            PanelRoot.Hide<UIPanel_SyncLoading>();

            UITouchBlocker.ForcedUnlock();
            thisTouchLock--;
            yield return RootScript.HandleLogicErrorWebService<o_user_level_extention_use>(output);
            yield break;
        }

        // The server's remaining point totals replace Player_Info's stored ones, so later
        // comparisons use the server values rather than the locally computed totals.
        Player_Info.instance.UserLvExtensionInfo.own_RedPoint = (GameKernel.SecureInt)output.o_cur_red_point;
        Player_Info.instance.UserLvExtensionInfo.own_BluePoint = (GameKernel.SecureInt)output.o_cur_blue_point;
        Player_Info.instance.UserLvExtensionInfo.own_GreenPoint = (GameKernel.SecureInt)output.o_cur_green_point;

        // Only entries whose TotalStatusCount is above zero are written back into Player_Info by
        // CulName.
        foreach (UserLvExtension_Info item in statusValueList)
        {
            if (item.TotalStatusCount > 0)
            {
                Player_Info.instance.UserLvExtensionInfo.UpdateStatus(item.recordUserLvExtensionInfo.CulName, item.TotalStatusCount);
            }
        }

        // Waits for Player_Info to finish recomputing hero values with the new statuses before the
        // loading panel is hidden.
        yield return StartCoroutine(Player_Info.instance.Coroutine_Update_HerosFormula_ExtensionStatus());

        PanelRoot.Hide<UIPanel_SyncLoading>();

        // Released before hiding so that the lock count is settled before OnDestroy can run.
        UITouchBlocker.ForcedUnlock();
        thisTouchLock--;

        PanelRoot.Hide(this);
        yield break;
    }


}
