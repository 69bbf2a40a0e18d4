/*
 * One row of the user-level stat allocation screen, where points of three colours are spent to
 * raise a stat. Assigning UserLvExtensionInfo redraws the whole row, while UpdateStatusInfo can
 * run alone to refresh the buttons and values after points change. The row reads the owned points
 * from UIPanel_UserLvExtension and sends add or remove requests to that panel, calling its
 * RefreshStatusInfo when a request succeeds.
 */
using UnityEngine;

public class UIItem_UserLvExtension : MonoBehaviour 
{
	public UILabel label_StatName;
	public UILabel label_StatName_Value;
	public UILabel label_Current_Value;

	public UILabel label_NeedPt_Value;
	
	public UISprite sprite_icon;
	
	public UIButton button_Add;
	public UIButton button_Minus;
	
	UserLvExtension_Info userLvExtensionInfo = null;
	public UserLvExtension_Info UserLvExtensionInfo
	{
		get { return userLvExtensionInfo; }
		set { 
				userLvExtensionInfo = value;
				UpdateInfo();
		}
	}
	
	public void UpdateInfo()
	{
		// A null entry leaves the row as it was.
		if(userLvExtensionInfo == null)
		{
			return;	
		}
		
		label_StatName.text = UserLvExtensionInfo.recordUserLvExtensionInfo.Desc;
		
		label_NeedPt_Value.text = "" + UserLvExtensionInfo.recordUserLvExtensionInfo.Cost;
		
		UpdateStatusInfo();
		
		// The record's colour type picks the point icon; any other type keeps the previous sprite.
		switch(UserLvExtensionInfo.recordUserLvExtensionInfo.Type)
		{
			case Record_UserLv_Extension_Info.eType.Red:
				sprite_icon.spriteName = "icon_userpoint_red";
				break;
			
			case Record_UserLv_Extension_Info.eType.Blue:
				sprite_icon.spriteName = "icon_userpoint_blue";
				break;
			
			case Record_UserLv_Extension_Info.eType.Green:
				sprite_icon.spriteName = "icon_userpoint_green";
				break;
			
			default:
				break;
		}
	}
	
	public void UpdateStatusInfo()
	{
		// Removing is possible only after at least one point was added to this stat.
		if(UserLvExtensionInfo.currentAddStatusCount == 0)
		{
			button_Minus.isEnabled = false;
		}
		else
		{
			button_Minus.isEnabled = true;
		}
		
		switch(UserLvExtensionInfo.recordUserLvExtensionInfo.Type)
		{
			case Record_UserLv_Extension_Info.eType.Red:
				// Add stays enabled while the panel's owned points of the matching colour cover
				// the cost, e.g. 5 owned with cost 3 enables it, 2 owned disables it.
				if(PanelRoot.Get<UIPanel_UserLvExtension>().Own_RedPoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
				{
					button_Add.isEnabled = false;
				}
				else
				{
					button_Add.isEnabled = true;
				}
				break;
			
			case Record_UserLv_Extension_Info.eType.Blue:
				if(PanelRoot.Get<UIPanel_UserLvExtension>().Own_BluePoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
				{
					button_Add.isEnabled = false;
				}
				else
				{
					button_Add.isEnabled = true;
				}
				break;
			
			case Record_UserLv_Extension_Info.eType.Green:
				if(PanelRoot.Get<UIPanel_UserLvExtension>().Own_GreenPoint < UserLvExtensionInfo.recordUserLvExtensionInfo.Cost)
				{
					button_Add.isEnabled = false;
				}
				else
				{
					button_Add.isEnabled = true;
				}
				break;
			
			default:
				break;
		}
		
		
		// A non-zero flat Value means a flat bonus; otherwise the stat is a rate and both values
		// are shown as percentages.
		if(UserLvExtensionInfo.recordUserLvExtensionInfo.Value != 0)
		{
			label_Current_Value.text = "+ " + UserLvExtensionInfo.TotalStatus;
			label_StatName_Value.text = "+ " + UserLvExtensionInfo.recordUserLvExtensionInfo.Value;
		}
		else
		{
			float valueRate = UserLvExtensionInfo.TotalStatusRate;

			label_Current_Value.text = "+ " + valueRate + "%";
			
			// ValueRate is a fraction, so 0.25 shows as "+ 25%"; TotalStatusRate above is printed
			// as it is returned.
			valueRate = UserLvExtensionInfo.recordUserLvExtensionInfo.ValueRate*100.0f;
			label_StatName_Value.text = "+ " + valueRate + "%";
		}
	}

	
	void OnClick_Add()
	{
		if( !UITouchBlocker.TryLock(string.Empty) )
			return;
		
		// The true flag asks OnStatusUpdate to add a point and false to remove one; the refresh
		// runs only when it reports success.
		if(PanelRoot.Get<UIPanel_UserLvExtension>().OnStatusUpdate(userLvExtensionInfo, true))
		{
			PanelRoot.Get<UIPanel_UserLvExtension>().RefreshStatusInfo();
		}
	}
	
	void OnClick_Minus()
	{
		if( !UITouchBlocker.TryLock(string.Empty) )
			return;
		
		if(PanelRoot.Get<UIPanel_UserLvExtension>().OnStatusUpdate(userLvExtensionInfo, false))
		{
			PanelRoot.Get<UIPanel_UserLvExtension>().RefreshStatusInfo();
		}
	}
}
