/*
 * Lists the attribute dungeon stages open today. When the show animation finishes, a coroutine
 * rebuilds the list. It loads the Attribute level record and keeps each stage with a weekday equal
 * to the player's AttributeDay. It then clears the draggable list and initialises it with the
 * stage count and a callback that binds stages to list items by index.
 */
using GameKernel;
using Schema;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttributeDungeon/Panel_AttributeDungeonList", "Anchor_Center")]
public class UIPanel_AttributeDungeonList : MonoBehaviour
{
	public GameObject DragPanel;
	public GameObject Grid;
    public UILabel Label_Notice;

	List<Stage_Info> m_EventDungeonList = new List<Stage_Info>();

	void Awake()
	{
		PanelRoot.Register(this);

		GetComponent<ShowHidePanel>().onShowFinished = startAttributeDungeonList;
	}

	// Use this for initialization
	void Start()
	{
	}

	void startAttributeDungeonList()
	{
        StartCoroutine(Coroutine_ReFreshAttributeDungeonList());
	}

	IEnumerator Coroutine_ReFreshAttributeDungeonList()
	{
		m_EventDungeonList.Clear();

		Record_Level_Info recordLevelInfo = GameDatabase.FindRecord("Table_Level_Info", (int)(Level_Info.Type.Attribute)) as Record_Level_Info;

		// Without the record, the coroutine returns before the draggable list is touched, so its
		// existing items stay.
		if (recordLevelInfo == null)
		{
			yield break;
		}

		foreach(Stage_Info stageInfo in  recordLevelInfo.StageList)
		{
			foreach (Level_WeekDay day in stageInfo.WeekDay)
			{
				if (day.Day.Value == Player_Info.instance.AttributeDay)
				{
					m_EventDungeonList.Add(stageInfo);
					// The break adds a stage only once, even if several of its weekdays match.
					break;
				}
			}
		}


		yield return StartCoroutine(Coroutine_DeleteAllAttributeDungeonList());

		yield return StartCoroutine(Coroutine_AddAttributeDungeonList());
	}

	void UpdateItemAttributeDungeonList(UIListItem item, int index)
	{
		// Items whose index has no stage are left unchanged.
		if (index >= m_EventDungeonList.Count)
		{
			return;
		}

		UIItem_AttributeDungeon instAttributeDungeon = item.Target.GetComponent<UIItem_AttributeDungeon>();

		if (null != instAttributeDungeon)
		{
			instAttributeDungeon.StageInfo = m_EventDungeonList[index];
			instAttributeDungeon.UpdateInfo();
		}
	}

	IEnumerator Coroutine_AddAttributeDungeonList()
	{
		var panel = NGUITools.FindInParents<UIPanel>(DragPanel);
		// Static widgets are switched off while items are built, and the saved setting is restored
		// after the refresh.
		var wasReferencesStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;

		yield return StartCoroutine(DragPanel.GetComponent<UIDraggablePanel2>().Coroutine_Init(m_EventDungeonList.Count, UpdateItemAttributeDungeonList, new WaitForEndOfFrame()));

		// Waits extra frames until the list reports InitComplete, even after Coroutine_Init has
		// returned.
		while (!DragPanel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}

		Grid.GetComponent<UIGrid>().Reposition();
		DragPanel.GetComponent<UIDraggablePanel2>().ResetPosition();

		panel.Refresh();
		panel.widgetsAreStatic = wasReferencesStatic;
	}

	IEnumerator Coroutine_DeleteAllAttributeDungeonList()
	{
		DragPanel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
}
