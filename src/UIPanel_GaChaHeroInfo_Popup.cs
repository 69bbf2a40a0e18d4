/*
 * Shows one hero from a gacha draw: type, job, stats, max level, leader skill, tag skill and
 * active skills. It works together with a separate button panel and the reveal popups. Assigning
 * heroInfo triggers UpdateHeroInfo, which resets the button panel to its skip layout and refills
 * the labels. UpdateOneMore later switches the buttons to the result layout using OneMore_Cost and
 * IsUseGem, which must be set first. The one-more handler checks hero slots and then gems before
 * the store draws again; every outcome past its button-panel check hides both panels.
 */
using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab(@"Prefabs/UI/Store/Panel_GaChaHeroInfo_Popup", "Anchor_GaChaTopRight")]
public class UIPanel_GaChaHeroInfo_Popup : MonoBehaviour {
    //hero info Panel
    public UILabel label_LvnName       = null;
    public UILabel label_Type_Value = null;
    public UILabel label_Job_Value  = null;

    public UILabel label_Hp_Value      = null;
    public UILabel label_Strength_Value= null;
    public UILabel label_Defense_Value = null;
    public UILabel label_MagicStrength_Value    = null;
    public UILabel label_MagicDefense_Value     = null;
    public UILabel label_LeaderSkillName_Value  = null;
    public UILabel label_LeaderSkillDesc_Value  = null;
    public UILabel label_TagSkillName_Value     = null;
    public UILabel label_TagSkillDesc_Value     = null;

    public UILabel MaxLV_Value = null;
    public UILabel label_Type_Name = null;
    public UILabel label_Type_Desc = null;
    public UILabel label_Job_Name = null;
    public UILabel label_Job_Desc = null;

    public UILabel label_Skill1_Name               = null;
    public UILabel label_Skill1_Desc               = null;
    public GameObject Skill1_BackSprite;

    public UILabel label_Skill2_Name               = null;
    public UILabel label_Skill2_Desc               = null;
    public GameObject Skill2_BackSprite;

    public UILabel label_Skill3_Name               = null;
    public UILabel label_Skill3_Desc               = null;
    public GameObject Skill3_BackSprite;

    public UIClassIcon classIcon = null;
    public UITypeIcon typeIcon = null;
    public UIJobIcon jobIcon = null;

    public GameObject JobNType = null;
    public GameObject sprite_event = null;
    public GameObject TweenAllObject = null;
    //skillPreview
    public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

   
    /// <summary>
    /// Backing field for heroInfo. UpdateHeroInfo returns early while it is null and leaves the
    /// previous hero's labels in place.
    /// </summary>
    private HeroInfo        m_heroInfo;
    /// <summary>
    /// Gem price shown on the one-more button and compared with Player_Info.instance.Gem in
    /// OnClick_Button_OneMore. It can only be set from outside.
    /// </summary>
    private int oneMore_Cost;
    /// <summary>
    /// Shop entry for the draw. Its Quantity is the number of heroes one more draw adds; when it is
    /// null, the one-more button only closes the panels.
    /// </summary>
    private ShopItemInfo shopItemInfo;

    /// <summary>
    /// Selects the layout in UpdateOneMore: false shows only OK, true also offers one-more or
    /// all-skip.
    /// </summary>
    private bool isUseGem = false;
   
    public HeroInfo heroInfo {
        get { return m_heroInfo; }
        // Every assignment refreshes the whole panel, even when the same hero is assigned again.
        set {
            m_heroInfo = value;
            UpdateHeroInfo();
        }
    }

    public int OneMore_Cost {
        set {
            oneMore_Cost = value;
        }
    }

    public ShopItemInfo ShopItemInfo {
        get {
            return shopItemInfo;
        }

        set {
            shopItemInfo = value;
        }
    }

    public bool IsUseGem {
        get {
            return isUseGem;
        }

        set {
            isUseGem = value;
        }
    }

	void Awake() {
		PanelRoot.Register<UIPanel_GaChaHeroInfo_Popup>( this );
	}

