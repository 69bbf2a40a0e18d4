/*
 * Renders one chat line that names a user and a hero: OnEnable parses jsonString into a
 * hero_get_body, looks up the hero record by its index, and fills the name, hero and message
 * labels. It then fits the name's collider and lays out the item button and message to the right
 * of the name. jsonString must be set before the object is enabled, since parsing happens only in
 * OnEnable. The parsed body is kept for the click handlers, which use its index, user name and
 * user number.
 */
using UnityEngine;
using JsonFx.Json;
using LitJson;

public class UIChattingItemRow : MonoBehaviour
{
	[SerializeField] UILabel label_UserName;
	[SerializeField] UILabel label_Contents;
	[SerializeField] UILabel label_Item;
	
	[SerializeField] GameObject ObjContents;
	[SerializeField] GameObject ButtonItem;
	
	ChattingManager.chat_msg.hero_get_body body = null;

	public string jsonString;
	
	void OnEnable()
	{
		body = JsonMapper.ToObject<ChattingManager.chat_msg.hero_get_body>(jsonString);
		if (body == null)
			return;
		
		Record_Hero_Info hero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", body.index) as Record_Hero_Info;
		if(hero != null)
		{
			label_UserName.text = "[ff8c00]" + body.u_name + "[-]" + LocaleString.Find("Lobby.Chatting.Message.Msg1");
			label_Item.text = "[ccffff]" + hero.HeroDescInfo.Class + LocaleString.Find("Lobby.Chatting.Message.Msg2") + hero.Name + "[-]";
			// The rs code picks one of four locale messages; any other code leaves label_Contents
			// with whatever text it already had.
			switch(body.rs)
			{
			case "SO":
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg3");
				break;
			case "EN":
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg4");
				break;
			case "EV":
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg5");
				break;
			case "EC":
				label_Contents.text = LocaleString.Find("Lobby.Chatting.Message.Msg6");
				break;
			}
		}
		
		// The collider width is set to the label's relativeSize.x and centred at half of it, so it
		// spans from x 0 to that width; a width of 4 gives centre 2. This runs even when no hero
		// record was found.
		Vector2 size = label_UserName.GetComponent<UILabel>().relativeSize;
		Vector3 colSize = label_UserName.GetComponent<BoxCollider>().size;
		colSize.x = size.x;
		label_UserName.GetComponent<BoxCollider>().size = colSize;
		Vector3 center = label_UserName.GetComponent<BoxCollider>().center;
		center.x = size.x / 2;
		label_UserName.GetComponent<BoxCollider>().center = center;
		
		AlignItemLabel();
	}

	void AlignItemLabel()
	{
		Vector3 position = label_UserName.transform.localPosition;
		
		ObjContents.transform.localPosition =  label_UserName.transform.localPosition;
		
		Vector2 size = label_UserName.GetComponent<UILabel>().relativeSize;
		int FontSize = label_UserName.GetComponent<UILabel>().font.size;
		// relativeSize.x times font size estimates the name's width in local units: 5 × 20 gives
		// 100, so the button goes to x 100 and, with an 80-wide button collider, the message goes
		// to x 180.
		float f = size.x * FontSize;
		
		position = ButtonItem.transform.localPosition;
		position.x = f;
		ButtonItem.transform.localPosition = position;
		
		Vector3 BeforeLocalPos = label_Contents.transform.localPosition;
		position.x = BeforeLocalPos.x;
		
		// The message takes the y and z of the button, because position was last read from
		// ButtonItem.
		position.x = f + ButtonItem.GetComponent<BoxCollider>().size.x;
		label_Contents.transform.localPosition = position;
	}

	void OnClick_Item()
	{		
		// Builds a HeroInfo from the record index in the parsed message and shows it in the simple
		// hero popup; body is only set by OnEnable.
		HeroInfo heroInfo = Player_Info.instance.CreateHero_ByIndex(body.index, 1, 0, 0, 0);

		UIPanel_HeroInfo_Simple_Popup popup = PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>();
		popup.heroInfo = heroInfo;
	}

	void OnClick_UserName()
	{
		// Clicking one's own name shows a notice instead of offering a visit; any other name opens
		// a yes/no popup with OnVisit as its callback.
		if (Player_Info.instance.User_no == body.u_no)
		{
			UIPanel_Message_Notice popup = PanelRoot.Show<UIPanel_Message_Notice>();
			popup.ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"));
		}
		else
		{
			string s = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), body.u_name);
			UIPanel_Message_YesNo popup = PanelRoot.Show<UIPanel_Message_YesNo>();
			popup.ShowMessage(s, OnVisit);
		}

	}
	void OnVisit()
	{
		VisitFriendManager.instance.OnVisit(body.u_no);
	}
}
