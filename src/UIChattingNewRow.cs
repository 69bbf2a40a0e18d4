/*
 * Renders one chat message as a scroll-list row and handles clicks on it. UpdateInfo reads
 * msgString.type, shows at most one of three layouts (plain chat, hero acquisition, notice),
 * decodes the JSON body into the matching body type with LitJson, and fills the labels from
 * localized strings. After the text is set, it fits the name label's collider to the text and
 * shifts the following widgets so they sit right after the name. OnClick_UserName stores the
 * sender's user number in SelectedUserNo before asking for confirmation, and OnVisit reads it back
 * when the Yes callback fires. Both click handlers only act in the Character_select scene.
 */
using System.Linq;
using GameKernel;
using LitJson;
using UnityEngine;

/// <summary>
/// msgString must be assigned before UpdateInfo is called, because every branch reads from it.
/// </summary>
public class UIChattingNewRow : cUIScrollListBase
{
	/// <summary>
	/// Message shown by this row; null hides all three layouts. Its body is a JSON string whose
	/// shape depends on type.
	/// </summary>
	public ChattingManager.chat_msg msgString;
	/// <summary>
	/// Roots of the three layouts, which the switch keeps mutually exclusive: PlainText for
	/// PlainText/ClanText, ItemText for HeroGacha, RoomText for the clan, kick and enter notices.
	/// </summary>
	public GameObject PlainText;
	public GameObject ItemText;
	public GameObject RoomText;
	public UILabel Label_ItemUserName;
	public UILabel Label_Itemcontents;
	public UILabel Label_Item;
	[SerializeField]
	private GameObject ObjContents;
	[SerializeField]
	private GameObject ButtonItem;
	[SerializeField]
	private UILabel Label_PlainUserName;
	[SerializeField]
	private UILabel Label_Plaincontents;
	[SerializeField]
	private UILabel Label_RoomContents;
	/// <summary>
	/// Set by the click handlers and reset to 0 at their start, so an early return leaves 0, which
	/// OnVisit treats as nothing to visit.
	/// </summary>
	private int SelectedHeroIndex;
	private long SelectedUserNo;

