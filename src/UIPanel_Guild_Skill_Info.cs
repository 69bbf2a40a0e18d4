/*
 * Guild skill selection panel. Each skill tree item gets its tree info from GuildManager, and
 * picked buffs go into m_SkillList, one per buff type. Every change rebuilds the grid of selected
 * entries and recomputes the count, total guild-point cost and guild level and points. Apply
 * rejects an empty selection, asks before reusing types already active, and offers gems when guild
 * points fall short; it then sends one create request per selected buff. thisTouchLock counts
 * forced touch locks held by the request coroutine, so OnDestroy can release any still held.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Guild/Panel_Guild_Skill_Info", "Anchor_Center")]
public class UIPanel_Guild_Skill_Info : MonoBehaviour
{
	public UILabel  Label_GulidCurrentLV;
	public UILabel  Label_GulidPoint;
	
	public UILabel  Label_SelectSkill_Value;
	public UILabel  Label_TotalCost_Value;
	
	public  GameObject     Grid_SkillList;
	public  GameObject     SkillListPrefab;
	
	public List<UIItem_GuildSkill_Tree> GuildSkill_TreeList = new List<UIItem_GuildSkill_Tree>();
	private List<GuildSkill_Tree_BuffInfo> m_SkillList = new List<GuildSkill_Tree_BuffInfo>();
	
    void Awake()
    {
		PanelRoot.Register<UIPanel_Guild_Skill_Info>(this, null);
		UndoRoot.StackCommand(this, onExit, false);
		thisTouchLock = 0;
	}
	
	void onExit()
	{
        PanelRoot.Hide(this);
    }
	
	void OnDestroy()
	{
		// Releases one forced lock per outstanding count, for example when the panel is destroyed
		// mid-request, so input is not left blocked.
		for(int i = 0; i < thisTouchLock; i++)
			UITouchBlocker.ForcedUnlock();
		thisTouchLock = 0;
	}
		
	void Start()
	{
		UpdateInfo();
	}
	
	void UpdateInfo()
	{
		// Clears the waiting flag so Apply works again after a reload.
		serverWaiting = false;
		if(GuildManager.instance.MyGuildInfo == null)
			return;
		
		m_SkillList.Clear();
		
		// Rebuilds GuildSkillTreeInfo before pairing it with the tree items by position; infos
		// beyond the item count are skipped, and null slots are left alone.
		GuildManager.instance.UpdateSkillTreeInfo();
		
		for(int i = 0; i < GuildManager.instance.GuildSkillTreeInfo.Count; i++)
		{
			if(i < GuildSkill_TreeList.Count)
			{
				if(null != GuildSkill_TreeList[i])
				{
					GuildSkill_TreeList[i].SkillTreeInfo =  GuildManager.instance.GuildSkillTreeInfo[i];
				}
			}
		}
		UpdateData();
	}
	
	void UpdateData()
	{
		// Reassigns the same pairs as UpdateInfo, so tree items reflect selection changes made
		// since.
		for(int i = 0; i < GuildManager.instance.GuildSkillTreeInfo.Count; i++)
		{
			if(i < GuildSkill_TreeList.Count)
			{
				if(null != GuildSkill_TreeList[i])
				{
					GuildSkill_TreeList[i].SkillTreeInfo =  GuildManager.instance.GuildSkillTreeInfo[i];
				}
			}
		}
		
		int MaxNum = (int)ConsoleValue.Find("GuildSkillMax");
		// For example, two selected skills with a GuildSkillMax of 5 show "2/5".
		Label_SelectSkill_Value.text = m_SkillList.Count.ToString() + "/" + MaxNum.ToString();
		
		int iTotalGP = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGP += (int)skilltree_buffinfo.BuffSkill.ClanPointPrice.Value;
		}
		
		// "#,0" groups thousands, so 12500 shows as "12,500".
		Label_TotalCost_Value.text = iTotalGP.ToString("#,0");
		
		Label_GulidCurrentLV.text = 
			string.Format( LocaleString.Find("Lobby.Guild.Lv.value"), GuildManager.instance.MyGuildInfo.Lv );
		Label_GulidPoint.text = 
			string.Format(LocaleString.Find("Lobby.Guild.GuildPoint"), 
				GuildManager.instance.MyGuildInfo.guild_Point.ToString("#,0"), 
				GuildManager.instance.MyGuildInfo.guild_Point_Max.ToString("#,0"));
	}
	
	
	
	public bool IsDuplication(Clan_Buff.eType i_Type)
	{
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			if(skilltree_buffinfo.BuffSkill.Type == i_Type)
			{
				return true;
			}
		}
		return false;
	}
	
	public GuildSkill_Tree_BuffInfo GetBuff(Clan_Buff.eType i_Type)
	{
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			if(skilltree_buffinfo.BuffSkill.Type == i_Type)
			{
				return skilltree_buffinfo;
			}
		}
		return null;
	}
	
	/// <summary>
	/// True when any selected buff matches, by numeric type, a buff already active on the guild.
	/// </summary>
	public bool IsUsedDuplication()
	{
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			foreach(BuffInfo buffinfo in GuildManager.instance.MyGuildInfo.guild_BuffList)
			{
				if((int)buffinfo.buff_type == (int)skilltree_buffinfo.BuffSkill.Type)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Keeps one selection per type: a selection of the same type is deselected and removed first,
	/// then i_Buff is added unless already listed. Re-picking the same object therefore removes it,
	/// sets its IsSelected to false, re-adds it and returns true.
	/// </summary>
	public bool InsertSkill_Invtory(GuildSkill_Tree_BuffInfo i_Buff)
	{
		foreach(GuildSkill_Tree_BuffInfo skilltree in m_SkillList)
		{
			if(skilltree.BuffSkill.Type == i_Buff.BuffSkill.Type)
			{
				skilltree.IsSelected = false;
				m_SkillList.Remove(skilltree);
				// Breaking right after Remove keeps the foreach from continuing over a modified
				// list, which would throw.
				break;
			}
		}
		
		
		if(m_SkillList.Contains(i_Buff) == false)
		{
			m_SkillList.Add(i_Buff);
			Refresh_SkillBuffList();
			return true;
		}
		
		return false;
	}
	
	public bool RomoveSkill_Invtory(GuildSkill_Tree_BuffInfo i_Buff)
	{
		// Returns false, without a refresh, when the buff is not in the selection.
		if(m_SkillList.Contains(i_Buff) == true)
		{
			m_SkillList.Remove(i_Buff);
			Refresh_SkillBuffList();
			return true;
		}
		return false;
	}
	
	public void Refresh_SkillBuffList()
	{
		DeleteAllSkillBuffList();
		AddSkillBuffList();
		UpdateData();
	}
	
	private void AddSkillBuffList()	
	{
		if(m_SkillList.Count == 0)
		{
			return;
		}
		
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid_SkillList);
        // widgetsAreStatic is turned off while children change and restored to its earlier value
        // afterwards.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
		
		foreach(GuildSkill_Tree_BuffInfo i_skillBuff in m_SkillList)
		{
			GameObject obj = NGUITools.AddChild(Grid_SkillList, SkillListPrefab);
			obj.GetComponent<UIItem_GuildSkill_Info>().SkillBuffInfo = i_skillBuff;
		}
		
		// Scroll position is reset before the grid lays out the new children.
		panel.GetComponent<UIDraggablePanel>().ResetPosition();
		Grid_SkillList.GetComponent<UIGrid>().Reposition();
		
		panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;
		
	}
	
	private void DeleteAllSkillBuffList()
	{
		int childCount = Grid_SkillList.transform.childCount;
		if(childCount <= 0)
			return;
		
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid_SkillList);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;
		
		// Children are destroyed from last to first, so the remaining indexes stay valid while the
		// list shrinks.
		for ( int eIndex = childCount - 1; eIndex >= 0; eIndex--)
		{
			Transform t = Grid_SkillList.transform.GetChild(eIndex);
			if (t == null)
                continue;

			GameObject obj = t.gameObject;
			if (obj == null)
                continue;

			NGUITools.DestroyImmediate(obj);
		}
		Grid_SkillList.transform.DetachChildren();
		
		panel.widgetsAreStatic = widgetsAreStatic;
	}
	
 	private int thisTouchLock = 0;
	void OnClick_Button_Reset()
	{
		if(!UITouchBlocker.TryLock(string.Empty))
			return;
		
		// Every chosen buff is deselected before the list is cleared, so the tree items drop their
		// marks.
		foreach(GuildSkill_Tree_BuffInfo i_skillBuff in m_SkillList)
		{
			i_skillBuff.IsSelected = false;
		}
		
		m_SkillList.Clear();
		Refresh_SkillBuffList();
	}
	
	void OnClick_Button_Apply()
	{
		if(!UITouchBlocker.TryLock(string.Empty))
			return;
		
		// While a request is in flight, Apply does nothing.
		if(serverWaiting == true)
			return;
		
		if(m_SkillList.Count == 0)
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.SelectSkill.msg");
			return;
		}
		
		if(IsUsedDuplication() == true)
		{
			// Confirming continues in OnUsedDuplication_OK, which repeats the cost check below.
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
					LocaleString.Find("Lobby.Guild.SelectSkill.UsedDuplication"), OnUsedDuplication_OK, null);
			return;
		}
		//필요 길프의 총량
		int iTotalGP = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGP += (int)skilltree_buffinfo.BuffSkill.ClanPointPrice.Value;
		}
		
		//필요 보석의 총량
		int iTotalGem = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGem += (int)skilltree_buffinfo.BuffSkill.GemPrice.Value;
		}
		
		// Compares the summed cost with current guild points. For example, costs of 300 and 500
		// against 600 points bring up the gem offer with the summed gem price.
		if((ulong)iTotalGP > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string buymsg = string.Format( LocaleString.Find("Lobby.GuildPointShortageUseGem"), iTotalGem );
			
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(buymsg, iTotalGem, OnUseGem_InstedGuildPoint, null);
			return;
		}
		
		//서버에 스킬요청을 한다.
		StartCoroutine(Coroutine_GuildBuff_Create(false));
	}
	
	void OnUsedDuplication_OK()
	{
		int iTotalGP = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGP += (int)skilltree_buffinfo.BuffSkill.ClanPointPrice.Value;
		}

		int iTotalGem = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGem += (int)skilltree_buffinfo.BuffSkill.GemPrice.Value;
		}
		
		if((ulong)iTotalGP > GuildManager.instance.MyGuildInfo.guild_Point)
		{
			string buymsg = string.Format( LocaleString.Find("Lobby.GuildPointShortageUseGem"), iTotalGem );
			
			PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(buymsg, iTotalGem, OnUseGem_InstedGuildPoint, null);
			return;
		}
		
		//서버에 스킬요청을 한다.
		StartCoroutine(Coroutine_GuildBuff_Create(false));
	}
	
	void OnUseGem_InstedGuildPoint()
	{
		int iTotalGem = 0;
		foreach(GuildSkill_Tree_BuffInfo skilltree_buffinfo in m_SkillList)
		{
			iTotalGem += (int)skilltree_buffinfo.BuffSkill.GemPrice.Value;
		}
		
		// A player with fewer gems than the summed gem price is offered the gem shop instead of a
		// request.
		if((ulong)Player_Info.instance.Gem < (ulong)iTotalGem)
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(
					LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, 
						LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		
		StartCoroutine(Coroutine_GuildBuff_Create(true));
	}
	
	void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	private bool serverWaiting = false;
	private IEnumerator Coroutine_GuildBuff_Create(bool i_useGem)
	{
		// The forced lock and serverWaiting stay set for the whole request and are released on
		// both exit paths.
		UITouchBlocker.ForcedtLock();
		thisTouchLock++;
		
		serverWaiting = true;
		
		PanelRoot.Show<UIPanel_SyncLoading>();
		
		int useGem = 0;
		if(i_useGem == true)
			useGem = 1;
		
		// Sends one request per selected buff in selection order, with 0.2 seconds between them.
		// Only the last request passes true as its third argument.
		int LastIndex = m_SkillList.Count - 1;
		
		for(int i = 0; i < m_SkillList.Count; i++)
		{
			if(i == LastIndex)
			{
				yield return StartCoroutine( GuildManager.instance.Coroutine_GuildBuff_Create(m_SkillList[i], useGem, true) );
			}
			else
			{
				yield return StartCoroutine( GuildManager.instance.Coroutine_GuildBuff_Create(m_SkillList[i], useGem) );
				yield return new WaitForSeconds(0.2f);
			}
		}
		
		// ServerReadOK after the last request decides the result. Success clears the selection and
		// shows a confirmation. Failure hides the loading panel, shows the failure message and
		// closes this panel.
		if(GuildManager.instance.ServerReadOK == true)
		{	//클라이언트 리스트 초기화
			m_SkillList.Clear();
			Refresh_SkillBuffList();
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Skill.Apply.msg");
		}
		else
		{
			PanelRoot.Hide<UIPanel_SyncLoading>();
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Guild.Skill.ApplyFail.msg");
			PanelRoot.Hide(this);
			
			UITouchBlocker.ForcedUnlock();
			thisTouchLock--;
			serverWaiting = false;
			yield break;
		}
		
		PanelRoot.Hide<UIPanel_SyncLoading>();
		UITouchBlocker.ForcedUnlock();
		thisTouchLock--;
		serverWaiting = false;
		
	}
	
	void OnClick_Button_Close()
	{
		PanelRoot.Hide(this);
	}
}
