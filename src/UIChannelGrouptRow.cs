/*
 * Row naming a block of one hundred channels; clicking hands StartChannelNo to the channel
 * selection panel.
 */
using UnityEngine;

public class UIChannelGrouptRow : cUIScrollListBase
{


	public UILabel Content ;
	public int StartChannelNo = 1 ;


	public void UpdateInfo()
	{
		if (StartChannelNo == 1)
		{
			Content.text = string.Format("{0} - {1}",StartChannelNo, "100");
		}
		else
		{
			// Group 3 gives "201 - 300"; group 1 would yield the same "1 - 100" through this
			// formula.
			Content.text = string.Format("{0} - {1}", (StartChannelNo-1)*100 + 1, StartChannelNo*100);	
		}
	}
	
	#region [ Button Event Handler ]


	public void OnButton_Click_SelectGroup()
	{
		Debug.Log("OnButton_Click_SelectGroup");
		PanelRoot.Get<UIPanel_SelectChannel>().SetChannel(StartChannelNo);
	}	
	
	#endregion
	
	
}
