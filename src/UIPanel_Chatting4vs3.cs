/*
 * Shows chat messages for either the public room or the guild group held in ChattingManager, using
 * a pool of row objects under Grid. Start creates MaxChatCount rows, fills them, sets z by scene
 * and then sets finished. Update polls ChattingManager's isRefreshPanel flag at most once a second
 * and reruns Coroutine_Update_List, which copies the current group's messages into showMessage,
 * maps them to rows by index and scrolls to the bottom. The checkbox handlers and OnSubmit change
 * CurrentGroup or add messages and set that flag instead of redrawing. OnSubmit blocks the same
 * text repeated within 3 s and sends through the BestHttpChattingListener found in RootScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/MainChatting/Panel_Chatting4vs3", "Anchor_Center")]
public class UIPanel_Chatting4vs3 : MonoBehaviour
{
    public UICheckbox		Checkbox_Public;
    public UICheckbox		Checkbox_Guild;
    public UILabel          labelTitle;
	public GameObject		Grid;
	public GameObject		ChattingPrefab;
	public UIPanel			panel;
    [SerializeField]		UIInput input_Message;
    /// <summary>
    /// Stays null when RootScript lacks a BestHttpChattingListener at Start; sends are then
    /// skipped, but the input is still cleared.
    /// </summary>
    BestHttpChattingListener scriptListener;

    /// <summary>
    /// Set only at the end of Start; it keeps Update and OnSubmit idle until the row pool has been
    /// built and filled.
    /// </summary>
    bool finished = false;
    /// <summary>
    /// Real-time stamp of the last accepted send. With the initial 0 and "Hi", typing "Hi" within
    /// the first 3 seconds counts as a repeat.
    /// </summary>
    float lastSendTime = 0.0f;
    List<ChattingManager.chat_msg> showMessage = new List<ChattingManager.chat_msg>();

    string lastSendText = "Hi";

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Chatting4vs3>(this);
        //////////////////////////////////////////////////////
        // 뒤로가기 버튼 눌렀을 경우 처리
        UndoRoot.StackPanel<UIPanel_Chatting4vs3>(this, false);

        //////////////////////////////////////////////////////
        // 트위닝 완료 후 메시지 수신 처리
        GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinish;

        WebSocketClient.ResetRetryCount();
    }

    /// <summary>
    /// Hooked to the show tween's completion; it rechecks the box matching CurrentGroup and
    /// requests a refresh.
    /// </summary>
    void OnFinish()
    {
        ChattingManager.instance.isRefreshPanel = true;
        if(ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
            Checkbox_Public.isChecked = true;
        else
            Checkbox_Guild.isChecked = true;        
    }

    void OnClick_CheckBox_Public( bool isActive )
    {
        // Unchecking is ignored; only the newly checked box picks the group.
        if(isActive == false)
            return;

        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Public;
        ChattingManager.instance.isRefreshPanel = true;     
    }

    void OnClick_CheckBox_Guild( bool isActive )
    {
        if(isActive == false)
            return;

        {
            // A guild_no of 0 means this branch runs. A NoGuild notice with the user number and
            // nickname is added locally, the Public box is rechecked, and CurrentGroup stays as it
            // was.
            if(GuildManager.instance.MyGuildInfo.guild_no == 0)
            {
                string temp = LocaleString.Find("Lobby.Chatting.NoGuild");
                temp = temp.Replace("{0}", Player_Info.instance.User_no.ToString());
                temp = temp.Replace("{1}", Player_Info.instance.NicName);
                ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
                msg.type = "PlainText";
                msg.body = temp;
                ChattingManager.instance.AddMessage(msg);

                if (Checkbox_Public.isChecked == false)
                    Checkbox_Public.isChecked = true;

                return;
            }
        }       
        
        ChattingManager.instance.CurrentGroup = ChattingManager.CHATTING_GROUP.Chat_Guild;        
        ChattingManager.instance.isRefreshPanel = true; 
    }

    void SetTitle()
    {
        // The public title formats room_no into "Lobby.RoomChat"; the guild title has no
        // arguments.
        if(ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
            labelTitle.text = string.Format(LocaleString.Find("Lobby.RoomChat"), ChattingManager.instance.room_no);
        else
            labelTitle.text = LocaleString.Find("Lobby.Chatting.Guild");
    }

    IEnumerator Start()
    {
        ChattingManager.instance.isRefreshPanel = true;
        if(ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
            Checkbox_Public.isChecked = true;
        else        
            Checkbox_Guild.isChecked = true;

        if(RootScript.ContainsKey<BestHttpChattingListener>())
            scriptListener = RootScript.Get<BestHttpChattingListener>();

        //////////////////////////////////////////////////////////
        // Step.1
        // 채팅 리스트를 기본 개수만큼 풀로 만들고, 각각에 대해서 갱신을 한다.
        // 갱신에 시간이 오래 걸리므로, 여러 프레임에 걸쳐서, StartCoroutine()을 통해 호출된다.
        yield return StartCoroutine(Coroutine_AddDefaultChattingList());
        //////////////////////////////////////////////////////////
        // Step.2 
        // 각각에 대해서 갱신을 수행한다. 
        yield return StartCoroutine(Coroutine_Update_List());

        //////////////////////////////////////////////////////////////
        // 현재 씬에 따라 z 값을 보정해 준다.
        if (Application.loadedLevelName == "Character_select")
        {
            Vector3 pos = this.transform.localPosition;
            pos.z = -50f;
            this.transform.localPosition = pos;
        }
        else
        {
            Vector3 pos = this.transform.localPosition;
            pos.z = -225f;
            this.transform.localPosition = pos;
        }

        finished = true;
    }

    /// <summary>
    /// Starting above activeTime 1.0 lets the first Update pass the throttle at once. After that,
    /// about 60 frames pass between flag checks at 60 fps.
    /// </summary>
    float delaTime = 2.0f;
    float activeTime = 1.0f;

    void Update()
    {
        delaTime += Time.deltaTime;
        // The timer resets even while finished is false, so the first refresh after Start may wait
        // up to another second.
        if(delaTime < activeTime)
            return;
        else
			delaTime = 0;

        if(finished == false)
        {
            return;
        }

        if(ChattingManager.instance.isRefreshPanel == false)
        {
            return;
        }

        // The flag is cleared before the refresh starts, so requests made while it runs are caught
        // on a later check.
        ChattingManager.instance.isRefreshPanel = false;
			StartCoroutine(Coroutine_Update_List());
    }

	/// <summary>
	/// After a half-second wait, this calls StopAllCoroutines on this behaviour, which ends pending
	/// refresh and scroll coroutines, then runs one fresh refresh.
	/// </summary>
	IEnumerator Coroutine_LateUpdate_List()
	{
		yield return new WaitForSeconds(0.5f);
		StopAllCoroutines();
		yield return StartCoroutine(Coroutine_Update_List());
	}

	IEnumerator Coroutine_Update_List()
	{
        showMessage.Clear();

        SetTitle();

        if(ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            // Messages are copied in source order, so row i shows message i.
            foreach (ChattingManager.chat_msg msg in ChattingManager.instance.pushMessage)
            {
                showMessage.Add(msg);
            }
        }
        else
        {
            foreach (ChattingManager.chat_msg msg in ChattingManager.instance.guildMessage)
            {
                showMessage.Add(msg);
            }
        }

        for (int i = 0; i < Grid.transform.childCount; ++i)
		{
			UIChattingNewRow script = Grid.transform.GetChild (i).GetComponent<UIChattingNewRow> ();
			// A child without UIChattingNewRow is skipped but still takes its index.
			if(script == null)
				continue;
			// With no messages every row is cleared, so switching to an empty group shows no old lines.
			if(showMessage.Count == 0)
			{
				script.msgString = null;
				script.UpdateInfo();
				continue;
			}

			// Rows past the message count are cleared. With 4 messages and 20 rows, rows 4–19 get
			// null. Messages beyond the last row are not shown.
			if(showMessage.Count <= i)
			{
				script.msgString = null;
				script.UpdateInfo();
			}
			else
			{
				script.msgString = showMessage[i];
				script.UpdateInfo();
			}
		}

		yield return StartCoroutine(Coroutine_ScrollToEnd());
    }

    #region ScrollView 처리 코드
    /// <summary>
    /// 아직 풀로 생성되지 않았을 경우 생성해 주기 위해 호출됨
    /// </summary>
    IEnumerator Coroutine_AddDefaultChattingList()
	{
		// widgetsAreStatic is turned off while rows are added and repositioned, then set back to
		// its earlier value.
		bool widgetsAreStatic	= panel.widgetsAreStatic;
		panel.widgetsAreStatic	= false;
        // All rows are built in a single call; yield break finishes without waiting a frame.
        for (int i = 0; i < ChattingManager.instance.MaxChatCount; ++i)
        {
			GameObject chattingRow = NGUITools.AddChild (Grid, ChattingPrefab);
			chattingRow.GetComponent<UIChattingNewRow>().UpdateInfo();
        }
		Grid.GetComponent<UIGrid>().Reposition();
		panel.widgetsAreStatic	= widgetsAreStatic;

        yield break;
    }


	public IEnumerator Coroutine_ScrollToEnd()
	{
        // Three end-of-frame waits let the rows' new content be laid out before the bounds are
        // measured.
        for (int waitFrame = 0; waitFrame < 3; ++waitFrame)
            yield return new WaitForEndOfFrame();

		UIDraggablePanel drag	= panel.GetComponent<UIDraggablePanel>();
		// areaY is the clip area's bottom edge. With y 0 and w 300, it is -150; with bounds min y
		// -500, the panel moves up by 350 so the last row rests on that edge.
		float areaY				= drag.panel.clipRange.y - ( drag.panel.clipRange.w * 0.5f );
		float contentY			= drag.bounds.min.y;
		drag.MoveRelative( new Vector3( 0f, areaY - contentY, 0f ) );
    }

    public void DeleteAllChattingList()
	{
		int childCount			= Grid.transform.childCount;
		if( 0 >= childCount )			return;
		UIPanel panel			= NGUITools.FindInParents<UIPanel>( Grid );
		bool widgetsAreStatic	= panel.widgetsAreStatic;
		panel.widgetsAreStatic	= false;
		// Children are destroyed from the last index down so earlier indices stay valid.
		for( int i = childCount - 1; i >= 0; --i )
		{
			Transform child			= Grid.transform.GetChild( i );
			if( null == child )																	continue;
			GameObject childObject	= child.gameObject;
			if( null == childObject )															continue;
			NGUITools.DestroyImmediate( childObject );
		}
		Grid.transform.DetachChildren();
		panel.widgetsAreStatic	= widgetsAreStatic;
    }
#endregion

#region on Event 처리 코드
	public void OnClick_Exit()
	{
		DeleteAllChattingList();
		PanelRoot.Hide<UIPanel_Chatting4vs3>();
	}
	
	public void OnButton_Click_Channel()
	{
		PanelRoot.Show<UIPanel_SelectChannel>().Open();
	}

    public void OnSubmit()
	{
        TweenPosition(false);

        if (finished == false)
			return;

        // Only identical text within 3 s is blocked. If "gg" is sent at t=50 and again at t=51.2,
        // remain is 1.8 and the notice shows 2. New text goes out immediately.
        const float messageDelayTime = 3.0f;
        float remainTimeSinceLastMessage = (lastSendTime + messageDelayTime) - Time.realtimeSinceStartup;
        if(remainTimeSinceLastMessage > 0f && lastSendText.Equals(input_Message.text) == true)
        {
            string temp = LocaleString.Find("Lobby.Chatting.Frequently");
            temp = temp.Replace("{0}", Player_Info.instance.User_no.ToString());
            temp = temp.Replace("{1}", Player_Info.instance.NicName);
            temp = temp.Replace("{2}", Mathf.Ceil(remainTimeSinceLastMessage).ToString());
            ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
            // The throttle notice is always typed PlainText, whichever group is current.
            msg.type = "PlainText";
            msg.body = temp;
            ChattingManager.instance.AddMessage(msg);

            input_Message.text = string.Empty;
            ChattingManager.instance.isRefreshPanel = true;
            return;
        }
        else
        {
            // Only accepted sends move the throttle's reference time and text.
            lastSendTime = Time.realtimeSinceStartup;
            lastSendText = input_Message.text;
        }

        if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            if (scriptListener != null)
            {
                scriptListener.SendChatMessage(input_Message.text);
            }
        }
        else
        {
            if (scriptListener != null)
            {
                scriptListener.SendClanChatMessage(input_Message.text);
            }
        }

        // The input is emptied even when no listener was found.
        input_Message.text = string.Empty;

    }

    private void TweenPosition(bool i_bMove)
    {
    }

    public void OnClick_Input()
    {
        TweenPosition(true);
    }
#endregion
}