    /// <summary>
    /// Called once the reveal is over. It passes the flag and the cost as text, so both must be set
    /// before this call to show up.
    /// </summary>
    public void UpdateOneMore() {
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_PopupButton>()) {
            PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>().UpdateOneMore(isUseGem, oneMore_Cost.ToString());
        } else {
            Debug.LogError("UpdateOneMore , not contans :  UIPanel_GaChaHeroInfo_PopupButton ");
        }
    }

    /// <summary>
    /// Fills the icons, the type and job texts, five stat values and the max level from m_heroInfo.
    /// The caller must make sure it is non-null.
    /// </summary>
    void updateIconAndProperty()
    {
        JobNType.SetActive(true);
        classIcon.SetHeroClass(m_heroInfo.recordHeroInfo, 0);
        typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
        label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;

        Show_Attribute();
        Show_Class();

        label_LvnName.text                  = m_heroInfo.Name;
        label_Type_Value.text               = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
        
        label_Hp_Value.text                 = m_heroInfo.HpMax.ToString();
        label_Strength_Value.text           = m_heroInfo.AttackPower.ToString();
        label_Defense_Value.text            = m_heroInfo.DefensivePower.ToString();
        label_MagicStrength_Value.text      = m_heroInfo.MagicPower.ToString();
        label_MagicDefense_Value.text       = m_heroInfo.MagicDefensivePower.ToString();
        
        // Example: a Total_LvMax of 60 shows as "Lv.60".
        MaxLV_Value.text                    = "Lv." + m_heroInfo.Total_LvMax.ToString();

        // A hero with an event skill gets all five stat values tinted with one fixed RGB color
        // (180, 112, 255 out of 255) and the event marker shown. Otherwise the tint goes back to
        // white, so a previous hero's tint does not carry over.
        if (m_heroInfo.event_skill != eHeroEventSkill_Type.None) {
            label_Hp_Value.color            = new Color(180f / 255f, 112f / 255f, 255f / 255f);
            label_Strength_Value.color      = new Color(180f / 255f, 112f / 255f, 255f / 255f);
            label_Defense_Value.color       = new Color(180f / 255f, 112f / 255f, 255f / 255f);
            label_MagicStrength_Value.color = new Color(180f / 255f, 112f / 255f, 255f / 255f);
            label_MagicDefense_Value.color  = new Color(180f / 255f, 112f / 255f, 255f / 255f);

            // Unlike the labels, sprite_event is null-checked, so it may be left unassigned.
            if (null != sprite_event) {
                sprite_event.SetActive(true);
            }
        }else {
            label_Hp_Value.color            = Color.white;
            label_Strength_Value.color      = Color.white;
            label_Defense_Value.color       = Color.white;
            label_MagicStrength_Value.color = Color.white;
            label_MagicDefense_Value.color  = Color.white;
            if (null != sprite_event) {
                sprite_event.SetActive(false);
            }
        }
    }

    //속성
    public void Show_Attribute() {

        // There is no default case: a type other than these four keeps the previous hero's name
        // and description.
        switch (heroInfo.recordHeroInfo.HeroFormulaInfo.Type) {

            case Hero_Formula_Info.eType.Fire:
                label_Type_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Fire");
                label_Type_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Fire_Text");
            break;
            case Hero_Formula_Info.eType.Ice:
                label_Type_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Ice");
                label_Type_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Ice_Text");
            break;
            case Hero_Formula_Info.eType.Electric:
                label_Type_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Electric");
                label_Type_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Electric_Text");
            break;
            case Hero_Formula_Info.eType.Earth:
                label_Type_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Earth");
                label_Type_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Earth_Text");
            break;
        }
    }


    //직업
    public void Show_Class() {
        // There is no default case: a job other than these three keeps the previous hero's texts.
        switch(heroInfo.recordHeroInfo.HeroFormulaInfo.Job) {
            case Hero_Formula_Info.eJob.Attack:
                label_Job_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Attack");
                label_Job_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Attack_Text");
                break;
            case Hero_Formula_Info.eJob.Skill:
                label_Job_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Skill");
                label_Job_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Skill_Text");
                break;
            case Hero_Formula_Info.eJob.Support:
                label_Job_Name.text = LocaleString.Find("Lobby.TeamSetting.heroType_Support");
                label_Job_Desc.text = LocaleString.Find("Lobby.TeamSetting.heroType_Support_Text");
                break;
        }
    }

    
    /// <summary>
    /// Fills the leader and tag skill rows, then clears every preview slot and refills the slots by
    /// index from HeroSkillList.
    /// </summary>
    void updateSkill() {

        //리더 패시브스킬은 장비 스킬정보가 아닌 자체 스킬정보에서 가져옴
        if (m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null) {
            label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
            label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
        } else {
            // A missing skill shows the localized no-have text wrapped in NGUI red color markup,
            // with an empty description.
            label_LeaderSkillName_Value.text    = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_LeaderSkillDesc_Value.text    = string.Empty;
        }

        //태그연계 스킬 표시
        if (m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null) {
            label_TagSkillName_Value.text       = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
            label_TagSkillDesc_Value.text       = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
        } else {
            label_TagSkillName_Value.text       = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            label_TagSkillDesc_Value.text       = string.Empty;
        }

        //skillPreview 스프라이트 및 텍스트 리셋
        foreach ( SkillPreview skillPreview in SkillPreviewList) {
            skillPreview.sprite_Skill.spriteName    = string.Empty;
            skillPreview.sprite_Skill.gameObject.SetActive(false);
            skillPreview.sprite_Skill_BG.gameObject.SetActive(false);
            skillPreview.SkillName                  = string.Empty;
            skillPreview.SkillDesc                  = string.Empty;
        }

        //스킬 셋팅
        for (int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++i) {
            if (null != m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo) {
                if(SkillPreviewList.Count <= i) {
                    break;
                }

                SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
                SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
                // Example: a skill named Fireball with RequireMp 30 reads "Fireball(<RequireMp
                // text>:30)".
                SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
                SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
            }
        }
       
    }

    /// <summary>
    /// Hides the three fixed skill label groups. Skill_Label_Setting shows them again one index at
    /// a time.
    /// </summary>
    private void Skill_Label_Reset() {
        label_Skill1_Name.gameObject.SetActive(false);
        label_Skill1_Desc.gameObject.SetActive(false);
        Skill1_BackSprite.SetActive(false);

        label_Skill2_Name.gameObject.SetActive(false);
        label_Skill2_Desc.gameObject.SetActive(false);
        Skill2_BackSprite.SetActive(false);

        label_Skill3_Name.gameObject.SetActive(false);
        label_Skill3_Desc.gameObject.SetActive(false);
        Skill3_BackSprite.SetActive(false);
    }

    /// <summary>
    /// Shows and fills label group index+1 from HeroSkillList[index]. Indexes outside 0 to 2 do
    /// nothing. For valid indexes the entry's recordSkillInfo must be non-null.
    /// </summary>
    private void Skill_Label_Setting(int index)
    {
        switch (index) {
            case 0:
                label_Skill1_Name.gameObject.SetActive(true);
                label_Skill1_Desc.gameObject.SetActive(true);
                Skill1_BackSprite.SetActive(true);
                label_Skill1_Name.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Name;
                label_Skill1_Desc.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Description;
                break;
            case 1:
                label_Skill2_Name.gameObject.SetActive(true);
                label_Skill2_Desc.gameObject.SetActive(true);
                Skill2_BackSprite.SetActive(true);
                label_Skill2_Name.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Name;
                label_Skill2_Desc.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Description;
                break;
            case 2:
                label_Skill3_Name.gameObject.SetActive(true);
                label_Skill3_Desc.gameObject.SetActive(true);
                Skill3_BackSprite.SetActive(true);
                label_Skill3_Name.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Name;
                label_Skill3_Desc.text = m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Description;
                break;
        }
    }

	/// <summary>
	/// The skill description popup is hidden before the null check, so it never stays open over a
	/// different hero.
	/// </summary>
	public void UpdateHeroInfo() {

        if (PanelRoot.Contains<UIPanel_SkillDesc_Popup>()) {
            PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
        }
        if (null == m_heroInfo) {
            return;
        }
        // Resets the button panel to the skip layout before the labels are filled. A missing
        // button panel is only logged, and the labels are still filled.
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_PopupButton>()) {
            PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>().UpdateButtonInfo();
        } else {
            Debug.LogError("UpdateHeroInfo , not contans :  UIPanel_GaChaHeroInfo_PopupButton ");
        }
        
        updateIconAndProperty();
        
        updateSkill();
    }

    /// <summary>
    /// Calls CreateFormula on the current hero, so heroInfo must be set first.
    /// </summary>
    public void RefreshHeroAvatar() {
        m_heroInfo.CreateFormula();
    }

   

    public void OnClick_Button_Close() {
        // Stops the alpha tween and deactivates its object before the panels are hidden.
        // TweenAllObject must carry a TweenAlpha.
        TweenAllObject.GetComponent<TweenAlpha>().enabled = false;
        TweenAllObject.SetActive(false);

        // The button panel is hidden only if present; this panel is hidden in any case.
        if (PanelRoot.Contains<UIPanel_GaChaHeroInfo_PopupButton>()) {
            PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
        } 

        PanelRoot.Hide(this);
    }

    void OnClick_Skip_Button() {
        // Needs UIPanel_Rooting_Hero_Popup_Show to be registered, because Get is used without a
        // Contains check.
        PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Skip();
    }

    void OnClick_AllSkip_Button() {
        if (PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
            // The skip flag is set on the multi-hero popup before the single-hero reveal closes.
            PanelRoot.Get<UIPanel_Rooting_Heroes_Popup>().bSkip = true;
        }
        PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
    }

    void OnClick_Button() {
        PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
        // The shop popup is offered only when neither it nor the multi-hero popup is open.
        if (!PanelRoot.Contains<Panel_PopupShop>() && !PanelRoot.Contains<UIPanel_Rooting_Heroes_Popup>()) {
            CRMManager.instance.ShowPopupShop();
        }
    }

    public void OnClick_Button_OneMore() {
        // The reveal is closed first in every case. If the button panel is gone, the method then
        // returns without hiding anything.
        PanelRoot.Get<UIPanel_Rooting_Hero_Popup_Show>().OnClick_Button_Close();
        if (!PanelRoot.Contains<UIPanel_GaChaHeroInfo_PopupButton>()) {
            return;
        }
        
        if (null == shopItemInfo) {
            PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
            PanelRoot.Hide(this);
            return;
        }
        // Slot check: heroes owned plus heroes this draw adds. Example: 48 owned and a Quantity of
        // 5 give 53; with 50 slots that is a shortage. If slots are already at HeroSlotCount_Max,
        // only a message is shown. Otherwise the message offers slot extension through
        // OnOpenExtendHeroInven.
        int invenLimit = (int)(Player_Info.instance.HeroList.Count + shopItemInfo.Quantity);
        if ((long)Player_Info.instance.HeroSlotCount < invenLimit) {
            int cur = (int)Player_Info.instance.HeroSlotCount;
            int max = (int)Player_Info.instance.HeroSlotCount_Max;

            if (cur >= max) {
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.NotExtendInven"));
                PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
                PanelRoot.Hide(this);
                return;
            }
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.InvenShortage"),OnOpenExtendHeroInven);
            PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
            PanelRoot.Hide(this);
            return;
        }

        // The gem check runs after the slot check, so a player short on both sees only the slot
        // message. Example: 90 gems against a cost of 100 opens a yes/no prompt leading to the gem
        // shop.
        if ((long)Player_Info.instance.Gem < (oneMore_Cost)) {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
            PanelRoot.Hide(this);
            return;
        }

        // Both panels are hidden before the store starts the new draw.
        PanelRoot.Hide(PanelRoot.Get<UIPanel_GaChaHeroInfo_PopupButton>());
        PanelRoot.Hide(this);
        PanelRoot.Get<UIPanel_Store>().GachaHero_Gem_OK();

    }

   void OnOpenExtendHeroInven() {

        ShopManager.instance.OnOpenExtendHeroInven();

    }

    void OnOpenGemShop() {

        PanelRoot.Get<UIPanel_Store>().OnOpenGemShop();

    }
}
