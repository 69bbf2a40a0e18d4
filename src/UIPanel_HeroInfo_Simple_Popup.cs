/*
 * Shows a popup summarizing one hero and keeps the 3D preview, icons, stats, skills and element
 * effect in step with whichever hero is assigned. Assigning heroInfo stores the hero and runs
 * UpdateHeroInfo at once. That method either hides the panel (null hero or level 0) or turns on
 * the preview lights, renders the avatar, then fills icons and stats, skills, and the effect, in
 * that order. The skill slots cache text that the click handlers pass to a shared
 * skill-description popup. Fx_UI holds the single spawned effect, which is destroyed on every
 * rebuild and on close, and closing also undoes the lights, avatar and description popup.
 */
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroInfo_Simple_Popup", "Anchor_Center")]
public class UIPanel_HeroInfo_Simple_Popup : MonoBehaviour
{
	public UILabel label_LvnName;
	public UILabel label_Strengthen;

	public UILabel label_Type_Value;
	public UILabel label_Job_Value;
	public UILabel label_Hp_Value;
	public UILabel label_Strength_Value;
	public UILabel label_Defense_Value;
	public UILabel label_MagicStrength_Value;
	public UILabel label_MagicDefense_Value;

	/// <summary>
	/// Slot i shows HeroSkillList[i]; the click handlers use 1-based numbers, so slot 0 is skill 1.
	/// </summary>
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

	public UILabel label_LeaderSkillName_Value;
	public UILabel label_LeaderSkillDesc_Value;
	public UILabel label_TagSkillName_Value;
	public UILabel label_TagSkillDesc_Value;

	public UILabel MaxLV_Value, NextLv_Exp_Value;
	public UISlider Progress_Exp;

	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;
	public GameObject JobNType;
	public GameObject sprite_event;

	public GameObject targetTexture;

	public GameObject FxTrans;

	/// <summary>
	/// Each element list is indexed by the class tier from updateFX (0 to 3), so a class 6 hero
	/// needs at least four entries in its element's list.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();
	/// <summary>
	/// The one effect instance under FxTrans, or null; it is destroyed before a new one is made and
	/// when the panel closes.
	/// </summary>
	private GameObject Fx_UI;

	private HeroInfo m_heroInfo;
	/// <summary>
	/// Every assignment rebuilds the whole panel, even for the same hero, and respawns the effect.
	/// </summary>
	public HeroInfo heroInfo
	{
		get { return m_heroInfo; }
		set
		{
			m_heroInfo = value;
			UpdateHeroInfo();
		}
	}

	private void Awake()
	{
		PanelRoot.Register(this);
		// Registers the full close path, not just a hide, as this panel's undo command.
		UndoRoot.StackCommand(this, OnClick_Button_Close);
	}

