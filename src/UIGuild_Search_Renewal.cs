/*
 * Drives the guild search tab, which has a popup list, a scroll list of recommended guilds and a
 * one-item search result list. Choosing a popup entry sends the mapped method name with
 * SendMessage, so the names in m_PopupListItems must match methods on this object. Both lists
 * rebuild the same way: wait for GuildManager's request coroutine, initialize the draggable panel
 * and wait for InitComplete. Then they reposition and refresh, with widgetsAreStatic turned off
 * for the rebuild. Refresh only clears the search results and shows the no-result comment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIGuild_Search_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
	[SerializeField] private UIPopupList m_PopupList;
	/// <summary>
	/// Maps each popup label to the name of the method that SendMessage calls; the keys also become
	/// the popup items.
	/// </summary>
	Dictionary<string, string> m_PopupListItems = new Dictionary<string, string>();

	[SerializeField] private GameObject m_RecommendGuildList;
	[SerializeField] private UIDraggablePanel2 m_DraggablePanel_Recommend;
	[SerializeField] private UIPanel m_Panel_Recommend;
	[SerializeField] private UIGrid m_Grid_Recommend;

	[SerializeField] private UIInput m_Input_GuildSearch;
	[SerializeField] private UIDraggablePanel2 m_DraggablePanel_Search;
	[SerializeField] private UIPanel m_Panel_Search;
	[SerializeField] private UIGrid m_Grid_Search;
	[SerializeField] private GameObject m_SearchComment;

	void Awake()
	{
		m_PopupListItems.Clear();
		m_PopupListItems["추천길드"] = "OnPopupListItem_RecommendGuild";
		m_PopupListItems["협력의탑"] = "OnPopupListItem_GuildTower";

		// Items are rebuilt from the dictionary keys, in the order the Dictionary enumerates them.
		m_PopupList.items.Clear();
		foreach(string itemName in m_PopupListItems.Keys)
		{
			m_PopupList.items.Add(itemName);
		}

		// The label must match a dictionary key, or OnSelectionChange ignores it.
		m_PopupList.selection = "추천길드";
	}

	public override void Refresh()
	{
		m_DraggablePanel_Search.RemoveAll();
		m_SearchComment.SetActive(true);
	}

	public override void SetActive (bool isActive)
	{
		this.gameObject.SetActive(isActive);	
	}

	void OnSelectionChange(string itemName)
	{
		// Labels without a mapping are ignored rather than sent as a message.
		if(false == m_PopupListItems.ContainsKey(itemName))
			return;

		SendMessage(m_PopupListItems[itemName]);
	}
	void OnPopupListItem_RecommendGuild()
	{
		StartCoroutine(Coroutine_RefreshRecommendGuild());
	}
	IEnumerator Coroutine_RefreshRecommendGuild()
	{
		// Saves the static flag and turns it off so the rebuilt widgets update; the flag is
		// restored at the end.
		bool widgetsAreStatic = m_Panel_Recommend.widgetsAreStatic;
		m_Panel_Recommend.widgetsAreStatic = false;

		yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search());

		m_RecommendGuildList.SetActive(true);

		m_DraggablePanel_Recommend.RemoveAll();

		// Creates one list item per recommended guild; UpdateItem_RecommendGuild fills item index
		// from the same list.
		yield return StartCoroutine(m_DraggablePanel_Recommend.Coroutine_Init(GuildManager.instance.RecommendGuildInfoList.Count, UpdateItem_RecommendGuild, new WaitForEndOfFrame()));

		// Waits frame by frame until the panel reports InitComplete, then lays out the grid.
		while(false == m_DraggablePanel_Recommend.InitComplete) {
			yield return new WaitForEndOfFrame();
		}

		m_Grid_Recommend.Reposition();
		m_DraggablePanel_Recommend.ResetPosition();
		m_Panel_Recommend.Refresh();

		m_Panel_Recommend.widgetsAreStatic = widgetsAreStatic;
	}

	void UpdateItem_RecommendGuild(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_Recommend item = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend>();
		item.RecommendGuildInfo = GuildManager.instance.RecommendGuildInfoList[index];
	}

	void OnPopupListItem_GuildTower()
	{
		Debug.Log("OnPopupListItem_GuildTower");
	}

	void OnBtnClick_Search()
	{
		if(string.IsNullOrEmpty(m_Input_GuildSearch.text))
			return;

		// Names longer than 9 characters show a warning and send no request; the input is cleared
		// only after a search has started.
		if(m_Input_GuildSearch.text.Length > 9) {
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.Guild.Name.Wanning"), null);
			return;
		}

		StartCoroutine(Coroutine_Guild_Search(m_Input_GuildSearch.text));
		m_Input_GuildSearch.text = string.Empty;
	}

	IEnumerator Coroutine_Guild_Search(string guildName)
	{
		// The loading panel stays up for the request and is hidden on both the no-match path and
		// the result path.
		PanelRoot.Show<UIPanel_SyncLoading>();

		yield return StartCoroutine(GuildManager.instance.Coroutine_Clan_Recommand_Search_One(guildName));

		// No match hides the loading panel, clears the old results and shows the no-result comment.
		if(GuildManager.instance.SearchRecommendGuildInfo == null) {
			m_DraggablePanel_Search.RemoveAll();
			PanelRoot.Hide<UIPanel_SyncLoading>();
			m_SearchComment.SetActive(true);
			yield break;
		}

		yield return StartCoroutine(Coroutine_RefreshGuildSearchScrollView());
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

	IEnumerator Coroutine_RefreshGuildSearchScrollView()
	{
		m_DraggablePanel_Search.RemoveAll();

		if(GuildManager.instance.SearchRecommendGuildInfo == null)
			yield break;

		m_SearchComment.SetActive(false);

		bool widgetsAreStatic = m_Panel_Search.widgetsAreStatic;
		m_Panel_Search.widgetsAreStatic = false;

		// A search returns at most one guild, so the list is given exactly one item.
		yield return StartCoroutine(m_DraggablePanel_Search.Coroutine_Init(1, OnUpdateItem_GuildSearch, new WaitForEndOfFrame()));

		while(false == m_DraggablePanel_Search.InitComplete) {
			yield return new WaitForEndOfFrame();
		}

		m_Grid_Search.Reposition();
		m_DraggablePanel_Search.ResetPosition();
		m_Panel_Search.Refresh();

		m_Panel_Search.widgetsAreStatic = widgetsAreStatic;
	}

	void OnUpdateItem_GuildSearch(UIListItem listItem, int index)
	{
		UIItem_GuildInfo_Recommend_Big item = listItem.Target.GetComponent<UIItem_GuildInfo_Recommend_Big>();
		if(item == null)
			return;

		// Leaves the item unchanged if the result became null in the meantime.
		if(GuildManager.instance.SearchRecommendGuildInfo != null)
			item.RecommendGuildInfo = GuildManager.instance.SearchRecommendGuildInfo;
	}
}
