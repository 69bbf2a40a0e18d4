using System.Collections.Generic;
using LitJson;

/// <summary>
/// Holds the chat received from the chat server: one list per group (public room and guild), the
/// current room number and the stamp of the last guild message, which the socket sends back on
/// reconnect (lmsg). The JSON shapes below are the ones the chat server speaks.
/// </summary>
public class ChattingManager
{
	private static ChattingManager _instance;

	public static ChattingManager instance
	{
		get
		{
			if (_instance == null)
				new ChattingManager();
			return _instance;
		}
	}

	public ChattingManager()
	{
		_instance = this;
	}

	public enum CHATTING_GROUP
	{
		Chat_Public,
		Chat_Guild
	}

	/// <summary>
	/// Client to server: type is User, Clan, EnterClan, ChangeRoom or Ping.
	/// </summary>
	public class input_msg
	{
		public string text;
		public string type;
	}

	/// <summary>
	/// Server to client: body is again JSON, its shape chosen by type.
	/// </summary>
	public class chat_msg
	{
		public string type;
		public string body;
		public int group_no;

		public class plain_text_body
		{
			public long u_no;
			public string u_name;
			public string text;
			public long index;
		}

		public class hero_get_body
		{
			public long u_no;
			public string u_name;
			public int index;
			public string rs;
		}

		public class kick_user_body
		{
			public string t_name;
		}

		/// <summary>
		/// One guild board entry: a is the E_Type, b the nickname, c d e the type's values.
		/// </summary>
		public class clan_action_body
		{
			public int a;
			public string b;
			public string c;
			public string d;
			public string e;

			public enum E_Type
			{
				CharBuy,
				CharRnd,
				GdShop,
				BossKill,
				BossDamage,
				GdAttend,
				GdTalk,
				GdJoin,
				GdLeave,
				GdKick,
				GdChgM,
				GdChgS,
				GdLvUp,
				GdBuffC,
				GdShopC,
				GdInfoU,
				GdCInfoU,
				GDChgN
			}
		}
	}

	/// <summary>
	/// Each list keeps at most this many messages, the oldest dropped first; the chat panel pools as
	/// many rows.
	/// </summary>
	public int MaxChatCount = 50;

	public List<chat_msg> pushMessage = new List<chat_msg>();
	public List<chat_msg> guildMessage = new List<chat_msg>();

	public CHATTING_GROUP CurrentGroup = CHATTING_GROUP.Chat_Public;
	public bool isRefreshPanel = false;
	public int room_no = 0;
	public long TimeStamp = 0;

	/// <summary>
	/// The latest text line, shown on the lobby's chat notice line.
	/// </summary>
	public string LastMessage = string.Empty;

	public bool Initialize()
	{
		pushMessage.Clear();
		guildMessage.Clear();
		CurrentGroup = CHATTING_GROUP.Chat_Public;
		room_no = 0;
		TimeStamp = 0;
		LastMessage = string.Empty;
		isRefreshPanel = true;
		return true;
	}

	/// <summary>
	/// Guild types (Clan*, EnterClan, QuitClan, KickUser) go to the guild list, the rest to the
	/// public one. ClanAction entries belong to the guild board, not to the chat.
	/// </summary>
	public void AddMessage(chat_msg i_msg)
	{
		if (i_msg == null || i_msg.type == "ClanAction")
			return;

		List<chat_msg> list = (i_msg.type.Contains("Clan") || i_msg.type == "KickUser") ? guildMessage : pushMessage;
		list.Add(i_msg);
		while (list.Count > MaxChatCount)
			list.RemoveAt(0);

		if ((i_msg.type == "PlainText" || i_msg.type == "ClanText") && !string.IsNullOrEmpty(i_msg.body) && i_msg.body.TrimStart().StartsWith("{"))
		{
			chat_msg.plain_text_body body = JsonMapper.ToObject<chat_msg.plain_text_body>(i_msg.body);
			if (body != null)
				LastMessage = body.u_name + " : " + SlangFilter.instance.ReplaceFiltered(body.text ?? string.Empty, '*');
		}

		isRefreshPanel = true;
	}
}
