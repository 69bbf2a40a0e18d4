/*
 * Shows the name, description and time of one active buff, picked by Index. Setting Index reloads
 * the buff and shows only the matching tail object. Each frame it rewrites the remaining time for
 * non-event buffs; event buffs show their event time once.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;


public class UIPanel_Buff_Desc : MonoBehaviour
{
	private int index;
	/// <summary>
	/// Setting Index calls UpdateInfo at once, and tail_BuffList needs an entry at that position
	/// whenever an active buff exists there.
	/// </summary>
	public int Index
	{
		get
		{
			return index;
		}

		set
		{
			index = value;
			UpdateInfo();
		}
	}
	public UILabel label_Name;
	public UILabel label_Desc;
	public UILabel label_Remain;
	private BuffInfo buffInfo;

	public List<GameObject> tail_BuffList = new List< GameObject >();

    void OnEnable()
    {
    }

	/// <summary>
	/// Does nothing when no buff is shown or the buff is an event.
	/// </summary>
	void Update()
	{
		if (buffInfo == null)
		{
			return;
		}

		if (buffInfo.bEvent)
		{
			return;
		}

		StringBuilder str = new StringBuilder();
		str.Append(LocaleString.Find("Common.RemainTime"));
		str.Append(" ");
		str.Append(buffInfo.remain_time);
		label_Remain.text = str.ToString();
	}
	void UpdateInfo()
	{
		foreach (GameObject i in tail_BuffList)
		{
			i.SetActive(false);
		}
		// With no active buff at this index, all three labels are blanked and every tail stays
		// hidden.
		buffInfo = Player_Info.instance.Buff_UI_Mgr.GetActivateBuff(Index);

		if (buffInfo == null)
		{
			label_Name.text = string.Empty;
			label_Desc.text = string.Empty;
			label_Remain.text = string.Empty;
			return;
		}

		tail_BuffList[Index].SetActive(true);
		label_Name.text = buffInfo.title;
		label_Desc.text = buffInfo.desc;

		if (buffInfo.bEvent)
		{
			StringBuilder str = new StringBuilder();
			str.Append(LocaleString.Find("Common.EventTime"));
			str.Append(" ");
			str.Append(buffInfo.event_time);
			label_Remain.text = str.ToString();
		}
		else
		{
			StringBuilder str = new StringBuilder();
			str.Append(LocaleString.Find("Common.RemainTime"));
			str.Append(" ");
			str.Append(buffInfo.remain_time);
			if (!str.ToString().Equals(label_Remain.text))
			{
				label_Remain.text = str.ToString();
			}
		}
	}
	/// <summary>
	/// Clearing buffInfo stops Update from writing to the labels.
	/// </summary>
	public void OnClick_Exit()
	{
		buffInfo = null;
		gameObject.SetActive(false);
	}
}
