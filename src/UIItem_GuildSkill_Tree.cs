/*
 * One row of the guild skill tree for a single level: assigning SkillTreeInfo sets the level label
 * and pushes each skill into the icon slot at the same position.
 */
using System.Collections.Generic;
using UnityEngine;
using MessagePack;

// 스킬 빌드 type item
public class UIItem_GuildSkill_Tree : MonoBehaviour 
{
	public int Guild_Lv;
	public UILabel Label_GuildLV;
	// slot list
	public List<UIGuildSkill_TreeIcon> GuildSkill_TreeIconList = new List<UIGuildSkill_TreeIcon>();
	// 스킬 정보
	private GuildSkill_TreeInfo m_SkillTreeInfo;
	// 스킬 정보
	public GuildSkill_TreeInfo SkillTreeInfo
	{
		get
		{
			return m_SkillTreeInfo;
		}

		set
		{
			m_SkillTreeInfo = value;

			UpdateInfo();
		}
	}

	void Start()
	{
	}

	// 스킬 트리 정보 업데이트
	private void UpdateInfo()
	{
		if(m_SkillTreeInfo == null)
		{
			return;
		}
		
		Label_GuildLV.text = "Lv." + m_SkillTreeInfo.SkillLv;
		// GuildSkill_TreeIconList must hold at least as many slots as SkillList; any extra slots
		// are left untouched.
		for( int i = 0; i < m_SkillTreeInfo.SkillList.Count; ++i)
		{
			GuildSkill_TreeIconList[i].SkillBuffInfo = m_SkillTreeInfo.SkillList[i];
		}
	}

}
