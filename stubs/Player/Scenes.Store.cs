// The host's part: the store, notice, settings, quest and stage screens' prefab parts that no field name tells.
using System;
using System.Linq;
using System.Text.RegularExpressions;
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
		// The stage panel's repeat battle buttons, Auto_ButtonStart and Auto_ButtonStop (one shown at a time), are in its auto battle
		// layout and send its OnClick_Button_Auto; that layout, which hides the panel's Button_Start, has its own single start (with auto_staminaUse).
		UIPanel_StageInfo stage = component as UIPanel_StageInfo;
		if (stage != null && stage.transform.Find("Button_Auto") != null)
		{
			UIButtonMessage stop = stage.Auto_ButtonStop.AddComponent<UIButtonMessage>();
			stop.target = stage.gameObject;
			stop.functionName = "OnClick_Button_Auto";
			stage.Auto_ButtonStop.AddComponent<BoxCollider>();
			HandlerOn(stage.gameObject, "Button_Auto", stage.Auto_ButtonStart);
			stage.Auto_ButtonStart.transform.parent = stage.Auto_ButtonStop.transform.parent = stage.autoBattle.transform;
			Button(stage.autoBattle, "Button_Start", stage.gameObject, "OnClick_Button_Start");
		}
		// The top menu's buff icons are its buttons Buff_1..14 (OnClick_Buff_N), each with its sprite; its description has a tail for each.
		UIPanel_TopMenu top = component as UIPanel_TopMenu;
		if (top != null && top.buffList.Count == 0)
			for (Transform buff; (buff = top.transform.Find("Buff_" + (top.buffList.Count + 1))) != null; )
			{
				Child(buff.gameObject, "Sprite", true).AddComponent<UISprite>();
				top.buffList.Add(buff.gameObject);
				top.panel_Buff_Desc.tail_BuffList.Add(Child(top.panel_Buff_Desc.gameObject, "Tail" + top.buffList.Count, false));
			}
		// The event hero panel's event tab is its field Radio_Event (handler OnClick_Radio_Radio_Event), in one group with Radio_SpecialEvent.
		UIPanel_EventHero eventHero = component as UIPanel_EventHero;
		Transform madeTab = eventHero == null ? null : eventHero.transform.Find("Radio_Radio/Radio_Radio_Event");
		if (madeTab != null)
		{
			UICheckbox made = madeTab.GetComponent<UICheckbox>(), tab = eventHero.Radio_Event;
			tab.eventReceiver = made.eventReceiver;
			tab.functionName = made.functionName;
			tab.startsChecked = false;
			tab.radioButtonRoot = eventHero.Radio_SpecialEvent.radioButtonRoot;
			tab.transform.parent = tab.radioButtonRoot;
			tab.gameObject.AddComponent<BoxCollider>();
			UnityEngine.Object.DestroyImmediate(madeTab.parent.gameObject);
			// Each tab's list is under the object that showTab shows and hides.
			eventHero.DragPanel.transform.parent = eventHero.EventHeroList.transform;
			eventHero.SpecialEventDragPanel.transform.parent = eventHero.SpecialEventHeroList.transform;
		}
		// So is each store tab's (Shop_X holds its DragPanel, which holds its Grid).
		UIPanel_Store store = component as UIPanel_Store;
		if (store != null && store.Shop_Premium_DragPanel.transform.parent == store.transform)
			foreach (string tab in new[] { "Premium", "Hero", "Function", "Gold", "Gem", "Rune", "FreeGem" })
			{
				Transform list = ((UIDraggablePanel)typeof(UIPanel_Store).GetField("Shop_" + tab + "_DragPanel").GetValue(store)).transform;
				list.parent = ((GameObject)typeof(UIPanel_Store).GetField("Shop_" + tab).GetValue(store)).transform;
				((GameObject)typeof(UIPanel_Store).GetField("Shop_" + tab + "_Grid").GetValue(store)).transform.parent = list;
			}
		// The settings' boxes: one group an option (its On/Off, High/Mid/Low or Near/Far boxes), none checked until Start checks the saved
		// value; the panel hooks its handlers on them itself, so the toggles made for its handlers go.
		UIPanel_Setting setting = component as UIPanel_Setting;
		if (setting != null && setting.transform.Find("Check") != null)
		{
			foreach (string made in new[] { "Check", "KakaoPrifile", "PushAlarm" })
				UnityEngine.Object.DestroyImmediate(setting.transform.Find(made).gameObject);
			foreach (System.Reflection.FieldInfo field in typeof(UIPanel_Setting).GetFields().Where(f => f.FieldType == typeof(UICheckbox)))
			{
				UICheckbox box = (UICheckbox)field.GetValue(setting);
				string option = Regex.Replace(field.Name, "(On|Off|High|Mid|Low|Near|Far)CheckBox$", "");
				box.radioButtonRoot = setting.transform.Find(option) ?? Child(setting.gameObject, option, true).transform;
				box.transform.parent = box.radioButtonRoot;
				box.startsChecked = false;
				box.gameObject.AddComponent<BoxCollider>();
			}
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
