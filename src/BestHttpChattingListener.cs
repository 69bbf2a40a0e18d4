/*
 * Connects a chat WebSocket to the game's chat and UI managers. Awake registers the component with
 * RootScript. Start installs it as the WebSocketClient listener, sets a session built from the
 * player's user number, and connects, so listener and session are in place before Connect. The
 * three send methods each turn a ChattingManager.input_msg into JSON with LitJson and send it.
 * OnMessage parses each incoming JSON text into a chat_msg and branches on its type string.
 * Depending on the type it updates ChattingManager, GuildManager, GuildActionReceiver or a UI
 * panel, and messages that reach the end are shown in UIChatting and added to ChattingManager.
 */
using System;
using System.Linq;

using UnityEngine;
using NetManager;
using GameKernel;

public class BestHttpChattingListener : MonoBehaviour , WebSocketClient.IListener
{
	private void Awake()
	{
		// Only the first instance is registered, so RootScript keeps that one when a second
		// instance wakes.
		if( !RootScript.ContainsKey<BestHttpChattingListener>() )
			RootScript.Register<BestHttpChattingListener>(this);
	}
	
	private void Start()
	{		
        WebSocketClient.SetListener(this);

        WebSocketClient.Session _session= new WebSocketClient.Session();
        
		_session.user_no = Player_Info.instance.User_no.ToString();
		_session.session_key = "abcd";
		
		WebSocketClient.SetSession( _session );
        WebSocketClient.Connect();
	}
	
	private void OnDestroy()
	{
		// Undoes the SetListener call made in Start.
		WebSocketClient.RemoveListener( this );
	}

	public void SendChatMessage( string message )
	{
		// Null or empty text is dropped without sending anything.
		if ( string.IsNullOrEmpty(message) )
			return;
		
		ChattingManager.input_msg _msg = new ChattingManager.input_msg { text = message, type = "User" };
		string body = LitJson.JsonMapper.ToJson(_msg);
		WebSocketClient.Send( body );
	}

	public void EnterClanChannel( int clan_no )
	{
		// The clan number is sent as text in the same message shape; for example clan 42 is sent
		// as text "42" with type "EnterClan".
		ChattingManager.input_msg _msg = new ChattingManager.input_msg { text = clan_no.ToString(), type = "EnterClan" };
		string body = LitJson.JsonMapper.ToJson(_msg);
		WebSocketClient.Send( body );
	}

	public void SendClanChatMessage( string message )
	{
		if ( string.IsNullOrEmpty(message) )
			return;
		
		// Same as SendChatMessage except that the type is "Clan".
		ChattingManager.input_msg _msg = new ChattingManager.input_msg { text = message, type = "Clan" };
		string body = LitJson.JsonMapper.ToJson(_msg);
		WebSocketClient.Send( body );
	}
	
	public void OnMessage(string text)
	{
		// Any exception thrown while parsing or handling is caught and logged as a warning, so
		// OnMessage never throws to its caller.
		try
		{
			ChattingManager.chat_msg chat_msg = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg>( text );
			
			if ( chat_msg == null )
			{
				Debug.LogWarning( "[CHAT] unknown chat textbody " );
				return;
			}
			
			if ( chat_msg.type == "HeroGacha" )
			{
				// The body is itself a JSON string, so it is parsed a second time into its own
				// type.
				ChattingManager.chat_msg.hero_get_body body = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>( chat_msg.body );
				
				if ( body == null )
				{
					return;
				}

				// A gacha message whose hero index has no row in Table_Hero_Info is dropped.
				// Otherwise it falls through and is added to the chat like any other message.
				Record_Hero_Info info = GameKernel.GameDatabase.FindRecord("Table_Hero_Info",body.index) as Record_Hero_Info;
				
				if ( info == null )
				{
					return;
				}
			}
			
			if ( chat_msg.type == "Enter" )
				ChattingManager.instance.room_no = chat_msg.group_no;
			
			// The chatting panel is retitled only if it is already open. The title is the
			// room-chat label formatted with the room number.
			if ( chat_msg.type == "ClanKicked" && PanelRoot.Contains<UIPanel_Chatting>() )
				PanelRoot.Get<UIPanel_Chatting>().labelTitle.text = string.Format(LocaleString.Find("Lobby.RoomChat"),ChattingManager.instance.room_no);
	
			if ( chat_msg.type == "AdminNoti" )
			{
				ChattingManager.chat_msg.plain_text_body bodyTxt = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>( chat_msg.body );
				
				// An AdminNoti message reuses the notice panel if it is open and opens it
				// otherwise. The return below keeps it out of the chat list, even when the body
				// fails to parse.
				if ( bodyTxt != null )
				{
					if ( PanelRoot.Contains<UIPanel_Message_ServerNotice>() )
					{
						PanelRoot.Get<UIPanel_Message_ServerNotice>().ShowMessage(bodyTxt.text);
					}
					
					else
					{
						PanelRoot.Show<UIPanel_Message_ServerNotice>().ShowMessage(bodyTxt.text);
					}
				}
				
				return;
			}
			
			if ( chat_msg.type == "DisconnectUser" )
			{
				// Shows a confirm panel whose callback quits the game; the message never reaches
				// the chat list.
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage("伺服器連接失敗，將終止遊戲。",()=>{LevelFacade.Quit();});
				return;
			}
			
			if ( chat_msg.type == "ClanText" )
			{
				ChattingManager.chat_msg.plain_text_body bodyTxt = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>( chat_msg.body );
				// A ClanText message stores its body index as the TimeStamp and is then added to
				// the chat as a normal message.
				if ( bodyTxt != null ) ChattingManager.instance.TimeStamp = bodyTxt.index;
			}
			
			if ( chat_msg.type == "ClanAction" )
			{
				ChattingManager.chat_msg.clan_action_body bodyClan = LitJson.JsonMapper.ToObject<ChattingManager.chat_msg.clan_action_body>( chat_msg.body );
				
				// The same parsed action goes to both the guild board and the action receiver
				// before the message is added to the chat.
				GuildManager.instance.AddGuildBoard(bodyClan);
				
				GuildActionReceiver.instance.AddAction(bodyClan);
			}
			
			// Every message type that did not return early ends here.
			RootScript.Get<UIChatting>().ShowText(true);
			ChattingManager.instance.AddMessage(chat_msg);
		}
		
		catch ( Exception ex )
		{
			Debug.LogWarning( string.Format("[CHAT] OnMessage catch ex {0}",ex.Message) );
		}
	}
}
