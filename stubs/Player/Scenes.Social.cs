// The host's part: the social screens' prefab values that no field name tells.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	static partial void PrefabData(Component component)
	{
		// The guild founding screen's background marks are the cells of Prefab_GuildMarkIconBack.
		UIItem_GuildMark mark = component as UIItem_GuildMark;
		if (mark != null && mark.name.StartsWith("Prefab_GuildMarkIconBack"))
			mark.IsBackIcon = true;

		ToggleArrays(component);
		// A hero's grade row holds its six stars (UIClassIcon: "with 6 stars 30 wide").
		UIClassIcon stars = component as UIClassIcon;
		if (stars != null && stars.StarList.Count == 0)
			for (int i = 0; i < 6; ++i)
				stars.StarList.Add(Child(stars.gameObject, "Star" + i, true));
		if (stars != null)
			foreach (GameObject star in stars.StarList)
				if (star.GetComponent<UISprite>() == null) star.AddComponent<UISprite>();
		// A chat row's name labels are touched (their collider is fitted to the name).
		UIChattingNewRow row = component as UIChattingNewRow;
		if (row != null)
			foreach (UILabel name in new[] { row.Label_ItemUserName, (UILabel)typeof(UIChattingNewRow).GetField("Label_PlainUserName", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(row) })
				if (name != null && name.GetComponent<BoxCollider>() == null)
					name.gameObject.AddComponent<BoxCollider>();
		// The visit menu's three button places (hero, friend request, guild).
		UIPanel_BottomMenu_Visit visit = component as UIPanel_BottomMenu_Visit;
		if (visit != null && visit.button_positions.Length == 0)
			visit.button_positions = Enumerable.Range(0, 3).Select(i => Child(visit.gameObject, "button_position" + i, true).transform).ToArray();
		// Its close button is its field button_Exit: a Button_Close of its own, kept in the lobby with the hidden menu, took the taps meant for
		// the Button_Close of a panel opened over the lobby (the quest panel's).
		if (visit != null)
			HandlerOn(visit.gameObject, "Button_Close", visit.button_Exit);
		// The community panel's tabs are one group; its platform friend list, friend list and request tabs carry their grids.
		UIPanel_Community community = component as UIPanel_Community;
		if (community != null)
		{
			Transform tabs = Child(community.gameObject, "Tabs", true).transform;
			foreach (UICheckbox tab in new[] { community.Button_kakaoFriends, community.Button_kakaoFriendsInvite, community.Button_GameFriends, community.Button_GameFriendsRequest, community.Button_kakaoFriendsLinkInvite })
			{
				tab.transform.parent = tabs;
				tab.radioButtonRoot = tabs;
			}
			community.GameFriends.GetComponent<UIGrid_FriendList>();
			community.KakaoFriends.GetComponent<UIGrid_Kakao_Friend>();
			community.GameFriendsRequest.GetComponent<UIGrid_FriendRequest>();
			community.KakaoFriendsInvite.GetComponent<UIGrid_Kakao_InviteList>();
		}
		// The friend list's scroll panel, grid and row prefab are the prefab's own objects, the row carrying its script (a blank
		// takes on any script looked up on it: a row's FindInParents<UIGrid_FriendList> found a new list on a blank between the
		// row and the list and refreshed that one, so a deleted friend's row stayed shown).
		UIGrid_FriendList friends = component as UIGrid_FriendList;
		if (friends != null && friends.Grid.GetComponents<UIGrid>().Length == 0)
		{
			Object.Destroy(friends.Grid);
			GameObject scroll = Child(friends.gameObject, "Scroll", true);
			scroll.AddComponent<UIPanel>();
			UIDraggablePanel2 list = scroll.AddComponent<UIDraggablePanel2>();
			list.Grid = Child(scroll, "Grid", true).AddComponent<UIGrid>();
			list.TemplatePrefab = Child(scroll, "TemplatePrefab", false);
			Wire(list.TemplatePrefab.AddComponent<UIButtonGameFriendEvent>());
			friends.Grid = list.Grid.gameObject;
		}
		// A guild member row's comment is typed into the input on its Comment (label Label_Comments), which sends OnSubmit to the row.
		UIItem_GuildInfo_User member = component as UIItem_GuildInfo_User;
		if (member != null && member.Comment.GetComponents<UIInput>().Length == 0)
		{
			UIInput comment = member.Comment.AddComponent<UIInput>();
			comment.label = member.Label_Comments;
			comment.eventReceiver = member.gameObject;
		}
		// The guild skill panel's trees, one a guild level (two, Table_ClanConfiguration's grades), each of five skill slots
		// (the manager tab's five skill buttons).
		UIPanel_Guild_Skill_Info skills = component as UIPanel_Guild_Skill_Info;
		if (skills != null && skills.GuildSkill_TreeList.Count == 0)
			for (int i = 0; i < 2; ++i)
				skills.GuildSkill_TreeList.Add((UIItem_GuildSkill_Tree)Part(skills.gameObject, "Tree" + i, typeof(UIItem_GuildSkill_Tree), true, 1));
		UIItem_GuildSkill_Tree tree = component as UIItem_GuildSkill_Tree;
		if (tree != null && tree.GuildSkill_TreeIconList.Count == 0)
			for (int i = 0; i < 5; ++i)
				tree.GuildSkill_TreeIconList.Add((UIGuildSkill_TreeIcon)Part(tree.gameObject, "Slot" + i, typeof(UIGuildSkill_TreeIcon), true, 1));
		// My guild tab's four buff slots are its buttons GuildSkill_1..4 (OnClick_GuildSkill_N), each with its icon and level.
		UIGuild_MyGuild_Renewal myGuild = component as UIGuild_MyGuild_Renewal;
		FieldInfo slots = typeof(UIGuild_MyGuild_Renewal).GetField("m_GuildBuffInfo", BindingFlags.Instance | BindingFlags.NonPublic);
		if (myGuild != null && ((System.Array)slots.GetValue(myGuild)).Length == 0)
			slots.SetValue(myGuild, Enumerable.Range(1, 4).Select(i => myGuild.transform.Find("GuildSkill_" + i).gameObject).Select(button => new UIGuild_MyGuild_Renewal.GUILD_BUFF_INFO
			{
				m_Btn = button,
				m_Icon = Child(button, "m_Icon", true).AddComponent<UISprite>(),
				m_Lv = Child(button, "m_Lv", true).AddComponent<UILabel>(),
			}).ToArray());
		// The guild buff description has a tail for each of its panel's buff slots (four, the manager tab's five).
		UIPanel_GuildSkill_Desc buffDesc = component as UIPanel_GuildSkill_Desc;
		if (buffDesc != null && buffDesc.tail_BuffList.Count == 0)
			buffDesc.tail_BuffList.AddRange(Enumerable.Range(0, buffDesc.transform.parent.GetComponents<UIGuild_Manager_Renewal>().Length > 0 ? 5 : 4).Select(i => Child(buffDesc.gameObject, "Tail" + i, false)));
		// My guild tab's and the manager tab's buff description shows when a skill is tapped (OnClick_GuildSkill), hidden till then (as the visit panel hides its own).
		if (component is UIGuild_MyGuild_Renewal || component is UIGuild_Manager_Renewal)
			((Component)component.GetType().GetField("m_Panel_GuildBuffDesc", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component)).gameObject.SetActive(false);
		// The giant boss panel's ready button (OnClick_GiantBossReady) is its field m_Button_BattleReady (disabled once the boss is down), whose name the field spells.
		if (component is UIPanel_GuildGiantBoss)
			HandlerOn(component.gameObject, "GiantBossReady", ((UIPanel_GuildGiantBoss)component).m_Button_BattleReady.gameObject);
		// The invite list's reward buttons are its Button_Reward1..4 (OnClick_Button_RewardN), one an invite count (10, 20, 30, 40).
		UIGrid_Kakao_InviteList invites = component as UIGrid_Kakao_InviteList;
		if (invites != null && invites.Button_GetReward.Length == 0)
			invites.Button_GetReward = Enumerable.Range(1, 4).Select(i => invites.transform.Find("Button_Reward" + i).gameObject).ToArray();
		// A recommended player's row shows the name in its Label_Name.
		UIGrid_FriendRequest requests = component as UIGrid_FriendRequest;
		if (requests != null && requests.RecommandPrefab.transform.Find("Label_Name") == null)
			Child(requests.RecommandPrefab, "Label_Name", true).AddComponent<UILabel>();
		// The nickname to search for is typed into the input whose label Serch_Name is.
		if (requests != null && requests.Serch_Name.GetComponent<UIInput>() == null)
			requests.Serch_Name.gameObject.AddComponent<UIInput>().label = requests.Serch_Name;
		// The chat panel's input sends its text to the panel (OnSubmit).
		if (component is UIPanel_Chatting)
		{
			UIInput input = (UIInput)typeof(UIPanel_Chatting).GetField("input_Message", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(component);
			input.eventReceiver = component.gameObject;
			// Its panel is the draggable scroll panel that holds the rows' grid.
			UIPanel_Chatting chat = (UIPanel_Chatting)component;
			if (chat.panel.GetComponents<UIDraggablePanel>().Length == 0)
			{
				GameObject scroll = Child(chat.gameObject, "Scroll", true);
				chat.panel = scroll.AddComponent<UIPanel>();
				scroll.AddComponent<UIDraggablePanel>();
				chat.Grid.transform.parent = scroll.transform;
			}
		}
		// The guild screen's tabs (eTAB_INDEX order) each show one part.
		if (component is UIPanel_Guild_Info)
		{
			System.Type[] parts = { typeof(UIGuild_MyGuild_Renewal), typeof(UIGuild_Shop_Renewal), typeof(UIGuild_Search_Renewal), typeof(UIGuild_Member_Renewal), typeof(UIGuild_Manager_Renewal) };
			var funcs = new UIPanel_Guild_Info.GuildTabFunction[parts.Length];
			for (int i = 0; i < parts.Length; ++i)
			{
				funcs[i] = (UIPanel_Guild_Info.GuildTabFunction)Part(component.gameObject, parts[i].Name, parts[i], true, 0);
				ToggleArrays(funcs[i]);
				// The member tabs are TotalScore, Attend, JoinWaiting (eTAB_TYPE); OnTab_Weekly_Score is no tab of them.
				if (funcs[i] is UIGuild_Member_Renewal)
					typeof(UIGuild_Member_Renewal).GetField("m_Tabs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(funcs[i],
						new[] { "Tab_Total_Score", "Tab_Attendence_Score", "Tab_Join_Waiting" }.Select(n => funcs[i].transform.Find("Tab/" + n).GetComponent<UICheckbox>()).ToArray());
				funcs[i].gameObject.SetActive(false);
			}
			typeof(UIPanel_Guild_Info).GetField("m_tab_funcs", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, funcs);
		}
	}

	/// <summary>A script's empty array of checkboxes holds its toggles (Check_X, Tab_X, Radio_X of its OnCheck_/OnTab_/OnRadio_ handlers) in the handlers' order.</summary>
	static void ToggleArrays(Component component)
	{
		BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		UICheckbox[] toggles = component.GetType().GetMethods(flags)
			.Where(m => (m.Name.StartsWith("OnCheck_") || m.Name.StartsWith("OnTab_") || m.Name.StartsWith("OnRadio_")) && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(bool))
			.Select(m => component.transform.Find(m.Name.Substring(2, m.Name.IndexOf('_') - 2) + "/" + m.Name.Substring(2)))
			.Where(t => t != null).Select(t => t.GetComponent<UICheckbox>()).ToArray();
		if (toggles.Length == 0) return;
		foreach (FieldInfo field in component.GetType().GetFields(flags))
			if (field.FieldType == typeof(UICheckbox[]) && (field.GetValue(component) == null || ((UICheckbox[])field.GetValue(component)).Length == 0))
				field.SetValue(component, toggles);
	}
}
