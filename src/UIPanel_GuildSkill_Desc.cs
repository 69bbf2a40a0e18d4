/*
 * Shows one buff's description and its remaining or event time in two labels. Assigning buffInfo
 * hides every tail object, shows the one at Index and fills both labels, so Index must be set
 * before buffInfo. While a non-event buff is set, Update rewrites the remaining-time label every
 * frame; an event buff keeps the text written once. Exiting clears the buff and deactivates the
 * object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class UIPanel_GuildSkill_Desc : MonoBehaviour  {
	
	int index = 0; 
	
	public UILabel label_Desc;
	public UILabel label_Remain;
	
	private BuffInfo m_buffInfo;
	public BuffInfo buffInfo{
		get{ return m_buffInfo; }
		set{
			m_buffInfo = value;
			UpdateInfo();
		}
	}
	public int Index{
		get
		{ 
			return index;	
		}	
		set{
			index=value;
			
		}
	}

	void OnEnable()
	{
		
	}
	
	void Update ()
	{
		// Without a buff, or with an event buff, the label is left as UpdateInfo wrote it.
		if(buffInfo == null)
			return;
		
		if(buffInfo.bEvent == true)
			return;
		
		StringBuilder Remain_String = new StringBuilder();
		Remain_String.Append(LocaleString.Find("Common.RemainTime"));
		Remain_String.Append(" ");
		Remain_String.Append(buffInfo.remain_time);
		
		label_Remain.text = Remain_String.ToString();
	}
	
	public List<GameObject> tail_BuffList = new List<GameObject>();
	
	void UpdateInfo()
	{
		foreach(GameObject T in tail_BuffList)
		{
			T.SetActive(false);	
		}
		
		if(buffInfo == null)
			return;
		
		// Index must lie within tail_BuffList; with three entries, an Index of 3 throws before any
		// label is filled.
		tail_BuffList[Index].SetActive(true);	
		
		label_Desc.text = buffInfo.desc;
		
		if(buffInfo.bEvent == true){
			StringBuilder EventTime = new StringBuilder();
			EventTime.Append(LocaleString.Find("Common.EventTime"));
			EventTime.Append(" ");
			EventTime.Append(buffInfo.event_time);
			label_Remain.text = EventTime.ToString();
		}
		else{
			StringBuilder Remain_String = new StringBuilder();
			Remain_String.Append(LocaleString.Find("Common.RemainTime"));
			Remain_String.Append(" ");
			Remain_String.Append(buffInfo.remain_time);
			
			// Writes the label only when the text differs from what it already shows.
			if(!Remain_String.ToString().Equals(label_Remain.text))
				label_Remain.text = Remain_String.ToString();
		}
	}
	
	public void OnClick_Exit()
	{
		buffInfo = null;
		this.gameObject.SetActive(false);
	}
	
}