	public void UpdateInfo()
	{
		// A row with no message is blanked instead of keeping whatever it displayed before.
		if (this.msgString == null)
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(false);
			return;
		}
		string type;
		// Each handled case returns; any type not listed falls out of the switch to the hide-all
		// code at the end.
		switch (type = this.msgString.type)
		{
		case "PlainText":
		{
			this.PlainText.SetActive(true);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(false);
			// If LitJson returns null, the layout stays active but the labels keep their previous
			// text.
			ChattingManager.chat_msg.plain_text_body plain_text_body = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(this.msgString.body);
			if (plain_text_body == null)
			{
				return;
			}
			// NGUI color markup: [ff8c00] tints the name orange and [-] restores the previous
			// color, giving e.g. "[<public tag>][ff8c00]u_name[-] : " with the message text placed
			// after it.
			this.Label_PlainUserName.text = string.Format("[{0}][ff8c00]{1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Public"), plain_text_body.u_name);
			string text = plain_text_body.text;
			// Filtering runs only on non-empty text; otherwise the content label keeps its current
			// text.
			if (!string.IsNullOrEmpty(text))
			{
				string text2 = SlangFilter.instance.ReplaceFiltered(text, '*');
				this.Label_Plaincontents.text = text2;
			}
			// Fits the name label's BoxCollider to its text so only the name is clickable: width =
			// relativeSize.x and centre x = half of it, e.g. relativeSize.x 4 gives size.x 4 and
			// center.x 2, spanning 0 to 4 locally.
			Vector2 relativeSize = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size.x = relativeSize.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size;
			Vector3 center = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center.x = relativeSize.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center;
			// Must run after the name text is set, because it measures the name's relativeSize.
			this.AlignPlainLabel();
			return;
		}
		case "ClanText":
		{
			this.PlainText.SetActive(true);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(false);
			ChattingManager.chat_msg.plain_text_body plain_text_body2 = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(this.msgString.body);
			if (plain_text_body2 == null)
			{
				return;
			}
			// Same as PlainText except the channel tag is wrapped in [00ff00], green, before the
			// orange name.
			this.Label_PlainUserName.text = string.Format("[00ff00][{0}][-][ff8c00]{1}[-] : ", LocaleString.Find("Lobby.Chatting.Message.Guild"), plain_text_body2.u_name);
			string text3 = plain_text_body2.text;
			if (!string.IsNullOrEmpty(text3))
			{
				string text4 = SlangFilter.instance.ReplaceFiltered(text3, '*');
				this.Label_Plaincontents.text = text4;
			}
			Vector2 relativeSize2 = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size2 = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size2.x = relativeSize2.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size2;
			Vector3 center2 = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center2.x = relativeSize2.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center2;
			this.AlignPlainLabel();
			return;
		}
		case "ClanKicked":
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			// No body is decoded; the notice is a fixed localized string tinted [ff6347].
			this.Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanKicked"));
			return;
		case "KickUser":
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			ChattingManager.chat_msg.kick_user_body kick_user_body = JsonMapper.ToObject<ChattingManager.chat_msg.kick_user_body>(this.msgString.body);
			if (kick_user_body == null)
			{
				return;
			}
			// t_name is placed directly in front of the localized text with no separator.
			this.Label_RoomContents.text = kick_user_body.t_name + LocaleString.Find("Lobby.Chatting.Message.KickUser");
			Vector2 relativeSize3 = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size3 = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size3.x = relativeSize3.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size3;
			Vector3 center3 = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center3.x = relativeSize3.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center3;
			this.AlignPlainLabel();
			return;
		}
		case "ClanQuited":
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			this.Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanQuited"));
			return;
		case "QuitClan":
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			ChattingManager.chat_msg.plain_text_body plain_text_body3 = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(this.msgString.body);
			if (plain_text_body3 == null)
			{
				return;
			}
			// The localized string is a format template whose {0} receives u_name.
			this.Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.QuitClan"), plain_text_body3.u_name);
			Vector2 relativeSize4 = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size4 = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size4.x = relativeSize4.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size4;
			Vector3 center4 = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center4.x = relativeSize4.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center4;
			this.AlignPlainLabel();
			return;
		}
		case "ClanDestroy":
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			this.Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.ClanDestroy"));
			return;
		case "HeroGacha":
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(true);
			this.RoomText.SetActive(false);
			ChattingManager.chat_msg.hero_get_body hero_get_body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(this.msgString.body);
			if (hero_get_body == null)
			{
				return;
			}
			// If no hero record matches the index, the item labels keep their previous text, but
			// the collider fit and alignment below still run.
			Record_Hero_Info record_Hero_Info = GameDatabase.FindRecord("Table_Hero_Info", hero_get_body.index) as Record_Hero_Info;
			if (record_Hero_Info != null)
			{
				this.Label_ItemUserName.text = "[ff8c00]" + hero_get_body.u_name + "[-]" + LocaleString.Find("Lobby.Chatting.Message.Msg1");
				// string.Concat over objects converts Class with ToString whatever its type; the
				// hero's class and name end up tinted [ccffff].
				this.Label_Item.text = string.Concat(new object[]
				{
					"[ccffff]",
					record_Hero_Info.HeroDescInfo.Class,
					LocaleString.Find("Lobby.Chatting.Message.Msg2"),
					record_Hero_Info.Name,
					"[-]"
				});
				string a;
				// rs picks the contents text: SO gives Msg3, EN Msg4, EV Msg5, EC Msg6; null or
				// any other code leaves Label_Itemcontents unchanged.
				if ((a = hero_get_body.rs) != null)
				{
					if (!(a == "SO"))
					{
						if (!(a == "EN"))
						{
							if (!(a == "EV"))
							{
								if (a == "EC")
								{
									this.Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg6");
								}
							}
							else
							{
								this.Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg5");
							}
						}
						else
						{
							this.Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg4");
						}
					}
					else
					{
						this.Label_Itemcontents.text = LocaleString.Find("Lobby.Chatting.Message.Msg3");
					}
				}
			}
			// Same collider fit as the plain layout, applied to the item layout's name label.
			Vector2 relativeSize5 = this.Label_ItemUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size5 = this.Label_ItemUserName.GetComponent<BoxCollider>().size;
			size5.x = relativeSize5.x;
			this.Label_ItemUserName.GetComponent<BoxCollider>().size = size5;
			Vector3 center5 = this.Label_ItemUserName.GetComponent<BoxCollider>().center;
			center5.x = relativeSize5.x / 2f;
			this.Label_ItemUserName.GetComponent<BoxCollider>().center = center5;
			this.AlignItemLabel();
			return;
		}
		case "PrivateText":
			// Private messages are not drawn in this row; all layouts are hidden.
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(false);
			return;
		case "Enter":
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			// The JoinChannel template's {0} receives the message's group_no.
			this.Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.JoinChannel"), this.msgString.group_no);
			return;
		case "EnterClan":
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			this.Label_RoomContents.text = string.Format("[ff6347]{0}", LocaleString.Find("Lobby.Chatting.Message.JoinClan"));
			return;
		case "ClanEnter":
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			ChattingManager.chat_msg.plain_text_body plain_text_body4 = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(this.msgString.body);
			if (plain_text_body4 == null)
			{
				return;
			}
			this.Label_RoomContents.text = string.Format(LocaleString.Find("Lobby.Chatting.Message.ClanEnter"), plain_text_body4.u_name);
			Vector2 relativeSize6 = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size6 = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size6.x = relativeSize6.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size6;
			Vector3 center6 = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center6.x = relativeSize6.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center6;
			this.AlignPlainLabel();
			return;
		}
		case "ClanLeave":
		{
			this.PlainText.SetActive(false);
			this.ItemText.SetActive(false);
			this.RoomText.SetActive(true);
			ChattingManager.chat_msg.plain_text_body plain_text_body5 = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(this.msgString.body);
			if (plain_text_body5 == null)
			{
				return;
			}
			this.Label_RoomContents.text = string.Format("[ff6347]{0}{1}", plain_text_body5.u_name, LocaleString.Find("Lobby.Chatting.Message.ClanLeave"));
			Vector2 relativeSize7 = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
			Vector3 size7 = this.Label_PlainUserName.GetComponent<BoxCollider>().size;
			size7.x = relativeSize7.x;
			this.Label_PlainUserName.GetComponent<BoxCollider>().size = size7;
			Vector3 center7 = this.Label_PlainUserName.GetComponent<BoxCollider>().center;
			center7.x = relativeSize7.x / 2f;
			this.Label_PlainUserName.GetComponent<BoxCollider>().center = center7;
			this.AlignPlainLabel();
			return;
		}
		// ClanAction has no layout of its own, so the row hides all three layouts.
		case "ClanAction":
			break;
		}
		this.PlainText.SetActive(false);
		this.ItemText.SetActive(false);
		this.RoomText.SetActive(false);
	}

	/// <summary>
	/// Lays the item row out left to right: ObjContents moves to the name label's position,
	/// ButtonItem goes to x = name width in pixels (relativeSize.x × font size), and the contents
	/// label starts just past the button's collider width. Example: relativeSize.x 10 and font size
	/// 20 put the button at x 200; with a 60-wide button collider the contents start at x 260.
	/// </summary>
	private void AlignItemLabel()
	{
		Vector3 localPosition = this.Label_ItemUserName.transform.localPosition;
		this.ObjContents.transform.localPosition = this.Label_ItemUserName.transform.localPosition;
		Vector2 relativeSize = this.Label_ItemUserName.GetComponent<UILabel>().relativeSize;
		int size = this.Label_ItemUserName.GetComponent<UILabel>().font.size;
		float num = relativeSize.x * (float)size;
		localPosition = this.ButtonItem.transform.localPosition;
		localPosition.x = num;
		this.ButtonItem.transform.localPosition = localPosition;
		Vector3 localPosition2 = this.Label_Itemcontents.transform.localPosition;
		localPosition.x = localPosition2.x;
		localPosition.x = num + this.ButtonItem.GetComponent<BoxCollider>().size.x;
		// Only x was replaced, so the contents label takes its y and z from ButtonItem's position.
		this.Label_Itemcontents.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Places the content label right after the name: x = name x + relativeSize.x × font size, with
	/// y and z copied from the name label. Example: name at x -150, relativeSize.x 8, font size 22
	/// gives contents at x 26.
	/// </summary>
	private void AlignPlainLabel()
	{
		Vector3 localPosition = this.Label_PlainUserName.transform.localPosition;
		Vector2 relativeSize = this.Label_PlainUserName.GetComponent<UILabel>().relativeSize;
		int size = this.Label_PlainUserName.GetComponent<UILabel>().font.size;
		float num = relativeSize.x * (float)size;
		localPosition.x = this.Label_PlainUserName.transform.localPosition.x + num;
		this.Label_Plaincontents.transform.localPosition = localPosition;
	}

	/// <summary>
	/// Outside Character_select this only shows a notice. Otherwise it decodes the body as
	/// hero_get_body, builds a HeroInfo from its index through Player_Info.CreateHero_ByIndex, and
	/// passes it to the simple hero popup. A null body or null hero stops without any message.
	/// </summary>
	private void OnClick_Item()
	{
		this.SelectedHeroIndex = 0;
		if (Application.loadedLevelName != "Character_select")
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitNotLobby"), null, true);
			return;
		}
		ChattingManager.chat_msg.hero_get_body hero_get_body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(this.msgString.body);
		if (hero_get_body == null)
		{
			return;
		}
		this.SelectedHeroIndex = hero_get_body.index;
		global::HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(this.SelectedHeroIndex, 1, 0, 0, 0, 0, 0);
		if (heroInfo == null)
		{
			return;
		}
		PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = heroInfo;
	}

	/// <summary>
	/// Offers to visit the message's sender. Clicking one's own name shows the VisitCheck notice
	/// instead of the Yes/No prompt.
	/// </summary>
	private void OnClick_UserName()
	{
		this.SelectedUserNo = 0L;
		if (Application.loadedLevelName != "Character_select")
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitNotLobby"), null, true);
			return;
		}
		ChattingManager.chat_msg.hero_get_body hero_get_body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(this.msgString.body);
		if (hero_get_body == null)
		{
			return;
		}
		// Stored before the self check, so the value is ready for OnVisit when the prompt's Yes
		// fires.
		this.SelectedUserNo = hero_get_body.u_no;
		if (Player_Info.instance.User_no == hero_get_body.u_no)
		{
			PanelRoot.Show<UIPanel_Message_Notice>().ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"), null, true);
			return;
		}
		string message = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), hero_get_body.u_name);
		// OnVisit is the Yes callback; it reads the SelectedUserNo stored above.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(message, new UIPanel_Message_YesNo.on_Callback(this.OnVisit), null, string.Empty, string.Empty);
	}

	private void OnVisit()
	{
		if (this.SelectedUserNo == 0L)
		{
			return;
		}
		VisitFriendManager.instance.OnVisit(this.SelectedUserNo, false);
	}
}
