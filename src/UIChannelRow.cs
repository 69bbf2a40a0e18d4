/*
 * Row for one channel: clicking builds a ChangeRoom message that carries the channel number as
 * text, serializes it to JSON and sends it over the web socket, then hides the channel selection
 * panel.
 */
using UnityEngine;
using LitJson;

public class UIChannelRow : cUIScrollListBase
{


	public int Channel ;
	public UILabel Label_Channel;
	
	public void UpdateInfo()
	{
		Label_Channel.text = Channel.ToString();
	}

	#region [ Button Event Handler ]


	public void OnButton_Click_Channel()
	{
		Debug.Log("OnButton_Click_Channel   "+Channel);

		ChattingManager.input_msg tempMsg = new ChattingManager.input_msg()
		{
			text = Channel.ToString(),
			type = "ChangeRoom",		
		};
		
		string send_msg = JsonMapper.ToJson(tempMsg);
		
		WebSocketClient.Send (send_msg);
		PanelRoot.Hide <UIPanel_SelectChannel>();

		
	}	
	
	#endregion

}
