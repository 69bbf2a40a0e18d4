/*
 * Shows one guild skill tree icon and toggles its skill between selected and unselected. Assigning
 * SkillBuffInfo redraws the icon through UpdateInfo. Clicking an unlocked, unused icon asks the
 * guild skill info panel to insert or remove the skill, and IsSelected flips only when that panel
 * call returns true.
 */
using UnityEngine;
using System;

public class UIGuildSkill_TreeIcon : MonoBehaviour
{
	public int Index;

	public UISprite sprite_Icon;
	public GameObject Using;
	public GameObject sprite_select;

	public GameObject Sprite_Lock;

	public UIButton button_Icon;

	private GuildSkill_Tree_BuffInfo m_SkillBuffInfo;
	public GuildSkill_Tree_BuffInfo SkillBuffInfo
	{
		get
		{
			return m_SkillBuffInfo;
		}
		set
		{
			m_SkillBuffInfo = value;
			UpdateInfo();
		}
	}

	/// <summary>
	/// A locked skill hides the using and select markers and disables the button. Otherwise the
	/// lock is hidden and UpdateUseState then UpdateSelectState decide the rest, so a used skill
	/// ends with its button disabled.
	/// </summary>
	public void UpdateInfo()
	{
		if (m_SkillBuffInfo == null)
		{
			return;
		}

		if (m_SkillBuffInfo.IsLock)
		{//잠금
			button_Icon.isEnabled = false;
			Using.SetActive(false);
			sprite_select.SetActive(false);
			Sprite_Lock.SetActive(true);
		}
		else
		{
			button_Icon.isEnabled = true;
			Sprite_Lock.SetActive(false);

			UpdateUseState();
			UpdateSelectState();
		}
	}

	//사용 상태
	public void UpdateUseState()
	{
		// Reads SkillBuffInfo without a null check, so it must be assigned before this is called
		// directly.
		if (m_SkillBuffInfo.IsUsed)
		{
			Using.SetActive(true);
			button_Icon.isEnabled = false;
		}
		else
		{
			Using.SetActive(false);
			button_Icon.isEnabled = true;
		}
	}

	//선택 된 상태
	public void UpdateSelectState()
	{
		if (m_SkillBuffInfo.IsSelected)
		{
			sprite_select.SetActive(true);
		}
		else
		{
			sprite_select.SetActive(false);
		}
	}

	private void OnClick_Icon()
	{
		if (!UITouchBlocker.TryLock())
		{
			return;
		}

		if (m_SkillBuffInfo.IsLock)
		{
			return;
		}

		//이미 사용 중 인것
		if (m_SkillBuffInfo.IsUsed)
		{
			return;
		}

		if (!m_SkillBuffInfo.IsSelected)
		{//선택 된 상태가 아닌 경우에만
			//선택한 스킬에 슬롯에 넣어본다.
			if (PanelRoot.Get<UIPanel_Guild_Skill_Info>().InsertSkill_Invtory(m_SkillBuffInfo))
			{
				//넣었으면 선택 상태 변경
				AudioManager.instance.PlayOneShot((int)DefaultAudio.erDefaultAudio.Sfx, "rune_equip");

				m_SkillBuffInfo.IsSelected = true;
				UpdateSelectState();
			}
		}
		else
		{
			if (PanelRoot.Get<UIPanel_Guild_Skill_Info>().RomoveSkill_Invtory(m_SkillBuffInfo))
			{
				AudioManager.instance.PlayOneShot((int)DefaultAudio.erDefaultAudio.Sfx, "rune_release");

				m_SkillBuffInfo.IsSelected = false;
				UpdateSelectState();
			}
		}
	}
}
