/*
 * Shows chat messages for either the public room or the guild group held in ChattingManager, using
 * a pool of row objects under Grid. Start builds MaxChatCount rows, fills them, sets the panel's z
 * by scene and only then sets finished. After that, Update polls ChattingManager's isRefreshPanel
 * flag and reruns Coroutine_Update_List, which copies the current group's messages into
 * showMessage, assigns them to rows by index and scrolls to the bottom. The checkbox handlers and
 * OnSubmit do not redraw rows themselves: they change CurrentGroup or add messages, then set that
 * flag. OnSubmit throttles repeated text and sends through the BestHttpChattingListener taken from
 * RootScript.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using BestHTTP;

[UIPanelPrefab("Prefabs/UI/MainChatting/Panel_Chatting", "Anchor_Center")]
public class UIPanel_Chatting : MonoBehaviour
{
    public UICheckbox		Checkbox_Public;
    public UICheckbox		Checkbox_Guild;
    public UILabel          labelTitle;
	public GameObject		Grid;
	public GameObject		ChattingPrefab;
	public UIPanel			panel;
    [SerializeField]		UIInput input_Message;
    /// <summary>
    /// Stays null when RootScript has no BestHttpChattingListener at Start; OnSubmit then sends
    /// nothing but still clears the input.
    /// </summary>
    BestHttpChattingListener scriptListener;

    /// <summary>
    /// Becomes true only at the end of Start, so Update and OnSubmit do nothing until the row pool
    /// exists and has been filled once.
    /// </summary>
    bool finished = false;
    /// <summary>
    /// Time.realtimeSinceStartup of the last accepted send. With the initial 0 and "Hi", typing
    /// exactly "Hi" during the first 15 seconds of real time counts as a repeat.
    /// </summary>
    float lastSendTime = 0.0f;
    /// <summary>
    /// Rebuilt on every refresh in the source list's order, so row i shows message i.
    /// </summary>
    List<ChattingManager.chat_msg> showMessage = new List<ChattingManager.chat_msg>();

    string lastSendText = "Hi";

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Chatting>(this);
        //////////////////////////////////////////////////////
        // 뒤로가기 버튼 눌렀을 경우 처리
        UndoRoot.StackPanel<UIPanel_Chatting>(this, false);

        //////////////////////////////////////////////////////
        // 트위닝 완료 후 메시지 수신 처리
        GetComponent<UIShowHidePanelAlphaScale>().onShowFinished = OnFinish;

        WebSocketClient.ResetRetryCount();
    }

    /// <summary>
    /// Runs when the show tween completes; it rechecks the box for the current group and requests a
    /// refresh.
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
        // Only a box becoming checked changes the group; the uncheck event is ignored.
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
            // A guild_no of 0 takes this branch. A local NoGuild notice goes into the chat with
            // the user number and nickname filling {0} and {1}, the Public box is rechecked, and
            // CurrentGroup is left unchanged.
            if(GuildManager.instance.MyGuildInfo.guild_no == 0)
            {
                string temp = LocaleString.Find("Lobby.Chatting.NoGuild");
                temp = temp.Replace("{0}", Player_Info.instance.User_no.ToString());
                temp = temp.Replace("{1}", Player_Info.instance.NicName);
                ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
                msg.type = "PlainText";
                msg.body = temp;
                // The notice goes through ChattingManager.AddMessage and is not sent through the
                // listener.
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
        // The public title formats room_no into the localized "Lobby.RoomChat" string; the guild
        // title is a fixed localized string.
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
    /// delaTime starts at 2.0, which is above activeTime 0.3, so the first Update passes the
    /// throttle at once. After that the flag is checked about every 0.3 s, roughly every 18 frames
    /// at 60 fps.
    /// </summary>
    float delaTime = 2.0f;
    float activeTime = 0.3f;

    void Update()
    {
        delaTime += Time.deltaTime;
        // The timer resets even while finished is false, so a refresh can wait up to one more
        // interval after Start completes.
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

        // The flag is cleared before the coroutine starts, so a request that arrives during this
        // refresh sets it again and is picked up on a later check.
        ChattingManager.instance.isRefreshPanel = false;

        StartCoroutine(Coroutine_Update_List());
    }

	IEnumerator Coroutine_Update_List()
	{
        showMessage.Clear();

        SetTitle();

        if(ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
        {
            for (int chatMessageIndex = 0; chatMessageIndex < ChattingManager.instance.pushMessage.Count; chatMessageIndex++)
            {
                showMessage.Add(ChattingManager.instance.pushMessage[chatMessageIndex]);
			}
        }
        else
        {
            for (int chatMessageIndex = 0; chatMessageIndex < ChattingManager.instance.guildMessage.Count; chatMessageIndex++)
            {
                showMessage.Add(ChattingManager.instance.guildMessage[chatMessageIndex]);
			}
		}		

        // Each row gets the message at its own index, and rows past the message count are cleared.
        // With 5 messages and 20 rows, rows 0–4 are filled and rows 5–19 get null. Messages beyond
        // the last row are not shown.
        for (int i = 0; i < Grid.transform.childCount; ++i)
		{
			UIChattingNewRow script = Grid.transform.GetChild (i).GetComponent<UIChattingNewRow> ();
			// A child without UIChattingNewRow is skipped but still uses up its index i.
			if(script == null)
				continue;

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
		// widgetsAreStatic is switched off while rows are added and repositioned, then restored to
		// its earlier value.
		bool widgetsAreStatic	= panel.widgetsAreStatic;
		panel.widgetsAreStatic	= false;
        // All rows are created within one call; yield break ends the coroutine without waiting a
        // frame.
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
        // Waits three end-of-frames so the rows' new content is laid out before the bounds are
        // read.
        for (int waitFrame = 0; waitFrame < 3; ++waitFrame)
            yield return new WaitForEndOfFrame();

		UIDraggablePanel drag	= panel.GetComponent<UIDraggablePanel>();
		// areaY is the bottom edge of the clip area. With clipRange y 0 and w 400, areaY is -200;
		// if the content's bounds min y is -650, the panel moves by +450 so the last row sits on
		// the clip bottom.
		float areaY				= drag.panel.clipRange.y - ( drag.panel.clipRange.w * 0.5f );
		float contentY			= drag.bounds.min.y;
		drag.MoveRelative( new Vector3( 0f, areaY - contentY, 0f ) );
    }

    public void DeleteAllChattingList()
	{
		int childCount			= Grid.transform.childCount;
		if( 0 >= childCount )			return;
		// This local shadows the panel field; it uses the first UIPanel found from Grid upward.
		UIPanel panel			= NGUITools.FindInParents<UIPanel>( Grid );
		bool widgetsAreStatic	= panel.widgetsAreStatic;
		panel.widgetsAreStatic	= false;
		// Rows are destroyed from the last index back to the first so that the remaining indices
		// stay valid during the loop.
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
		// The rows are destroyed before the panel is hidden.
		DeleteAllChattingList();
		PanelRoot.Hide<UIPanel_Chatting>();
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

        // On a "QA" server type, text containing "addqacoin" in any case is stripped of it and
        // trimmed. If the rest parses as an int, for example "AddQACoin 500" giving 500, it starts
        // the balance debug coroutine instead of sending. If parsing fails, the text continues as
        // normal chat.
        if (Player_Info.instance.ServerTypePayload.Equals("QA") == true)
        {
            string message = input_Message.text;
            if (message.ToLower().Contains("addqacoin"))
            {
                message = message.ToLower().Replace("addqacoin", string.Empty);
                message = message.Trim();
                int value = 0;
                if (int.TryParse(message, out value))
                {
                    StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalanceDebug((uint)value));
                    input_Message.text = string.Empty;
                    return;
                }
            }
        }
        // The throttle applies only to the same text repeated within 15 s. If "hello" is sent at
        // t=100 and again at t=106, remain is 9 and the notice shows Ceil(9)=9. Different text is
        // sent at once.
        const float messageDelayTime = 15.0f;
        float remainTimeSinceLastMessage = (lastSendTime + messageDelayTime) - Time.realtimeSinceStartup;
        if(remainTimeSinceLastMessage > 0f && lastSendText.Equals(input_Message.text) == true)
        {
            string temp = LocaleString.Find("Lobby.Chatting.Frequently");
            temp = temp.Replace("{0}", Player_Info.instance.User_no.ToString());
            temp = temp.Replace("{1}", Player_Info.instance.NicName);
            temp = temp.Replace("{2}", Mathf.Ceil(remainTimeSinceLastMessage).ToString());
            ChattingManager.chat_msg msg = new ChattingManager.chat_msg();
            // The notice's type follows the current group.
            if (ChattingManager.instance.CurrentGroup == ChattingManager.CHATTING_GROUP.Chat_Public)
                msg.type = "PlainText";
            else
                msg.type = "ClanText";
            msg.body = temp;
            ChattingManager.instance.AddMessage(msg);

            input_Message.text = string.Empty;
            ChattingManager.instance.isRefreshPanel = true;
            return;
        }
        else
        {
            // Only accepted sends update the time and text that the throttle compares against.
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

        // The input is cleared whether or not a listener was found.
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
