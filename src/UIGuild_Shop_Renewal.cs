/*
 * Shows the guild shop tab. Every frame it redraws the point and loyalty labels and a
 * buyable-count badge for each shop type. It also fills a grid of shop items from
 * Table_Guild_Shop_Info records. Start and Refresh run GuildManager's shop-arrange coroutine when
 * ResetAction reports the arrange-refresh action pending, and Refresh then checks the first tab.
 * Each tab handler rebuilds the grid by reusing existing children, adding prefab instances when
 * there are too few and hiding the extras.
 */
using UnityEngine;
using System.Collections;

public class UIGuild_Shop_Renewal : UIPanel_Guild_Info.GuildTabFunction 
{
    /// <summary>
    /// Upper bound for the record ids the master tab scans; id 3 is skipped inside the loop, so
    /// only ids 0, 1 and 2 are read.
    /// </summary>
    private const int MAX_ACTIVE_MEMBER_TAB_NUM = 4;

	public static UIGuild_Shop_Renewal current;

	/// <summary>
	/// Shop type keys, indexed in step with m_ItemCounts and m_Label_ItemCounts.
	/// </summary>
	string[] shop_types;

	[SerializeField] private UICheckbox[] m_Tabs;
	[SerializeField] private UIDraggablePanel m_DraggablePanel;
	[SerializeField] private UIPanel m_Panel; 
	[SerializeField] private UIGrid m_Grid;
	[SerializeField] private GameObject m_PrefabGuildShopItem;

	[SerializeField] private UILabel m_GuildPoint;
	[SerializeField] private UILabel m_LoyaltyPoint;

	[SerializeField] private GameObject[]	m_ItemCounts;
	[SerializeField] private UILabel[]		m_Label_ItemCounts;

	void Awake()
	{
		current = this;
		shop_types = new string[]
		{"ExpireTime", "ExpireCount", "Special"};
	}

	void Start()
	{
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanShopUIClanShopArrangeRefresh)){
			RootScript.StartRootCoroutine( GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_R() );
		}
	}

	void Update()
	{
		m_GuildPoint.text= string.Format ( "{0:#,0}",GuildManager.instance.MyGuildInfo.guild_Point);
		m_LoyaltyPoint.text = string.Format ( "{0:#,0}",GuildManager.instance.FindGuildUser( Player_Info.instance.User_no).loyalty);

		// The loop runs over m_ItemCounts, so shop_types and m_Label_ItemCounts need at least as
		// many entries; a count of zero or less hides the badge.
		for(int i=0; i<m_ItemCounts.Length; ++i)
		{
			int count = GuildManager.instance.GetClanShopBuyableItemCount( shop_types[i]);
			if(count > 0){
				m_ItemCounts[i].SetActive(true);
				m_Label_ItemCounts[i].text=count.ToString();
			}else{
				m_ItemCounts[i].SetActive(false);
			}
		}
	}

	public override void Refresh ()
	{
		StartCoroutine(Coroutine_Refresh());
	}

	public override void SetActive (bool isActive)
	{
		this.gameObject.SetActive(isActive);	
	}

	IEnumerator Coroutine_Refresh()
	{
		if(GuildActionReceiver.instance.ResetAction(GuildActionReceiver.E_Type.OnClanShopUIClanShopArrangeRefresh)) {
			// Waits for the arrange coroutine before checking the first tab, so the tab builds
			// from the updated data.
			yield return RootScript.StartRootCoroutine( GuildManager.instance.Coroutine_P_CLAN_SHOP_ARRANGE_R() );
		}

		m_Tabs[0].isChecked = true;

		yield break;
	}

	void OnTab_PeroidProduct(bool isCheck)
	{
		// Tabs map to record ids 1, 2 and 3; an uncheck returns early.
		if(false == isCheck) return;
		StartCoroutine(Coroutine_RefreshGuildShopItem(1));
	}
	void OnTab_QuentityProduct(bool isCheck)
	{
		if(false == isCheck) return;
		StartCoroutine(Coroutine_RefreshGuildShopItem(2));
	}
	void OnTab_SpecialProduct(bool isCheck)
	{
		if(false == isCheck) return;
		StartCoroutine(Coroutine_RefreshGuildShopItem(3));

	}
	void OnTab_MasterProduct(bool isCheck)
	{
		if(false == isCheck) return;
		StartCoroutine(Coroutine_RefreshGuildShopItem_Master());
	}

	public IEnumerator Coroutine_RefreshGuildShopItem(int tabIndex)
	{
		// A missing record ends the rebuild before the loading panel appears and leaves the grid
		// as it was.
		Record_GuildShopInfo infoRecord = (Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", tabIndex);

		if(infoRecord == null) 
			yield break;

		PanelRoot.Show<UIPanel_SyncLoading>();

		int itemCount = infoRecord.GuildShopItemList.Length; 

		int index = 0; 
		for(index=0; index<itemCount; ++index)
		{
			GameObject item = null;
			// Reuses the child at this index and adds a prefab instance only when the grid has too
			// few; for example, 5 items in a grid of 3 children reuse 3 and add 2.
			if(index < m_Grid.transform.childCount)	{
				item = m_Grid.transform.GetChild(index).gameObject;
			}else{
				item = NGUITools.AddChild(m_Grid.gameObject, m_PrefabGuildShopItem.gameObject);
			}

			item.SetActive(true);
			item.GetComponent<UIItem_GuildShop>().SettingDatas(infoRecord.GuildShopItemList[index], this, false);
		}

		// Hides the leftover children; for example, 3 items in a grid of 7 hide children 3 to 6.
		while(index < m_Grid.transform.childCount) {
			m_Grid.transform.GetChild(index).gameObject.SetActive(false);
			++index;
		}

		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();

		PanelRoot.Hide<UIPanel_SyncLoading>();
		
		yield break;
	}

	IEnumerator Coroutine_RefreshGuildShopItem_Master()
	{
		// Merges the items of records 0, 1 and 2 in that order, skipping any record that is
		// missing.
		var shopItems = new System.Collections.Generic.List<GuildShopItem>();

		for(int i=0; i<MAX_ACTIVE_MEMBER_TAB_NUM; ++i)
		{
			if(i == 3) continue;

			Record_GuildShopInfo infoRecord = (Record_GuildShopInfo)GameKernel.GameDatabase.FindRecord("Table_Guild_Shop_Info", i);
			if(infoRecord == null)
				continue;

			for(int j=0; j<infoRecord.GuildShopItemList.Length; ++j)
				shopItems.Add(infoRecord.GuildShopItemList[j]);
		}

		int itemCount = shopItems.Count; 

		int index = 0; 
		for(index=0; index<itemCount; ++index) 
		{
			GameObject item = null;
			if(index < m_Grid.transform.childCount)	{
				item = m_Grid.transform.GetChild(index).gameObject;
			}else{
				item = NGUITools.AddChild(m_Grid.gameObject, m_PrefabGuildShopItem.gameObject);
			}

			item.SetActive(true);
			// Passes true as the third argument, where the single-tab rebuild passes false.
			item.GetComponent<UIItem_GuildShop>().SettingDatas(shopItems[index], this, true);
		}

		while(index < m_Grid.transform.childCount) {
			m_Grid.transform.GetChild(index).gameObject.SetActive(false);
			++index;
		}

		// Unlike the single-tab rebuild, this one shows no loading panel.
		m_Grid.Reposition();
		m_DraggablePanel.ResetPosition();
		m_Panel.Refresh();
		
		yield break;
	}
}