	private void Start()
	{
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// Fills the level/name line, enhancement, stats, max level and experience bar from m_heroInfo;
	/// it assumes recordHeroInfo and its formula info are present.
	/// </summary>
	private void updateIconAndProperty()
	{
		JobNType.SetActive(true);
		targetTexture.SetActive(true);
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		// A transcended hero gets a different color tag; "[-]" ends the tag, so only "Lv.N" is
		// tinted. For lv 30 the text is the tag, "Lv.30[-] ", then the name.
		if ((int)m_heroInfo.transcend_Step > 0)
		{
			label_LvnName.text = "[B470FF]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		}
		else
		{
			label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
		}
		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		if ((int)m_heroInfo.enchant_lv > 0)
		{
			label_Strengthen.text = "+" + m_heroInfo.enchant_lv.ToString();
		}
		else
		{
			label_Strengthen.text = string.Empty;
		}
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
		// Event heroes color all five stats purple, and the essence-stamp red check below is
		// skipped for them.
		if ((int)m_heroInfo.event_skill != 0)
		{
			label_Hp_Value.color = Player_Info.color_pupple;
			label_Strength_Value.color = Player_Info.color_pupple;
			label_Defense_Value.color = Player_Info.color_pupple;
			label_MagicStrength_Value.color = Player_Info.color_pupple;
			label_MagicDefense_Value.color = Player_Info.color_pupple;
			sprite_event.SetActive(true);
		}
		else
		{
			label_Hp_Value.color = Color.white;
			label_Strength_Value.color = Color.white;
			label_Defense_Value.color = Color.white;
			label_MagicStrength_Value.color = Color.white;
			label_MagicDefense_Value.color = Color.white;
			// Each stat is checked on its own; if only the AttackPower rate is positive (say 0.1),
			// only the strength label turns red and the rest stay white.
			float essenceStempValueRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
			float essenceStempValueRate2 = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
			float essenceStempValueRate3 = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
			float essenceStempValueRate4 = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
			float essenceStempValueRate5 = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);
			if (0f < essenceStempValueRate)
			{
				label_Hp_Value.color = Color.red;
			}
			if (0f < essenceStempValueRate2)
			{
				label_Strength_Value.color = Color.red;
			}
			if (0f < essenceStempValueRate3)
			{
				label_Defense_Value.color = Color.red;
			}
			if (0f < essenceStempValueRate4)
			{
				label_MagicStrength_Value.color = Color.red;
			}
			if (0f < essenceStempValueRate5)
			{
				label_MagicDefense_Value.color = Color.red;
			}
			sprite_event.SetActive(false);
		}
		MaxLV_Value.text = "Lv." + m_heroInfo.Total_LvMax.ToString();
		if ((int)m_heroInfo.transcend_Step > 0)
		{
			MaxLV_Value.color = Player_Info.color_pupple;
		}
		else
		{
			MaxLV_Value.color = Player_Info.color_yellow;
		}
		// At or above the total level cap, the bar shows full and a localized max-level text
		// replaces the experience figures.
		if ((int)m_heroInfo.lv >= m_heroInfo.Total_LvMax)
		{
			NextLv_Exp_Value.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Exp.sliderValue = 1f;
		}
		else
		{
			int num = 0;
			// num receives the experience needed at the current level, looked up through the
			// hero's experience table index.
			Player_Info.instance.GetLevelUpExp((int)m_heroInfo.lv, m_heroInfo.ExpInfoIndex, out num);
			NextLv_Exp_Value.text = m_heroInfo.exp + "/" + num + " EXP";
			// A zero requirement would divide by zero, so the bar is set to empty instead.
			// Otherwise exp 150 and num 600 give 0.25.
			if (num == 0)
			{
				Progress_Exp.sliderValue = 0f;
			}
			else
			{
				float num2 = num;
				float num3 = (int)m_heroInfo.exp;
				Progress_Exp.sliderValue = num3 / num2;
			}
		}
	}

	private void updateFX()
	{
		if (null != Fx_UI)
		{
			Object.DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
		// Class maps to the effect tier: 4 to 1, 5 to 2, 6 to 3, and any other class to 0.
		int num = 0;
		if ((int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4)
		{
			num = 1;
		}
		else if ((int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5)
		{
			num = 2;
		}
		else if ((int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 6)
		{
			num = 3;
		}
		// A type other than these four leaves Fx_UI null, so no effect is shown and the parenting
		// step is skipped.
		switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
		case Hero_Formula_Info.eType.Ice:
			Fx_UI = Object.Instantiate(IceFXPreabs[num], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Fire:
			Fx_UI = Object.Instantiate(FireFXPreabs[num], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Electric:
			Fx_UI = Object.Instantiate(ElectricFXPreabs[num], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Earth:
			Fx_UI = Object.Instantiate(EarthFXPreabs[num], FxTrans.transform.position, Quaternion.identity) as GameObject;
			break;
		}
		if (Fx_UI != null)
		{
			// Parenting after spawning at FxTrans's position keeps the effect in place and ties
			// its lifetime to the panel hierarchy.
			Fx_UI.transform.parent = FxTrans.transform;
		}
	}

	private void updateSkill()
	{
		if (m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
		{
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else
		{
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}
		// A hero without a tag skill shows the same placeholder as a missing leader skill.
		if (m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
		{
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}
		// Every slot is cleared first, so slots past this hero's skill count keep no sprite or
		// text from the previous hero.
		foreach (SkillPreview skillPreview in SkillPreviewList)
		{
			skillPreview.sprite_Skill.spriteName = string.Empty;
			skillPreview.sprite_Skill.gameObject.SetActive(false);
			skillPreview.sprite_Skill_BG.gameObject.SetActive(false);
			skillPreview.SkillName = string.Empty;
			skillPreview.SkillDesc = string.Empty;
		}
		for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++)
		{
			// A skill with no record leaves its own slot empty while later skills still use their
			// own index, so gaps are possible.
			if (m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null)
			{
				// Skills beyond the number of slots are dropped.
				if (SkillPreviewList.Count <= i)
				{
					break;
				}
				SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				// The name carries the mana cost, e.g. a skill with RequireMp 30 reads
				// "Name(<localized label>:30)".
				SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp + ")";
				SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}
	}

	public void UpdateHeroInfo()
	{
		// A description still open from the previous hero is closed first, so it never shows stale
		// text.
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}
		if (m_heroInfo == null)
		{
			PanelRoot.Hide(this);
			return;
		}
		// Level 0 counts as no valid hero; the panel hides without touching the avatar or labels.
		if ((int)m_heroInfo.lv == 0)
		{
			PanelRoot.Hide(this);
			return;
		}
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
		SceneState_SelectChar.instance.ChangeRenderTargetAvatar(m_heroInfo);
		updateIconAndProperty();
		updateSkill();
		updateFX();
	}

	/// <summary>
	/// Only rebuilds the hero's formula data; it does not redraw this panel.
	/// </summary>
	public void RefreshHeroAvatar()
	{
		m_heroInfo.CreateFormula();
	}

	/// <summary>
	/// Reverses what UpdateHeroInfo turned on: effect, preview lights, render avatar, target
	/// texture and description popup.
	/// </summary>
	public void OnClick_Button_Close()
	{
		if (null != Fx_UI)
		{
			Object.DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
		RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		}
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// The index is 1-based (1 to 3 from the click handlers) and reads slot index-1. If the
	/// description popup is registered and already shows this index, it is hidden, so a second
	/// click on the same slot toggles it off. The check calls Show to reach SkillNum.
	/// </summary>
	private void showSpriteSkill(int index)
	{
		if (PanelRoot.Contains<UIPanel_SkillDesc_Simple_Popup>() && index == PanelRoot.Show<UIPanel_SkillDesc_Simple_Popup>().SkillNum)
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
			return;
		}
		// For an empty slot, the cached name and description are empty strings.
		UIPanel_SkillDesc_Simple_Popup uIPanel_SkillDesc_Simple_Popup = PanelRoot.Show<UIPanel_SkillDesc_Simple_Popup>();
		uIPanel_SkillDesc_Simple_Popup.label_Name.text = SkillPreviewList[index - 1].SkillName;
		uIPanel_SkillDesc_Simple_Popup.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
		uIPanel_SkillDesc_Simple_Popup.SkillNum = index;
	}

	private void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill(1);
	}

	private void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill(2);
	}

	private void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill(3);
	}

	/// <summary>
	/// Looks up the enchant experience record by table index and asks it for the requirement at the
	/// current enchant level; it returns 0 if no record exists.
	/// </summary>
	private int GetEnchantLevelUpExp(int i_EnchantExpInfoIndex, int i_currentEnchant)
	{
		Record_Hero_EnchantExp_Info record_Hero_EnchantExp_Info = GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex) as Record_Hero_EnchantExp_Info;
		if (record_Hero_EnchantExp_Info != null)
		{
			return record_Hero_EnchantExp_Info.GetEnchantLevelUpExp(i_currentEnchant);
		}
		return 0;
	}

	private void OnClick_Button_HeroDetailInfo()
	{
		// Returns without effect when TryLock fails.
		if (!UITouchBlocker.TryLock())
		{
			return;
		}
		if (m_heroInfo != null)
		{
			PanelRoot.Show<UIPanel_Detail>().isHeroDetail = true;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
		}
	}

	/// <summary>
	/// Tween finish handler: it clears the panel but keeps the render-target avatar, then hides.
	/// </summary>
	private void OnFinished_NoDestroyRenderTarget(UITweener tween)
	{
		Refresh(false);
		PanelRoot.Hide(this);
	}

	/// <summary>
	/// Resets the panel to its empty state, and by default also destroys the avatar.
	/// </summary>
	private void Refresh(bool i_DestroyRenderTarget = true)
	{
		if (i_DestroyRenderTarget)
		{
			SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		}
		// Writes the field directly so the heroInfo setter, and with it UpdateHeroInfo, does not
		// run.
		m_heroInfo = null;
		JobNType.SetActive(false);
		classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		targetTexture.SetActive(false);
		PanelRoot.Hide<UIPanel_SkillDesc_Simple_Popup>();
		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;
		foreach (SkillPreview skillPreview in SkillPreviewList)
		{
			skillPreview.sprite_Skill.spriteName = string.Empty;
			skillPreview.sprite_Skill.gameObject.SetActive(false);
			skillPreview.sprite_Skill_BG.gameObject.SetActive(false);
			skillPreview.SkillName = string.Empty;
			skillPreview.SkillDesc = string.Empty;
		}
	}
}
