/*
 * Channel picker panel with two lists: channel groups, and the channels in the chosen group. Open
 * reads the ChannelCount option from Table_ChattingOption into MaxPage, then rebuilds the group
 * list and, after it finishes, the channel list. SetChannel stores CurrentGroup and rebuilds only
 * the channel list. Each rebuild clears the list with RemoveAll and refills it through
 * UIDraggablePanel2.Coroutine_Init, whose delegate turns a row index into a group or channel
 * number.
 */
using System.Collections;
using System.Collections.Generic;
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/MainChatting/Panel_ChattingSelectChannel", "Anchor_Center")]
public class UIPanel_SelectChannel : MonoBehaviour
{
	/// <summary>
	/// Channels per group; group g lists channels (g-1)*100+1 through g*100.
	/// </summary>
	private const int MaxChannel = 100;
	/// <summary>
	/// Number of group rows, taken from the ChannelCount option; it stays 0 when that option is
	/// absent.
	/// </summary>
	private int MaxPage;
	/// <summary>
	/// 1-based group whose channels are listed.
	/// </summary>
	private int CurrentGroup = 1;
	public GameObject ChannelGroupGrid;
	public GameObject ChannelGrid;

	/// <summary>
	/// Registers the panel with PanelRoot and UndoRoot as soon as it is created.
	/// </summary>
	private void Awake()
	{
		PanelRoot.Register<UIPanel_SelectChannel>(this, null);
		UndoRoot.StackPanel<UIPanel_SelectChannel>(this, false);
	}

	private void Start()
	{
		if (Application.loadedLevelName == "Character_select")
		{
			Vector3 localPosition = base.transform.localPosition;
			localPosition.z = -90f;
			base.transform.localPosition = localPosition;
		}
		else
		{
			Vector3 localPosition2 = base.transform.localPosition;
			localPosition2.z = -235f;
			base.transform.localPosition = localPosition2;
		}
	}

	public void Open()
	{
		base.StartCoroutine(this.Coroutine_Open());
	}

	private IEnumerator Coroutine_Open()
	{
		TableBase table = GameDatabase.FindTable("Table_ChattingOption");
		Record_ChattingOption record = null;
		// Stops at the first record whose TypeString is ChannelCount; OptionValue is cast to int,
		// dropping any fraction.
		using (List<IRecord>.Enumerator enumerator = table.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				IRecord record2 = enumerator.Current;
				if (record2 != null)
				{
					record = (record2 as Record_ChattingOption);
					if ("ChannelCount" == record.TypeString)
					{
						this.MaxPage = (int)record.OptionValue;
						break;
					}
				}
			}
		}
		// The group list finishes rebuilding before the channel list starts.
		yield return base.StartCoroutine(this.Coroutine_ReFreshGroupList());
		yield return base.StartCoroutine(this.Coroutine_ReFreshChannelList());
		yield break;
	}

	public void OnButton_Click_Exit()
	{
		PanelRoot.Hide<UIPanel_SelectChannel>();
	}

	public void SetChannel(int i_Index)
	{
		this.CurrentGroup = i_Index;
		base.StartCoroutine(this.Coroutine_ReFreshChannelList());
	}

	private IEnumerator Coroutine_ReFreshGroupList()
	{
		yield return base.StartCoroutine(this.Coroutine_DeleteChannelGroupList());
		yield return base.StartCoroutine(this.Coroutine_AddChannelGroupList());
		yield break;
	}

	private void UpdateGroupItem(UIListItem item, int index)
	{
		// Group rows are 1-based: row index 0 gets StartChannelNo 1.
		item.Target.GetComponent<UIChannelGrouptRow>().StartChannelNo = index + 1;
		item.Target.GetComponent<UIChannelGrouptRow>().UpdateInfo();
	}

	private IEnumerator Coroutine_AddChannelGroupList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.ChannelGroupGrid);
		// Static widgets are switched off while rows are rebuilt and restored to the saved setting
		// afterwards.
		bool bWaitsStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return base.StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(this.MaxPage, new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateGroupItem), new WaitForEndOfFrame()));
		// Waits frame by frame until the panel reports InitComplete before resetting scroll
		// position and grid layout.
		while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.ChannelGroupGrid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = bWaitsStatic;
		yield break;
	}

	private IEnumerator Coroutine_DeleteChannelGroupList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.ChannelGroupGrid);
		panel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}

	private IEnumerator Coroutine_ReFreshChannelList()
	{
		yield return base.StartCoroutine(this.Coroutine_DeleteChannelList());
		yield return base.StartCoroutine(this.Coroutine_AddChannelList());
		yield break;
	}

	private void UpdateChannelItem(UIListItem item, int index)
	{
		if (this.CurrentGroup == 1)
		{
			item.Target.GetComponent<UIChannelRow>().Channel = index + 1;
			item.Target.GetComponent<UIChannelRow>().UpdateInfo();
		}
		else
		{
			// Example: group 3, index 4 gives 4 + 1 + 2*100 = 205; for group 1 this formula gives
			// the same value as the branch above.
			item.Target.GetComponent<UIChannelRow>().Channel = index + 1 + (this.CurrentGroup - 1) * MaxChannel;
			item.Target.GetComponent<UIChannelRow>().UpdateInfo();
		}
	}

	private IEnumerator Coroutine_AddChannelList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.ChannelGrid);
		bool bWaitsStatic = panel.widgetsAreStatic;
		panel.widgetsAreStatic = false;
		yield return base.StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(MaxChannel, new UIDraggablePanel2.ChangeIndexDelegate(this.UpdateChannelItem), new WaitForEndOfFrame()));
		while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
		{
			yield return new WaitForEndOfFrame();
		}
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		this.ChannelGrid.GetComponent<UIGrid>().Reposition();
		panel.Refresh();
		panel.widgetsAreStatic = bWaitsStatic;
		yield break;
	}

	private IEnumerator Coroutine_DeleteChannelList()
	{
		UIPanel panel = NGUITools.FindInParents<UIPanel>(this.ChannelGrid);
		panel.GetComponent<UIDraggablePanel2>().RemoveAll();
		yield break;
	}
}
