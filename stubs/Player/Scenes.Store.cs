// The host's part: the store and notice screens' prefab parts that no field name tells.
using System;
using UnityEngine;

public static partial class Scenes
{
	static partial void StorePrefabData(Component component)
	{
		// The close button of the web page panels (FAQ, event notice: handler OnClickClose) and of the event hero panel (OnClose).
		if ((component is UIPanel_FAQ || component is UIPanel_EventAndNotice || component is UIPanel_EventHero) && component.transform.Find("Close") == null)
			Button(component.gameObject, "Close", component.gameObject, component is UIPanel_EventHero ? "OnClose" : "OnClickClose");
		// The event notice's "not today" box: a checkbox that starts unchecked.
		UIPanel_EventAndNotice notice = component as UIPanel_EventAndNotice;
		if (notice != null && notice.checkbox_today != null && notice.checkbox_today.GetComponents<Collider>().Length == 0)
		{
			notice.checkbox_today.gameObject.AddComponent<BoxCollider>();
			notice.checkbox_today.startsChecked = false;
		}
		// The login attendance list's row prefab: an inactive row carrying its script (the list sets a row's day and item, then shows it).
		UIPanel_AttendRewardLoginEvent attend = component as UIPanel_AttendRewardLoginEvent;
		if (attend != null && attend.AttendRewardPrefab.GetComponents<UIAttendRewardInfo>().Length == 0)
		{
			UnityEngine.Object.Destroy(attend.AttendRewardPrefab);
			attend.AttendRewardPrefab = Child(attend.gameObject, "AttendRewardPrefab", false);
			Wire(attend.AttendRewardPrefab.AddComponent<UIAttendRewardInfo>());
		}
		// The help panel's grid: one item a guide (UIPanel_Help.eHelpType), each its own button (UIPanel_HelpItem.OnClick).
		UIPanel_Help help = component as UIPanel_Help;
		GameObject grid = help == null ? null : (GameObject)typeof(UIPanel_Help).GetField("m_Grid", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(help);
		if (grid != null && grid.transform.childCount == 0)
			foreach (UIPanel_Help.eHelpType type in Enum.GetValues(typeof(UIPanel_Help.eHelpType)))
			{
				GameObject item = Child(grid, "Help_" + type, true);
				item.AddComponent<BoxCollider>();
				UIPanel_HelpItem helpItem = item.AddComponent<UIPanel_HelpItem>();
				helpItem.m_Parent = help;
				helpItem.m_HelpType = type;
				helpItem.m_Background = Child(item, "Background", true).AddComponent<UISprite>();
			}
		// The user-level panel's stat rows (as many as the colour with the most Table_UserLv_Extension_Info rows: the panel hides
		// the rest) and its Decision button, whose handler is Button_Decision.
		UIPanel_UserLvExtension extension = component as UIPanel_UserLvExtension;
		if (extension != null && extension.statusList.Count == 0)
		{
			GameKernel.TableBase table = GameKernel.GameDatabase.FindTable("Table_UserLv_Extension_Info");
			int rows = 0;
			foreach (Record_UserLv_Extension_Info.eType type in Enum.GetValues(typeof(Record_UserLv_Extension_Info.eType)))
			{
				int count = 0;
				if (table != null)
					foreach (GameKernel.IRecord record in table.Values)
						if (((Record_UserLv_Extension_Info)record).Type == type) ++count;
				rows = Math.Max(rows, count);
			}
			for (int i = 0; i < rows; ++i)
				extension.statusList.Add((UIItem_UserLvExtension)Part(extension.gameObject, "Status" + i, typeof(UIItem_UserLvExtension), true, 1));
			if (extension.button_Decision.GetComponents<UIButtonMessage>().Length == 0)
			{
				extension.button_Decision.AddComponent<BoxCollider>();
				UIButtonMessage message = extension.button_Decision.AddComponent<UIButtonMessage>();
				message.target = extension.gameObject;
				message.functionName = "Button_Decision";
			}
		}
	}
}
