/*
 * Renders one plain chat message: OnEnable parses plainString into a plain_text_body, shows the
 * sender name and the slang-filtered text, fits the name's collider to the name, and places the
 * message right after it. The click handlers reuse the parsed body, so plainString must be set
 * before the object is enabled.
 */
using UnityEngine;
using JsonFx.Json;
using LitJson;

public class UIChattingRow : MonoBehaviour 
{
	[SerializeField] UILabel label_UserName;
	[SerializeField] UILabel label_Contents;
	
	ChattingManager.chat_msg.plain_text_body plainTextBody = null;
	
	public string plainString;
	
	
	void Start () 
	{

	}

	void OnEnable()
	{
		plainTextBody = JsonMapper.ToObject<ChattingManager.chat_msg.plain_text_body>(plainString);
		
		if (plainTextBody == null)
			return;
	
		label_UserName.text = "[ff8c00]" + plainTextBody.u_name + "[-]" + ": ";
		string s = plainTextBody.text;

		// Filtered characters are replaced with '*'; null or empty text leaves label_Contents with
		// its previous text.
		if(!string.IsNullOrEmpty(s))
		{
			string tempMessage = SlangFilter.instance.ReplaceFiltered(s, '*');
            label_Contents.text = tempMessage;
		}

		// Collider width and centre are fitted the same way as in the item row, so the collider
		// covers the name's drawn width.
		Vector2 size = label_UserName.GetComponent<UILabel>().relativeSize;
		Vector3 colSize = label_UserName.GetComponent<BoxCollider>().size;
		colSize.x = size.x;
		label_UserName.GetComponent<BoxCollider>().size = colSize;
		Vector3 center = label_UserName.GetComponent<BoxCollider>().center;
		center.x = size.x / 2;
		label_UserName.GetComponent<BoxCollider>().center = center;
		
		AlignLabel();

	}
	
	void AlignLabel()
	{
		Vector3 position = label_UserName.transform.localPosition;
		
		Vector2 size = label_UserName.GetComponent<UILabel>().relativeSize;
		int FontSize = label_UserName.GetComponent<UILabel>().font.size;
		// Width estimate: relativeSize.x 5 with font size 20 puts the message 100 units right of
		// the name, at the name's own y and z.
		float f = size.x * FontSize;
		
		position.x = label_UserName.transform.localPosition.x + f;
		label_Contents.transform.localPosition = position;
	}
	
	void OnClick_UserName()
	{
		// One's own name shows a notice; any other sender gets a yes/no popup wired to OnVisit.
		if (Player_Info.instance.User_no == plainTextBody.u_no)
		{
			UIPanel_Message_Notice popup = PanelRoot.Show<UIPanel_Message_Notice>();
			popup.ShowMessage(LocaleString.Find("Lobby.Chatting.Message.VisitCheck"));
		}
		else
		{
			string s = string.Format(LocaleString.Find("Lobby.Chatting.Message.Visit"), plainTextBody.u_name);
			UIPanel_Message_YesNo popup = PanelRoot.Show<UIPanel_Message_YesNo>();
			popup.ShowMessage(s, OnVisit);
		}
		
	}
	void OnVisit()
	{
		VisitFriendManager.instance.OnVisit(plainTextBody.u_no);
	}
}
