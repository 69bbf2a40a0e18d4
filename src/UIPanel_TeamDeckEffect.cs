/*
 * Fills a virtualized scroll list with every Record_TeamDeckEffect_Info in the team deck effect
 * table, starting once the panel's show animation finishes. The frame stays hidden while the list
 * is cleared, initialized and repositioned. List items pull records by index through
 * UpdateItemTeamDeckEffectList. RefreshTeamDeckEffectList later asks each visible item to refresh
 * its activation state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using GameKernel;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_TeamDeckEffect", "Anchor_Center")]
public class UIPanel_TeamDeckEffect : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
    public GameObject Panel_Frame;
	
	private List<Record_TeamDeckEffect_Info> m_TeamDeckEffectList = new List<Record_TeamDeckEffect_Info>();

	void Awake()
	{
		PanelRoot.Register<UIPanel_TeamDeckEffect>(this);
		// Building the list waits for the show animation to finish rather than running in Start.
		GetComponent<ShowHidePanel>().onShowFinished = onStart;
		UndoRoot.StackCommand(this, onExit);
	}

	void Start()
	{
	}

	void onStart()
	{
		StartCoroutine(Coroutine_TeamDeckEffectList());
	}

	void onExit()
	{
        PanelRoot.Hide(this);
	}
	
	IEnumerator Coroutine_TeamDeckEffectList()
	{
        // Keeps the frame hidden while the list rebuilds, so a half-filled list is never visible.
        Panel_Frame.SetActive(false);

		m_TeamDeckEffectList.Clear();
		
		Record_TeamDeckEffect_Info recordTeamDeckEffectInfo = null;
		
		TableBase table = GameDatabase.FindTable("Table_TeamDeckEffect_Info");
		
		foreach(IRecord record in table.Values)
		{
			recordTeamDeckEffectInfo = record as Record_TeamDeckEffect_Info;
			
			// Table records that are not Record_TeamDeckEffect_Info are skipped.
			if(recordTeamDeckEffectInfo == null) continue;
			
			m_TeamDeckEffectList.Add(recordTeamDeckEffectInfo);
		}
		
		// Old items are removed before the new ones are created, so rebuilding never duplicates
		// entries.
		yield return StartCoroutine(Coroutine_DeleteAllTeamDeckEffectList());
			
		yield return StartCoroutine(Coroutine_AddTeamDeckEffectList());

        Panel_Frame.SetActive(true);
	}
	
	
	/// <summary>
	/// UIDraggablePanel2 calls this for each item slot with a list index. An item rebinds only when
	/// it is empty or holds a record with a different Index. A recycled item that already shows the
	/// same record skips UpdateInfo.
	/// </summary>
	void UpdateItemTeamDeckEffectList (UIListItem item, int index)
	{
		// 리스트보다 개수가 많으면 접근 하지 않도록 한다.
		if(index >= m_TeamDeckEffectList.Count) 
			return;
		
        UIItem_TeamDeckEffect TeamDeckEffectItem = item.Target.GetComponent<UIItem_TeamDeckEffect>();
		
        if (null != TeamDeckEffectItem)
        {
            if (TeamDeckEffectItem.TeamDeckEffectInfo == null)
            {
                TeamDeckEffectItem.TeamDeckEffectInfo = m_TeamDeckEffectList[index];
                TeamDeckEffectItem.UpdateInfo();
            }
            else if (TeamDeckEffectItem.TeamDeckEffectInfo.Index != m_TeamDeckEffectList[index].Index)
            {
                TeamDeckEffectItem.TeamDeckEffectInfo = m_TeamDeckEffectList[index];
                TeamDeckEffectItem.UpdateInfo();
            }
        }
	}

	IEnumerator Coroutine_AddTeamDeckEffectList()
	{	
		UIPanel panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// Turns off static widgets for the duration of the rebuild so the panel notices the new
		// and moved items. The saved setting is restored after the refresh.
		bool widgetsAreStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		// Initializes the draggable list with one entry per record and this method as the fill
		// callback.
		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_TeamDeckEffectList.Count, UpdateItemTeamDeckEffectList, new WaitForEndOfFrame()));
		
		while(!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete) yield return new WaitForEndOfFrame();
		
		// Lays out the grid only after initialization reports complete, so every created item gets
		// positioned.
		Grid.GetComponent<UIGrid>().Reposition();
		
		// 변경된 내용을 Panel에 적용
		panel.Refresh();
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
	IEnumerator Coroutine_DeleteAllTeamDeckEffectList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		
		yield break;
	}
	
	public void RefreshTeamDeckEffectList()
	{
		// Works only on the grid's current children and skips inactive ones, so pooled items that
		// are not shown are not refreshed.
		int count = Grid.transform.childCount;
		
		if (count <= 0) return;
		
		for (int i = 0; i < count; i++)
		{
			Transform child = Grid.transform.GetChild(i);
			
			if (child == null)
				continue;
			
			GameObject childGameObject = child.gameObject;
			
			if (childGameObject == null)
				continue;

			if (false == childGameObject.activeSelf)
				continue;
							
			UIItem_TeamDeckEffect TeamDeckEffectItem = childGameObject.GetComponent<UIItem_TeamDeckEffect>();
			
		    if (null != TeamDeckEffectItem) 
			{
				TeamDeckEffectItem.RefeshActivateTeamDeckInfo();
			} 
	    }	
	}
	
    void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
