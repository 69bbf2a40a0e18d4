/*
 * Displays a visited hero's summary: level and name, enhancement, type and job, five stats with
 * essence-bonus highlighting, leader and tag skill text, skill icons that show a description when
 * tapped, and an effect chosen by element and class. Assigning heroInfo redraws at once through
 * UpdateHeroInfo. Start calls Refresh, which clears the stored hero and blanks the display. Awake
 * saves the stat labels' starting colors so every redraw can restore them before highlighting, and
 * registers an undo command that reports the close to the character-selection state. Awake also
 * makes the panel hide any open skill description once it finishes hiding. The detail, rune and
 * essence-stamp buttons open their panels for the current hero.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/Visit/Panel_VisitHeroInfo", "Anchor_Center")]
public class UIPanel_VisitHeroInfo : MonoBehaviour 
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

  public UILabel label_LeaderSkillName_Value;

  public UILabel label_LeaderSkillDesc_Value;

  public UILabel label_TagSkillName_Value;

  public UILabel label_TagSkillDesc_Value;

  public UIClassIcon classIcon;
  
  public UITypeIcon typeIcon;

  public UIJobIcon jobIcon;

  public GameObject JobNType;

  public GameObject Button_EssenceStamp;

  public GameObject FxTrans;

  private GameObject Fx_UI = null;

  /// <summary>
  /// Captured in Awake. UpdateHeroInfo restores these before recoloring, so a red highlight from an
  /// earlier hero does not carry over.
  /// </summary>
  private Color m_hpColor, m_strengthColor, m_defenseColor, m_magicStrengthColor, m_magicDefenseColor;

  public GameObject targetTexture;

  /// <summary>
  /// Entry i previews the hero's skill i. Click handlers refer to entries with 1-based numbers.
  /// </summary>
  public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

  /// <summary>
  /// updateFX indexes each list with a class index from 0 to 3, so every list needs four prefabs.
  /// </summary>
  public List<GameObject> IceFXPreabs = new List<GameObject>();
  public List<GameObject> FireFXPreabs = new List<GameObject>();
  public List<GameObject> ElectricFXPreabs = new List<GameObject>();
  public List<GameObject> EarthFXPreabs = new List<GameObject>();

  private HeroInfo m_heroInfo = null;
  /// <summary>
  /// Setting null makes UpdateHeroInfo return at once, leaving the previous display as it was.
  /// </summary>
  public HeroInfo heroInfo
  {
    get
    {
      return m_heroInfo;
    }
    set
    {
      m_heroInfo = value;
      UpdateHeroInfo();
    }
  }

  private void Awake()
  {
    PanelRoot.Register<UIPanel_VisitHeroInfo>(this, null);
    m_hpColor = label_Hp_Value.color;
    m_strengthColor = label_Strength_Value.color;
    m_defenseColor = label_Defense_Value.color;
    m_magicStrengthColor = label_MagicStrength_Value.color;
    m_magicDefenseColor = label_MagicDefense_Value.color;
    UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(exitVisitHeroInfo), false);
    GetComponent<ShowHidePanel>().onHideFinished = hideSkillDesc;
  }

  private void exitVisitHeroInfo()
  {
    RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseVisitHeroInfo();
  }

  private void hideSkillDesc()
  {
    if (PanelRoot.Contains<UIPanel_SkillDesc>())
    {
      PanelRoot.Hide<UIPanel_SkillDesc>();
    }
  }

  private void Start()
  {
    Refresh();
  }

  /// <summary>
  /// Toggles the description for a 1-based skill number. If the open description already shows this
  /// number it is closed; otherwise it is shown and filled from SkillPreviewList[index - 1].
  /// Example: tapping skill 2 shows entry 1, and tapping it again closes the panel.
  /// </summary>
  private void clickSpriteSkill(int index)
  {
    if (PanelRoot.Contains<UIPanel_SkillDesc>() && index == PanelRoot.Get<UIPanel_SkillDesc>().SkillNum)
    {
      PanelRoot.Get<UIPanel_SkillDesc>().OnClick_Button_Close();
      return;
    }
    var panel = PanelRoot.Show<UIPanel_SkillDesc>();
    panel.label_Name.text = SkillPreviewList[index - 1].SkillName;
    panel.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
    panel.SkillNum = index;
  }

  private void OnClick_Sprite_Skill_1()
  {
    clickSpriteSkill(1);
  }

  private void OnClick_Sprite_Skill_2()
  {
    clickSpriteSkill(2);
  }

  private void OnClick_Sprite_Skill_3()
  {
    clickSpriteSkill(3);
  }

  private void UpdateHeroInfo() 
  {
    if (m_heroInfo == null)
    {
      return;
    }

    JobNType.SetActive( true );


    if (PanelRoot.Contains<UIPanel_SkillDesc>())
    {
      PanelRoot.Hide<UIPanel_SkillDesc>();
    }

    targetTexture.SetActive( true );

    // The hero's essence-stamp step is passed as a byte.
    classIcon.SetHeroClass( m_heroInfo.recordHeroInfo, (byte)(int)m_heroInfo.EssenceStemp_Step );
    typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
    jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
    label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;

    // Transcended heroes get a different level color. Example: lv 30 without transcendence gives
    // "[ffff00]Lv.30[-] " followed by the name.
    if ( 0 < m_heroInfo.transcend_Step )
    {
      label_LvnName.text = "[B470FF]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
    }
    else
    {
      label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv.ToString() + "[-] " + m_heroInfo.Name;
    }


    // enchant_lv 3 shows "+3"; 0 or below leaves the label empty.
    if (0 < m_heroInfo.enchant_lv)
    {
      label_Strengthen.text = "+" + m_heroInfo.enchant_lv;
    }
    else
    {
      label_Strengthen.text = string.Empty;
    }

    label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;


    label_Hp_Value.text = m_heroInfo.HpMax.ToString();
    label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
    label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
    label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
    label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();


    //에센스 보너스 추가 여부를 붉은색으로 표시
    float HpRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.HpMax);
    float AttackRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.AttackPower);
    float DefenceRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.DefensivePower);
    float MagicRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicPower);
    float MagicDefenceRate = m_heroInfo.GetEssenceStempValueRate(Record_HeroEssenceStempInfo.eOption.MagicDefensivePower);

    // Colors are first reset to their original values, then set to red where a bonus applies.
    label_Hp_Value.color = m_hpColor;
    label_Strength_Value.color = m_strengthColor;
    label_Defense_Value.color = m_defenseColor;
    label_MagicStrength_Value.color = m_magicStrengthColor;
    label_MagicDefense_Value.color = m_magicDefenseColor;
    if(0 < HpRate)
    {
        label_Hp_Value.color = Color.red;
    }
    if (0 < AttackRate)
    {
      label_Strength_Value.color = Color.red;
    }
    if (0 < DefenceRate)
    {
      label_Defense_Value.color = Color.red;
    }
    if (0 < MagicRate)
    {
      label_MagicStrength_Value.color = Color.red;
    }
    if (0 < MagicDefenceRate)
    {
      label_MagicDefense_Value.color = Color.red;
    }


    // A missing leader skill shows the localized "Common.NoHave" text in red and an empty
    // description.
    if (null != m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo)
    {
      label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
      label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
    }
    else
    {
      label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
      label_LeaderSkillDesc_Value.text = string.Empty;
    }

    // With no tag skill the tag labels are cleared.
    if (null != m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo)
    {
      label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
      label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
    }
    else
    {
      label_TagSkillName_Value.text = string.Empty;
      label_TagSkillDesc_Value.text = string.Empty;
    }
    // Every preview is hidden and blanked first, so slots beyond this hero's skills, or with a
    // null skill record, stay hidden.
    foreach (SkillPreview sp in SkillPreviewList)
    {
      sp.sprite_Skill.spriteName = string.Empty;
      sp.sprite_Skill.gameObject.SetActive( false );
      sp.sprite_Skill_BG.gameObject.SetActive( false );
      sp.SkillName = string.Empty;
      sp.SkillDesc = string.Empty;
    }

    // Each skill with a record fills the preview at the same index. If the hero has more such
    // skills than there are previews, the method returns here, which also skips the button update
    // and updateFX below.
    for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++i)
    {
      if (null != m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo)
      {
        if ( SkillPreviewList.Count <= i )
        {
          return;
        }
        SkillPreviewList[i].sprite_Skill.gameObject.SetActive( true );
        SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive( true );
        SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;

        SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "("+ LocaleString.Find("Common.RequireMp") +":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp + ")";
        SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
      }
    }

    // Only class 6 and up keep the essence-stamp button; it is hidden for lower classes and shown
    // again otherwise.
    if(6 > m_heroInfo.Class)
    {
      Button_EssenceStamp.SetActive(false);
    }
    else
    {
      Button_EssenceStamp.SetActive(true);
    }
    updateFX();
  }


  /// <summary>
  /// Destroys the previous effect, then picks a class index: Hero 1, Angel 2, Devil 3, any other
  /// class 0. The element type selects which prefab list to use, and any type other than the four
  /// listed creates no effect. Example: a Fire Angel instantiates FireFXPreabs[2] at FxTrans and
  /// parents it there. The method returns early while no hero is set.
  /// </summary>
  private void updateFX()
  {
    if (m_heroInfo == null) return;

    if (null != Fx_UI)
    {
        DestroyImmediate(Fx_UI);
        Fx_UI = null;
    }
    int class_index = 0;
    if (Hero_Class_Info.eClass.Hero == m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
    {
        class_index = 1;
    }
    else if (Hero_Class_Info.eClass.Angel == m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
    {
        class_index = 2;
    }
    else if (Hero_Class_Info.eClass.Devil == m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
    {
        class_index = 3;
    }

    switch (m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
    { 
        case Hero_Formula_Info.eType.Ice:
            Fx_UI = Instantiate(IceFXPreabs[class_index], FxTrans.transform.position, Quaternion.identity) as GameObject;
            break;
        case Hero_Formula_Info.eType.Fire:
            Fx_UI = Instantiate(FireFXPreabs[class_index], FxTrans.transform.position, Quaternion.identity) as GameObject;
            break;
        case Hero_Formula_Info.eType.Electric:
            Fx_UI = Instantiate(ElectricFXPreabs[class_index], FxTrans.transform.position, Quaternion.identity) as GameObject;
            break;
        case Hero_Formula_Info.eType.Earth:
            Fx_UI = Instantiate(EarthFXPreabs[class_index], FxTrans.transform.position, Quaternion.identity) as GameObject;
            break;
    }

    if (Fx_UI != null)
    {
        Fx_UI.transform.parent = FxTrans.transform;
    }
  }

  /// <summary>
  /// Writes the field directly rather than through the setter, so no redraw happens. Because the
  /// hero is null, updateFX returns without touching the current effect.
  /// </summary>
  private void Refresh()
  {
    m_heroInfo = null;
    JobNType.SetActive(false);
    classIcon.Refresh();
    typeIcon.Refresh();
    jobIcon.Refresh();
    targetTexture.SetActive(false);

    if (PanelRoot.Contains<UIPanel_SkillDesc>())
    {
      PanelRoot.Hide<UIPanel_SkillDesc>();
    }

    label_LvnName.text = string.Empty;
    label_Type_Value.text = string.Empty;
    label_Hp_Value.text = string.Empty;
    label_Strength_Value.text = string.Empty;
    label_Defense_Value.text = string.Empty;
    foreach (SkillPreview sp in SkillPreviewList)
    {
      sp.sprite_Skill.spriteName = string.Empty;
      sp.sprite_Skill.gameObject.SetActive( false );
      sp.sprite_Skill_BG.gameObject.SetActive( false );
      sp.SkillName = string.Empty;
      sp.SkillDesc = string.Empty;
    }

    updateFX();
  }


  /// <summary>
  /// Does nothing while no hero is set.
  /// </summary>
  private void OnClick_Button_HeroDetailInfo()
  {
    if (null != heroInfo)
    {
      var panel = PanelRoot.Show<UIPanel_Detail>();
      panel.isHeroDetail = true;
      panel.heroInfo = heroInfo;
    }
  }

  /// <summary>
  /// Does nothing while no hero is set.
  /// </summary>
  private void OnClick_Button_HeroRunelInfo()
  {
    if (null != heroInfo)
    {
      var panel = PanelRoot.Show<UIPanel_VisitRuneInfo>();
      panel.targetHeroInfo = heroInfo;
    }
  }


  /// <summary>
  /// The target is assigned right after Show, which puts it in place before the new panel's Start
  /// reads it.
  /// </summary>
  private void OnClick_Buttion_HeroEssenceStampInfo()
  {
    if (null != heroInfo)
    {
      var panel = PanelRoot.Show<UIPanel_VisitEssenceStampInfo>();
      panel.targetHeroInfo = heroInfo;
    }
  }


}
