/*
 * Shows the evolution result when several candidate heroes were produced and lets the player keep
 * one. UpdateSelectHeroList fills the UIItem_Book slots from the evolution panel's
 * EvolutionNewHeroList and preselects the last one; choiceNum holds the current pick and
 * saveChoiceNum the pick at the time the list was built. Assigning heroInfo redraws the avatar,
 * stats, skills, elemental effect and retry buttons. Selecting, or exiting with a changed pick,
 * sends the choice to the server through an encrypted call and registers the returned hero locally
 * before Close tears the panel down. Start turns undo off; Close and OnRandomEvolution turn it
 * back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Evolution_Result_Select_Popup", "Anchor_Center")]
public class UIPanel_Evolution_Result_Select_Popup : MonoBehaviour
{
    /// <summary>
    /// The setter redraws the whole panel through UpdateHeroInfo.
    /// </summary>
    public HeroInfo heroInfo
    {
        get
        {
            return this.m_heroInfo;
        }
        set
        {
            this.m_heroInfo = value;
            this.UpdateHeroInfo();
        }
    }

    /// <summary>
    /// This is the index of the chosen candidate slot; it is sent to the server as a byte, so it
    /// must stay within 0 to 255.
    /// </summary>
    public int ChoiceNum
    {
        get
        {
            return this.choiceNum;
        }
        set
        {
            this.choiceNum = value;
        }
    }

    public bool NoMoreRandomEvolution
    {
        get
        {
            return this.noMoreRandomEvolution;
        }
        set
        {
            this.noMoreRandomEvolution = value;
        }
    }

    private void Awake()
    {
        PanelRoot.Register<UIPanel_Evolution_Result_Select_Popup>(this, null);
    }

    private void onExit()
    {
        // If the pick is still the one preselected by UpdateSelectHeroList, no server call is
        // needed and the panel just closes.
        if (this.choiceNum == this.saveChoiceNum)
        {
            this.Close();
            return;
        }
        base.StartCoroutine(this.Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U());
    }

    private void Start()
    {
        // Undo stays off while this popup is open, so the back action cannot bypass the choice;
        // Close and OnRandomEvolution restore it.
        UndoRoot.UndoEnable = false;
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(true);
        GameObject gameObject = UnityEngine.Object.Instantiate(this.FxPrefab, this.FxTrans.transform.position, Quaternion.identity) as GameObject;
        gameObject.transform.parent = this.FxTrans.transform;
        AudioManager.instance.PlayOneShot(2, "enchant_success_good", true);
    }

    private void UpdateHeroInfo()
    {
        if (this.m_heroInfo == null)
        {
            return;
        }
        // Any open skill description belongs to the previous hero, so it is hidden before the
        // redraw.
        if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
        }
        SceneState_SelectChar.instance.ChangeRenderTargetAvatar(this.m_heroInfo);
        this.targetTexture.SetActive(true);

        int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);

        // A price of 0 for the evolution panel's start class and current phase means no further
        // random retry; the flag is only ever set to true here.
        if (evolutionRendomPrice == 0)
        {
            noMoreRandomEvolution = true;
        }

        if (noMoreRandomEvolution)
        {
            this.Button_ReEvolution.SetActive(false);
            this.Button_ReEvolution_ByTicket.SetActive(false);
            // With the retry buttons hidden, the OK button is centred at x = 0 and keeps its y and
            // z.
            this.Button_ok.transform.localPosition = new Vector3(0.0f, this.Button_ok.transform.localPosition.y, this.Button_ok.transform.localPosition.z);
        }
        else
        {
            this.Button_ReEvolution.SetActive(true);
            this.Button_ReEvolution_ByTicket.SetActive(true);
            this.Label_Price.text = evolutionRendomPrice.ToString();
        }

        // These three steps read recordHeroInfo without a null check; the early return above
        // covers only a null hero.
        this.updateIconAndProperty();
        this.updateSkill();
        this.updateFX();
    }

    private void updateIconAndProperty() //아이콘과 프로퍼티 업데이트
    {
        this.JobNType.SetActive(true);
        this.targetTexture.SetActive(true);
        this.classIcon.SetHeroClass(this.m_heroInfo.recordHeroInfo, 0);
        this.typeIcon.HeroType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        this.jobIcon.JobType = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
        this.label_Job_Value.text = this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
        this.label_LvnName.text = "[ffff00]Lv." + this.m_heroInfo.lv.ToString() + "[-] " + this.m_heroInfo.Name;
        this.label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;

        // A positive enchant level is shown with a plus sign, for example 3 becomes "+3"; 0 or
        // less leaves the label empty.
        if (0 < (int)this.m_heroInfo.enchant_lv)
        {
            this.label_HeroViewStrengthen.text = "+" + this.m_heroInfo.enchant_lv.ToString();
        }
        else
        {
            this.label_HeroViewStrengthen.text = string.Empty;
        }

        this.label_Hp_Value.text = this.m_heroInfo.HpMax.ToString();
        this.label_Strength_Value.text = this.m_heroInfo.AttackPower.ToString();
        this.label_Defense_Value.text = this.m_heroInfo.DefensivePower.ToString();
        this.label_MagicStrength_Value.text = this.m_heroInfo.MagicPower.ToString();
        this.label_MagicDefense_Value.text = this.m_heroInfo.MagicDefensivePower.ToString();
        // Shows the hero's level cap with a "Lv." prefix, for example LvMax 60 becomes "Lv.60".
        this.MaxLV_Value.text = "Lv." + this.m_heroInfo.LvMax.ToString();
    }

    private void updateFX()
    {
        // The previous element effect is destroyed at once, so repeated hero assignments never
        // leave two effects behind.
        if (null != this.Fx_UI)
        {
            UnityEngine.Object.DestroyImmediate(this.Fx_UI);
            this.Fx_UI = null;
        }

        // Classes 4, 5 and 6 map to prefab indexes 1, 2 and 3, and every other class maps to 0;
        // each element list needs four entries when those classes occur.
        int char_class = 0;
        if ((int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 4)
        {
            char_class = 1;
        }
        else if ((int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 5)
        {
            char_class = 2;
        }
        else if ((int)this.m_heroInfo.recordHeroInfo.HeroDescInfo.Class == 6)
        {
            char_class = 3;
        }

        // For example, a Fire hero of class 5 spawns FireFXPreabs[2]; a type other than these four
        // leaves Fx_UI null, so no effect is shown.
        switch (this.m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
        {
            case Hero_Formula_Info.eType.Ice:
                this.Fx_UI = UnityEngine.Object.Instantiate(IceFXPreabs[char_class], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Fire:
                this.Fx_UI = UnityEngine.Object.Instantiate(FireFXPreabs[char_class], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Electric:
                this.Fx_UI = UnityEngine.Object.Instantiate(ElectricFXPreabs[char_class], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
            case Hero_Formula_Info.eType.Earth:
                this.Fx_UI = UnityEngine.Object.Instantiate(EarthFXPreabs[char_class], this.FxTrans_2.transform.position, Quaternion.identity) as GameObject;
                break;
        }

        if (this.Fx_UI != null)
        {
            this.Fx_UI.transform.parent = this.FxTrans_2.transform;
        }
    }

    private void updateSkill() //스킬 업데이트
    {
        // A hero without a leader or tag skill shows a red localized "none" text in place of the
        // name and an empty description.
        if (this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null)
        {
            this.label_LeaderSkillName_Value.text = this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
            this.label_LeaderSkillDesc_Value.text = this.m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
        }
        else
        {
            this.label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            this.label_LeaderSkillDesc_Value.text = string.Empty;
        }

        if (this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null)
        {
            this.label_TagSkillName_Value.text = this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
            this.label_TagSkillDesc_Value.text = this.m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
        }
        else
        {
            this.label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
            this.label_TagSkillDesc_Value.text = string.Empty;
        }

        // Every preview slot is cleared and hidden first, so slots left over from the previous
        // hero do not stay visible.
        foreach (var skill in SkillPreviewList)
        {
            skill.sprite_Skill.spriteName = string.Empty;
            skill.sprite_Skill.gameObject.SetActive(false);
            skill.sprite_Skill_BG.gameObject.SetActive(false);
            skill.SkillName = string.Empty;
            skill.SkillDesc = string.Empty;
        }

        // Slot index matches skill index, so a skill with no record leaves its slot hidden and the
        // remaining skills keep their positions.
        for (int index = 0; index < this.m_heroInfo.recordHeroInfo.HeroSkillList.Length; ++index)
        {
            if (this.m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo != null)
            {
                // When the hero has more skills than preview slots, the method stops at the first
                // skill with a record but no slot.
                if (SkillPreviewList.Count <= index)
                {
                    return;
                }

                SkillPreviewList[index].sprite_Skill.gameObject.SetActive(true);
                SkillPreviewList[index].sprite_Skill_BG.gameObject.SetActive(true);
                SkillPreviewList[index].sprite_Skill.spriteName = this.m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.SpriteName;
                // The name gets the MP cost appended: the skill name, "(", the localized MP label,
                // ":", the cost and ")".
                SkillPreviewList[index].SkillName = this.m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + this.m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.RequireMp.ToString() + ")";
                SkillPreviewList[index].SkillDesc = this.m_heroInfo.recordHeroInfo.HeroSkillList[index].recordSkillInfo.Description;
            }
        }
    }

    /// <summary>
    /// The index starts at 1, so skill icon 1 reads SkillPreviewList[0]; tapping the icon whose
    /// description is already open hides that description instead.
    /// </summary>
    private void showSpriteSkill(int index)
    {
        //하이드 조건
        if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>() && index == PanelRoot.Show<UIPanel_SkillDesc_Evolution_Result_Popup>().SkillNum)
        {
            PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
            return;
        }
        //쇼 조건
        UIPanel_SkillDesc_Evolution_Result_Popup skill_desc_ui = PanelRoot.Show<UIPanel_SkillDesc_Evolution_Result_Popup>();
        skill_desc_ui.label_Name.text = SkillPreviewList[index - 1].SkillName;
        skill_desc_ui.label_Desc.text = SkillPreviewList[index - 1].SkillDesc;
        // SkillNum records which icon opened the popup, and the toggle check above compares
        // against it.
        skill_desc_ui.SkillNum = index;
    }

    private void OnClick_Sprite_Skill_1()
    {
        this.showSpriteSkill(1);
    }

    private void OnClick_Sprite_Skill_2()
    {
        this.showSpriteSkill(2);
    }

    private void OnClick_Sprite_Skill_3()
    {
        this.showSpriteSkill(3);
    }

    private void OnClick_Button_HeroDetailInfo()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        if (this.m_heroInfo != null)
        {
            // The detail panel is told it shows a hero before the hero is assigned to it.
            PanelRoot.Show<UIPanel_Detail>().isHeroDetail = true;
            PanelRoot.Get<UIPanel_Detail>().heroInfo = this.m_heroInfo;
        }
    }

    private void OnClick_Button_Select()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // bSelectHero stops a second choice request while one is running; it is cleared on every
        // failure path and in Close.
        if (this.bSelectHero)
        {
            return;
        }
        this.bSelectHero = true;
		
		
        base.StartCoroutine(this.Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U());
    }

    public IEnumerator Coroutine_P_CHARACTER_EVOLUTION_CHOICE_U()
    {
        // Touch input stays off for the whole request and is turned back on before every exit from
        // this coroutine.
        Player_Info.instance.useTouch(false);

        HeroInfo newHero = PanelRoot.Get<UIPanel_Evolution>().NewHeroInfo;

        // Without a new hero there is nothing to submit, so the coroutine undoes its locks and
        // stops without closing the panel.
        if (newHero == null)
        {
            Player_Info.instance.useTouch(true);
            bSelectHero = false;

            yield break;
        }

        WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        // The typed service method and the raw begin and end calls are wrapped into delegates for
        // CryptoFacade, which encrypts the input and runs the request as a coroutine.
        CryptoFacade.serviceMethod<o_character_evolution_choice_u, i_character_evolution_choice_u> serviceMethod = new CryptoFacade.serviceMethod<o_character_evolution_choice_u, i_character_evolution_choice_u>(webFacade.Service.P_CHARACTER_EVOLUTION_CHOICE_U);
        CryptoFacade.encryptServiceMethod encryptServiceMethod = new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW_GAME);
        CryptoFacade.encryptServiceMethodEnd encryptServiceMethodEnd = new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW_GAME);
        i_character_evolution_choice_u input = new i_character_evolution_choice_u();
        input.i_user_no = Player_Info.instance.User_no;
        input.i_char_index = newHero.index;
        input.i_char_no = newHero.char_no;
        // The cast keeps only the low 8 bits of choiceNum, so values above 255 would wrap.
        input.i_choice_no = (byte)this.choiceNum;

        CoroutineExention.Coroutine<o_character_evolution_choice_u> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_evolution_choice_u, i_character_evolution_choice_u, Game>(webFacade, serviceMethod, encryptServiceMethod, encryptServiceMethodEnd, input);
        yield return arEncrypt.coroutine;

        o_character_evolution_choice_u output = arEncrypt.Value;

        // A non-zero result means the server refused; the panel stays open so the player can try
        // again after the error handler runs.
        if (output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            bSelectHero = false;

            yield return RootScript.HandleLogicErrorWebService(output);

            yield break;
        }

        CreateHeroDesc desc = new CreateHeroDesc();

        desc.Clear();

        // The hero is rebuilt from the char_no and index returned by the server, at level 1.
        desc.char_no = output.o_char_no;
        desc.char_index = output.o_char_index;
        desc.char_level = 1;

        HeroInfo newHeroInfo = Player_Info.instance.CreateUpdateHeroInfo(desc);
        // If the local hero could not be created, the illustration and CRM steps are skipped, but
        // the panel still closes.
        if (newHeroInfo != null)
        {
            newHeroInfo.new_hero = true;
            newHeroInfo.event_skill = Player_Info.instance.Buff_UI_Mgr.GetEventHeroBuffSKill(newHeroInfo.index);

            int[] heroIndex = { output.o_char_index };
            // The illustration for the new index is loaded and awaited before the CRM hero is set.
            yield return StartCoroutine(Player_Info.instance.Coroutine_UpdateIllust(heroIndex));

            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.Evolution, newHeroInfo);
        }

        Player_Info.instance.useTouch(true);

        this.Close();
    }

    private void Close()
    {
        // Close undoes everything this popup set up: the effect, any skill description, the
        // preview lights, the avatar, the render texture, the selection lock and the undo switch.
        if (null != this.Fx_UI)
        {
            UnityEngine.Object.DestroyImmediate(this.Fx_UI);
            this.Fx_UI = null;
        }
        if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
        }
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        this.targetTexture.SetActive(false);
        // The shop popup runs as a coroutine on this component, unlike the other result popup,
        // which calls ShowPopupShop directly.
        StartCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
        SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().OnCloseEvolution();
        this.bSelectHero = false;
        UndoRoot.UndoEnable = true;

        PanelRoot.Hide(this);
    }

    private void OnClick_Button_RetryByGem()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        int evolutionRendomPrice = PanelRoot.Get<UIPanel_Evolution>().GetEvolutionRendomPrice(PanelRoot.Get<UIPanel_Evolution>().StartEvolutionClass, PanelRoot.Get<UIPanel_Evolution>().CurrentPhase);

        // Gem is widened to a signed 64-bit value for the comparison; for example 50 gems against
        // a price of 100 opens the buy-gems prompt.
        if ((long)(ulong)Player_Info.instance.Gem < evolutionRendomPrice)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), this.OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));

            return;
        }

        string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomWanning"), evolutionRendomPrice);
        // The payment mode is stored on the evolution panel, where OnRandomEvolution reads it
        // back.
        PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = true;
        PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage(message, evolutionRendomPrice, this.OnRandomEvolution, null, string.Empty, string.Empty);
    }

    private void OnClick_Button_RetryByTicket()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // Passes only when at least one ticket is owned.
        if (1u > Player_Info.instance.RandomEvolutionTicket)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketNotOwnConfirm"), null);

            return;
        }

        string message = string.Format(LocaleString.Find("Lobby.TeamSetting.HeroEvolution.RandomTicketWanning"));
        PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem = false;
        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(message, 0, UIPanel_Message_YesNo_UseGoods.Type.eRandomEvolutionTicket, this.OnRandomEvolution, null, string.Empty, string.Empty);
    }

    private void OnRandomEvolution()
    {

        // Clears this popup's effect, description, lights and avatar before the retry builds a new
        // result, but skips the shop popup and the select-character close notice that Close sends.
        if (null != this.Fx_UI)
        {
            UnityEngine.Object.DestroyImmediate(this.Fx_UI);
            this.Fx_UI = null;
        }
        if (PanelRoot.Contains<UIPanel_SkillDesc_Evolution_Result_Popup>())
        {
            PanelRoot.Hide<UIPanel_SkillDesc_Evolution_Result_Popup>();
        }
        RootScript.Get<LobbyBGRoot>().ShowPreviewLights(false);
        SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        this.targetTexture.SetActive(false);

        // The retry gets the current hero and the payment mode stored by the retry button handler.
        PanelRoot.Get<UIPanel_Evolution>().OnEvolution_RETRY(this.m_heroInfo, PanelRoot.Get<UIPanel_Evolution>().IsrandomEvolutionUseGem);
        PanelRoot.Hide(this);

        UndoRoot.UndoEnable = true;

        PanelRoot.Hide(this);
    }

    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    public void UpdateSelectHeroList()
    {
        // hide current list
        foreach (UIItem_Book evolutionHero in this.evolutionHeroList)
        {
            evolutionHero.gameObject.SetActive(false);
        }

        // draw updted list
        int index = 0;

        foreach (HeroInfo evolutionNewHero in PanelRoot.Get<UIPanel_Evolution>().EvolutionNewHeroList)
        {
            // Candidates beyond the number of slots are skipped.
            if (index < this.evolutionHeroList.Count)
            {
                this.evolutionHeroList[index].gameObject.SetActive(true);
                // Each shown candidate starts unchosen; the last one is marked below.
                evolutionNewHero.choiced = false;
                this.evolutionHeroList[index].herobookInfo = evolutionNewHero;
                this.evolutionHeroList[index].UpdateInfo();

                index++;
            }
        }

        // The last candidate is preselected, for example 3 candidates give choiceNum 2; at least
        // one candidate with a slot is required.
        this.saveChoiceNum = this.choiceNum = PanelRoot.Get<UIPanel_Evolution>().EvolutionNewHeroList.Count - 1;
        this.evolutionHeroList[this.choiceNum].herobookInfo.choiced = true;
        this.evolutionHeroList[this.choiceNum].Update_Item_Selection();
    }

    public void ClearAllChoicedEvolutionNewHeroList()
    {
        foreach (UIItem_Book evolutionHero in this.evolutionHeroList)
        {
            // Only visible slots are cleared, since hidden slots may still point at an earlier
            // list.
            if (evolutionHero.gameObject.activeSelf)
            {
                evolutionHero.herobookInfo.choiced = false;
                evolutionHero.Update_Item_Selection();
            }
        }
    }

    /// <summary>
    /// One entry per skill position, filled by updateSkill and read by showSpriteSkill.
    /// </summary>
    public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

    /// <summary>
    /// Element effect prefabs indexed by the class-derived value 0 to 3 computed in updateFX.
    /// </summary>
    public List<GameObject> IceFXPreabs = new List<GameObject>();
    public List<GameObject> FireFXPreabs = new List<GameObject>();
    public List<GameObject> ElectricFXPreabs = new List<GameObject>();
    public List<GameObject> EarthFXPreabs = new List<GameObject>();

    public UILabel label_LvnName;

    public UILabel label_HeroViewStrengthen;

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

    public UILabel MaxLV_Value;

    public UIClassIcon classIcon;

    public UITypeIcon typeIcon;

    public UIJobIcon jobIcon;

    public GameObject JobNType;

    public GameObject FxTrans;

    public GameObject FxPrefab;

    public GameObject FxTrans_2;

    public GameObject Button_ok;

    public GameObject Button_ReEvolution;

    public UILabel Label_Price;

    public GameObject Button_ReEvolution_ByTicket;

    /// <summary>
    /// The element effect currently shown, owned by this popup and destroyed before replacement and
    /// on close or retry.
    /// </summary>
    private GameObject Fx_UI;

    public GameObject targetTexture;

    private HeroInfo m_heroInfo;

    /// <summary>
    /// The pick made by UpdateSelectHeroList; onExit compares against it to decide whether a server
    /// call is needed.
    /// </summary>
    private int saveChoiceNum;

    private int choiceNum;

    bool noMoreRandomEvolution;

    private bool bSelectHero = false;

    [SerializeField]
    private List<UIItem_Book> evolutionHeroList = new List<UIItem_Book>();
}
