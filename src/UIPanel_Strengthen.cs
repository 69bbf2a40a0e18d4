/*
 * Runs the panel where a target hero is enhanced by consuming up to five material heroes, and
 * animates the expected and actual enhancement gauges. The target is assigned through
 * TargetHeroInfo, and Start draws it. Materials enter and leave through InsertMaterialHero,
 * RemoveMaterialHero and OnClick_MaterialSlot. Each of these calls UpdateMaterialHeroInfo, which
 * sums the material exp, predicts the resulting level with GetExpectationEnchantInfo and queues an
 * ExpectationEventValue for Coroutine_Call_ExpectationEvent to animate. The eventStart and
 * eventExit flags and the currentExpectation fields are shared by these coroutines so that one
 * preview runs at a time and each starts where the last one ended. OnClick_Strengthen runs a chain
 * of confirmations that ends in Coroutine_P_CHARACTER_ENCHANT_UD, which calls the server, stores
 * the new level and exp, and plays Coroutine_Strengthen_Event.
 */
using ClientCommon;
using DataBase;
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 캐릭터 강화 관련 UI.
/// 강화와 재료 선택에  대한 UI임.
/// </summary>
[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_Strengthen", "Anchor_Center")]
public class UIPanel_Strengthen : MonoBehaviour
{
    /// <summary>
    /// Enabled only while at least one material is selected; UpdateMaterialHeroInfo and
    /// UpdateTargetHeroInfo switch it.
    /// </summary>
    public UIButton     Button_Strengthen;
    public GameObject   FxTrans;            // FX 생성위치
    public GameObject   Strengthen_UIFxPrefab;    // 강화 성공에 따른 캐릭터 팝업 이펙트
    /// <summary>
    /// Turned on by onShowFinished and off by onHideBegin and exitStrengthen.
    /// </summary>
    public GameObject   FX;                 // 강화 팝업 이펙트

    //TargetHeroSlot, MateriaHeroSlot
    public UIItem_PartySlot     targetHeroSlot;
    public UILabel              Label_targetHeroName;
    /// <summary>
    /// Shows only the most recently added material; the earlier ones appear only as SlotImageList
    /// indicators.
    /// </summary>
    public UIItem_PartySlot     MateriaHeroSlot;
    public UILabel              Label_MateriaHeroName;
    /// <summary>
    /// Text is "(n/5)", where n is the material count.
    /// </summary>
    public UILabel              Label_MaterialCount;
    /// <summary>
    /// Shown instead of MateriaHeroSlot when the material list is empty.
    /// </summary>
    public GameObject           MateriaSlotEmpty;
    //강화관련 정보
    public UILabel      Label_Strengthen_MaxLV;
    /// <summary>
    /// Shows the real level when idle or after a result, and the previewed level while a preview
    /// animation steps through levels.
    /// </summary>
    public UILabel      Label_Strengthen_Lv;
    /// <summary>
    /// Shows the percent of whichever gauge is animating, or the localized max-level text once the
    /// table reports no further level.
    /// </summary>
    public UILabel      Label_expectation_Exp;    
    /// <summary>
    /// Shows the per-material cost at the target's current level times the material count, with
    /// thousands separators.
    /// </summary>
    public UILabel      Label_Strengthen_Gold;

    public UISlider     Progress_Exp_current;               // 현재 경험치 게이지
    public UISlider     Progress_Exp_expectation;           // 예상 경험치 게이지
  
    /// <summary>
    /// Indicators for the materials other than the newest. For five materials, indices 0 to 3 are
    /// switched on, so the list needs at least four entries.
    /// </summary>
    public List<GameObject> SlotImageList = new List<GameObject>();

    /// <summary>
    /// Divided by the number of level steps plus one to give the duration passed to
    /// FixedLoops.SinFactor for each sweep. For example, 2 levels gives 0.8 / 3 ≈ 0.267; same-level
    /// sweeps use 0.8 / 3.
    /// </summary>
    private const float timeFactor = 0.8f;

    // 이벤트 Loop에 의한 연산 후, 이벤트용 정보
    private bool eventStart     = false;
    /// <summary>
    /// Set by Coroutine_ResetTargetProgress. Every preview sweep checks it each step and quits when
    /// it is set. UpdateMaterialHeroInfo clears it before starting a new drain.
    /// </summary>
    private bool eventExit      = false;
   
    /// <summary>
    /// Stats snapshot taken in UpdateTargetHeroInfo, before the server call. It is handed to the
    /// result popup as the "before" values.
    /// </summary>
    private int beforeInfo_Strengthen;
    private int beforeInfo_Hp;
    private int beforeInfo_Strength;
    private int beforeInfo_Defense;
    private int beforeInfo_MagicStrength;
    private int beforeInfo_MagicDefense;

    /// <summary>
    /// Level and exp recorded just before the enhancement request, so the result animation can run
    /// from them to the values the server returns.
    /// </summary>
    private int beforeInfo_enchant_Lv;
    private int beforeInfo_enchant_Exp;
    /// <summary>
    /// Predicted level and exp after consuming every current material; IsExpectationEnchantLvMax
    /// reads the level.
    /// </summary>
    private int ExpectationEnchantLv;
    private int ExpectationEnchantExp;

    // 이벤트에 사용하는 Loop 변수
    private int currentExpectationEnchantLv;
    private int currentExpectationEnchantExp;

    /// <summary>
    /// FIFO queue of preview segments. UpdateMaterialHeroInfo appends, and
    /// Coroutine_Call_ExpectationEvent plays and removes the head.
    /// </summary>
    private List<ExpectationEventValue> ExpectationEventValueList = new List<ExpectationEventValue>();

    private HeroInfo m_TargetHeroInfo;      // 강화 시킬 캐릭터 정보
    public HeroInfo TargetHeroInfo
    { 
        get
        {
            return m_TargetHeroInfo;
        }

        // The setter marks the hero as targeted, so assigning null throws here.
        set
        {
            m_TargetHeroInfo = value;
            m_TargetHeroInfo.targeted = true;
        }
    }

    private List<HeroInfo> m_MaterialHeroInfoList = new List<HeroInfo>();       // 강화 재료로 쓰이는 캐릭터 정보 리스트
    public List<HeroInfo> MaterialHeroInfoList
    {
        get
        { 
            return m_MaterialHeroInfoList; 
        }

        // Replaces the list reference only; no UI refresh happens until an Update method is
        // called.
        set
        {
            m_MaterialHeroInfoList = value;
        }
    }

    /// <summary>
    /// The server's success grade is cast to this in Coroutine_Strengthen_Event to choose the
    /// result effect.
    /// </summary>
    public enum eResult
    {
        eError = 0,
        eSuccess,
        eGreatSuccess,
        eUltraGreatSuccess
    }
    
    private void Awake()
    {
        // panel 등록
        PanelRoot.Register<UIPanel_Strengthen>(this);

        // Undo 조건은 PanelRoot에서 처리
        UndoRoot.StackCommand(this, new UndoRoot.UndoCommand(exitStrengthen));

        // Requires a ShowHidePanel component on the same object; the FX popup follows the panel's
        // show and hide transitions.
        GetComponent<ShowHidePanel>().onShowFinished = onShowFinished;
        GetComponent<ShowHidePanel>().onHideBegin = onHideBegin;
    }

    private void onShowFinished()
    {
        // popup FX 재생
        FX.SetActive(true);
    }

    private void onHideBegin()
    {
        // popup FX 정지
        FX.SetActive(false);
    }

    /// <summary>
    /// Registered as the undo command in Awake. It stops the FX and tells the character-select
    /// receiver that the panel is closing.
    /// </summary>
    private void exitStrengthen()
    {
        FX.SetActive(false);
        RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseStrengthen();
    }

    // Use this for initialization
    private void Start()
    {
        // Both lists are emptied before the first draw, so nothing selected before Start carries
        // into the preview. If the target is still null, UpdateTargetHeroInfo draws nothing.
        m_MaterialHeroInfoList.Clear();
        ExpectationEventValueList.Clear();

        UpdateTargetHeroInfo(true);
    }

    /// <summary>
    /// 강화 레벨업에 필요한 경험치량을 구한다.
    /// </summary>
    /// <param name="i_EnchantExpInfoIndex">경톰치 정보 인덱스</param>
    /// <param name="i_currentEnchant">현재 강화 레벨</param>
    /// <returns></returns>
    public int GetEnchantLevelUpExp(int i_EnchantExpInfoIndex, int i_currentEnchant)
    {
        // Returns 0 when the table has no record for the index. Callers treat a 0 level-up exp as
        // max level, so a missing record also reads as max.
        Record_Hero_EnchantExp_Info enchantExpInfo = (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);

        if (enchantExpInfo != null)
        {
            return enchantExpInfo.GetEnchantLevelUpExp(i_currentEnchant);
        }

        return 0;
    }

    /// <summary>
    /// 강화레벨에서 소모하는 골드를 구한다.
    /// </summary>
    /// <param name="i_EnchantExpInfoIndex">경톰치 정보 인덱스</param>
    /// <param name="i_currentEnchant">현재 강화 레벨</param>
    /// <returns></returns>
    private int GetEnchantCost(int i_EnchantExpInfoIndex, int i_currentEnchant)
    {
        // A missing record gives a cost of 0, which makes the total gold cost 0 for any material
        // count.
        Record_Hero_EnchantExp_Info enchantExpInfo = (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);

        if (enchantExpInfo != null)
        {
            return enchantExpInfo.GetEnchantCost(i_currentEnchant);
        }

        return 0;
    }

    /// <summary>
    /// 현재 강화 레벨에서 강화 재료로 사용시 주는 경험치를 구한다.
    /// </summary>
    /// <param name="i_EnchantMaterialExpInfoIndex">재료 캐릭터의 재료 경험치 정보 인덱스</param>
    /// <param name="i_currentEnchant">재료 캐릭터의 현재 강화 레벨</param>
    /// <returns></returns>
    private int GetEnchantMaterialExp(int i_EnchantMaterialExpInfoIndex, int i_currentEnchant)
    {
        // Looked up by the material hero's own index and enchant level, not the target's; a
        // missing record contributes 0 exp.
        Record_Hero_EnchantMaterial_Exp_Info enchantMaterialExpInfo = (Record_Hero_EnchantMaterial_Exp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Material_Exp_Info", i_EnchantMaterialExpInfoIndex);

        if (enchantMaterialExpInfo != null)
        {
            return enchantMaterialExpInfo.GetEnchantMaterialExp(i_currentEnchant);
        }

        return 0;
    }

    /// <summary>
    /// Predicts the level and exp reached after adding exp. Each level's requirement is subtracted
    /// while the pool covers it; the loop stops when the requirement is 0, or when the next level
    /// reports -1. With no record, both outputs are 0.
    /// </summary>
    private void GetExpectationEnchantInfo(int i_EnchantExpInfoIndex, int i_currentEnchantLv,int i_currentEnchantExp, int i_AddEnchantExp,
                                            out int o_EnchantLv, out int o_EnchantExp)
    {
        Record_Hero_EnchantExp_Info enchantExpInfo = (Record_Hero_EnchantExp_Info)GameKernel.GameDatabase.FindRecord("Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex);

        if (enchantExpInfo != null)
        {
            int currentEnchantLv = i_currentEnchantLv;
            // Example with table values 50 for level 1, 80 for level 2 and 0 for level 3: level 1,
            // exp 30, add 100 gives a pool of 130. Then 50 ≤ 130 gives level 2 with 80 left. Then
            // 80 ≤ 80 gives level 3 with 0 left. The requirement is now 0, so the loop ends at
            // level 3 with exp 0.
            int currentEnchantExp = i_currentEnchantExp +  i_AddEnchantExp;

            int currentEnchantLevelUpExp = enchantExpInfo.GetEnchantLevelUpExp(i_currentEnchantLv);

            while(currentEnchantLevelUpExp <= currentEnchantExp)
            {
                // A 0 requirement stops growth, and any surplus exp stays in the output exp
                // instead of being consumed.
                if (currentEnchantLevelUpExp == 0)
                    break;

                currentEnchantLv++;

                // When the next level reports -1, the level has already been incremented but the
                // exp has not been reduced, so the output keeps the full pool at that level.
                if (enchantExpInfo.GetEnchantLevelUpExp(currentEnchantLv) == -1)
                    break;

                currentEnchantExp -= currentEnchantLevelUpExp;
                currentEnchantLevelUpExp = enchantExpInfo.GetEnchantLevelUpExp(currentEnchantLv);
            }

            o_EnchantLv = currentEnchantLv;
            o_EnchantExp = currentEnchantExp;
        }
        else
        {
            o_EnchantLv = 0;
            o_EnchantExp = 0;
        }
    }


    /// <summary>
    /// 강화 타겟 캐릭터 정보를 업데이트 한다.
    /// </summary>
    public void UpdateTargetHeroInfo(bool i_ProgressUpdate = true)
    {
        // Does nothing when no target has been assigned yet.
        if (m_TargetHeroInfo != null)
        {
            // Snapshot used later as the result popup's before values; it is refreshed on every
            // redraw, including Reset_Strengthen.
            beforeInfo_Strengthen = m_TargetHeroInfo.enchant_lv;
            beforeInfo_Hp = m_TargetHeroInfo.HpMax;
            beforeInfo_Strength = m_TargetHeroInfo.AttackPower;
            beforeInfo_Defense = m_TargetHeroInfo.DefensivePower;
            beforeInfo_MagicStrength = m_TargetHeroInfo.MagicPower;
            beforeInfo_MagicDefense = m_TargetHeroInfo.MagicDefensivePower;

            targetHeroSlot.heroInfo = m_TargetHeroInfo;
            targetHeroSlot.IsEmpty = false;
            targetHeroSlot.UpdateInfo();

            Label_targetHeroName.text = m_TargetHeroInfo.Name;
            // Clears the material name, gold, count and indicators, but not m_MaterialHeroInfoList
            // itself. Reset_Strengthen follows with UpdateMaterialHeroInfo to redraw the material
            // side.
            Label_MateriaHeroName.text = string.Empty;
            Label_Strengthen_Gold.text = "0";

            Label_Strengthen_MaxLV.text = LocaleString.Find("Lobby.HeroExpectationMax") + " : +5";

            // Resets the preview baseline to the real values, so the next queued segment starts
            // from the target's actual state.
            currentExpectationEnchantLv = m_TargetHeroInfo.enchant_lv;
            currentExpectationEnchantExp = m_TargetHeroInfo.enchant_exp;

            foreach (GameObject img in SlotImageList)
            {
                img.SetActive(false);
            }

            Label_MaterialCount.text = "(0/5)";

            if (i_ProgressUpdate)
            {
                // Stops the preview and redraws both gauges at the real exp. Passing false skips
                // this and leaves the gauges as they are.
                StartCoroutine(Coroutine_ResetTargetProgress());
            }

            // Only disables; an existing selection leaves the button state to
            // UpdateMaterialHeroInfo.
            if (m_MaterialHeroInfoList.Count == 0)
            {
                // 재료 캐릭터가 없다면 강화 버튼 비활성화 
                // 이 경우, 강화 퓨즈를 통해 목표 캐릭터만 선택된 상태의 선택 리셋의 경우대에는 비활성화 해야 한다.
                Button_Strengthen.isEnabled = false;
            }
        }
    }


    /// <summary>
    /// 강화 재료 캐릭터 정보를 업데이트 한다.
    /// </summary>
    public void UpdateMaterialHeroInfo(bool i_ProgressUpdate = true)
    {
        // Dereferences m_TargetHeroInfo in both branches, so the target must be set before
        // materials are updated.
        Label_Strengthen_MaxLV.text = LocaleString.Find("Lobby.HeroExpectationMax") + " : +5";

        // 강화 재료 슬롯 정보 업데이트
        if (0 < m_MaterialHeroInfoList.Count)
        {
            // The newest material (last in the list) is the one shown in the large slot.
            int Material_index = m_MaterialHeroInfoList.Count - 1;
            MateriaHeroSlot.gameObject.SetActive(true);
            MateriaSlotEmpty.SetActive(false);
            MateriaHeroSlot.heroInfo = m_MaterialHeroInfoList[Material_index];
            MateriaHeroSlot.IsEmpty = false;
            Label_MateriaHeroName.text = m_MaterialHeroInfoList[Material_index].Name;
            MateriaHeroSlot.UpdateInfo();

            // Cost is priced at the target's current enchant level and multiplied per material.
            // For example, 1000 × 3 materials = 3000, shown as "3,000".
            int EnchantCost = GetEnchantCost(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
            EnchantCost *= m_MaterialHeroInfoList.Count;

            Label_Strengthen_Gold.text = string.Format("{0:#,0}", EnchantCost);
            Label_MaterialCount.text = "(" + m_MaterialHeroInfoList.Count.ToString() + "/5)";

            // One fewer indicator than materials, because the newest material already occupies
            // MateriaHeroSlot. For example, with 3 materials, indices 0 and 1 are on and the rest
            // are off.
            int MaterialHeroCount = m_MaterialHeroInfoList.Count - 1;
            int ii = 0;
            for (; ii < MaterialHeroCount; ++ii)
            {
                SlotImageList[ii].SetActive(true);
            }
            for (; ii < SlotImageList.Count; ++ii)// 개수 업데이트
            {
                SlotImageList[ii].SetActive(false);
            }

            // 강화 재료 슬롯 정보 연산
            int EnchantMaterialExp = 0;
            // Total exp the whole selection would give, summed from every material's own table
            // entry at its own enchant level.
            foreach(HeroInfo heroInfo in m_MaterialHeroInfoList)
            {
              EnchantMaterialExp += GetEnchantMaterialExp(heroInfo.recordHeroInfo.HeroDescInfo.EnchantMaterialExpInfoIndex, heroInfo.enchant_lv);
            }

            ExpectationEnchantLv  = 0;
            ExpectationEnchantExp = 0;

            GetExpectationEnchantInfo(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv, m_TargetHeroInfo.enchant_exp, EnchantMaterialExp,
                                        out ExpectationEnchantLv, out ExpectationEnchantExp);

            //------------------------------
            // 예상 강화 이벤트 리스트에 메세지 삽입
            int currentExpectationEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, ExpectationEnchantLv);
            // The start-side max is taken at the previous preview level, not the real level, so
            // the segment animates from where the last preview stopped.
            int currentBeforeEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, currentExpectationEnchantLv);

            // Each segment goes from the previous preview to the new one, so removing a material
            // produces a downward segment.
            ExpectationEventValue expectationEventValue = new ExpectationEventValue();

            expectationEventValue.curLv = currentExpectationEnchantLv;
            expectationEventValue.curExp = currentExpectationEnchantExp;
            expectationEventValue.curExpMax = currentBeforeEnchantLevelUpExp;

            expectationEventValue.TargetLv = ExpectationEnchantLv;
            expectationEventValue.TargetExp = ExpectationEnchantExp;
            expectationEventValue.TargetExpMax = currentExpectationEnchantLevelUpExp;

            ExpectationEventValueList.Add(expectationEventValue);

            // Advances the baseline now, before the animation runs, so that a quick second change
            // queues its segment from this predicted state.
            currentExpectationEnchantLv = ExpectationEnchantLv;
            currentExpectationEnchantExp = ExpectationEnchantExp;

            // 예상 강화 이벤트 루틴 시작
            if (eventStart == false)
            {
                // Must be cleared before the drain starts, or a flag left over from a reset would
                // end the first sweep immediately.
                eventExit = false;

                StartCoroutine(Coroutine_Call_ExpectationEvent());
            }
            //-------------------

            // 해당 정보가 있으면, Enable
            Button_Strengthen.isEnabled = true;
        }
        else
        {
            // 강화버튼 Disable
            Button_Strengthen.isEnabled = false;

            // 재료 캐릭터 삭제 했을 경우 강화 재료 슬롯 정보 초기화
            MateriaHeroSlot.heroInfo = null;
            MateriaHeroSlot.IsEmpty = true;
            MateriaHeroSlot.gameObject.SetActive(false);
            MateriaSlotEmpty.SetActive(true);
            ExpectationEnchantLv = 0;
            ExpectationEnchantExp = 0;
            
            // With no materials, the preview baseline returns to the target's real level and exp.
            currentExpectationEnchantLv = m_TargetHeroInfo.enchant_lv;
            currentExpectationEnchantExp = m_TargetHeroInfo.enchant_exp;

            Label_MateriaHeroName.text = string.Empty;
            Label_Strengthen_Gold.text = "0";
            Label_MaterialCount.text = "(0/5)";

            if (i_ProgressUpdate)
            {
                StartCoroutine(Coroutine_ResetTargetProgress());
            }
        }
    }

    /// <summary>
    /// Plays queued segments one at a time. It waits for each to finish before removing it, and
    /// between segments it stops if eventExit is set.
    /// </summary>
    public IEnumerator Coroutine_Call_ExpectationEvent()
    {
        eventStart = true;

        while (ExpectationEventValueList.Count > 0)
        {
            if (eventExit == true)
                yield break;

            // The head entry stays in the list while it plays, so Count stays above zero and
            // UpdateMaterialHeroInfo does not start another drain.
            yield return StartCoroutine(Coroutine_ExpProgressExpExpectationEvent(ExpectationEventValueList[0].curLv, ExpectationEventValueList[0].curExp, ExpectationEventValueList[0].curExpMax,
                                                                                  ExpectationEventValueList[0].TargetLv, ExpectationEventValueList[0].TargetExp, ExpectationEventValueList[0].TargetExpMax));
            ExpectationEventValueList.RemoveAt(0);
        }

        // Reached only when the queue drained normally; the eventExit path leaves through yield
        // break before this.
        ExpectationEventValueList.Clear();

        eventStart = false;
    }

	// 바로 이벤트 실행하지 않을 경우
	public IEnumerator Coroutine_ResetTargetProgress()
	{
		// Halts the preview and redraws the gauges at the target's real exp.
		StopCoroutine("Coroutine_Call_ExpectationEvent");
		StopCoroutine("Coroutine_ExpProgressExpExpectationEvent");
		
		// Running sweeps check this flag on every step, so they quit at their next step.
		eventExit   = true;
		
		// Waits one fixed step so that sweeps still running can see eventExit before eventStart is
		// cleared.
		yield return new WaitForFixedUpdate();
		
		eventStart  = false;
		
		// The guard comes after the flags are set, so even without a target the preview is halted.
		if (m_TargetHeroInfo == null)
			yield break;
		
		Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + m_TargetHeroInfo.enchant_lv.ToString();
		
		int iEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
		
		float fCur = 0;
		// 강화 최고 레벨 체크
		int percent = 0;
		// A 0 requirement means the target is at max level: the current gauge is full, the max
		// text is shown, and the expectation gauge is left unchanged.
		if (iEnchantLevelUpExp == 0)
		{
			Progress_Exp_current.sliderValue = 1.0f;
			Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + m_TargetHeroInfo.enchant_lv.ToString();
			Label_expectation_Exp.text = LocaleString.Find("Lobby.HeroExpectationMaxOK");
			yield break;
		}
		else if (iEnchantLevelUpExp != -1)
		{
			// For example, exp 40 with a requirement of 160 gives 0.25, shown as "25%". A
			// requirement of -1 skips this, leaving fCur at 0.
			fCur = (float)m_TargetHeroInfo.enchant_exp / (float)iEnchantLevelUpExp;
			percent     = (int)(fCur * 100f);
		}
		
		// No exp, or a -1 requirement, empties both gauges and shows "0%".
		if (fCur == 0)
		{
			Progress_Exp_current.sliderValue  = 0;
			Progress_Exp_expectation.sliderValue = 0;
			Label_expectation_Exp.text = percent.ToString()+"%";
			yield break;
		}
		
		// Both gauges get the same value, so no preview band shows beyond the current exp.
		Progress_Exp_current.sliderValue = fCur;
		Progress_Exp_expectation.sliderValue = fCur;
		percent     = (int)(Progress_Exp_current.sliderValue * 100f);
		Label_expectation_Exp.text = percent.ToString()+"%";
	}

    /// <summary>
    /// ExpectationEventValue 리스트에 들어있는 정보에 의한 각 강화 정보 이벤트를 출력한다.
    /// </summary>
    public IEnumerator Coroutine_ExpProgressExpExpectationEvent(int i_curLv, int i_curExp, int i_curExpMax, int i_TargetLv, int i_TargetExp, int i_TargetExpMax)
    {
        int percent   = 0;
        float fCur     = 0;
        bool curExpHide = false;

        // 강화 후 레벨업 예상 이벤트
        if (i_curLv < i_TargetLv)
        {
            // Adding one keeps time non-zero and gives one extra share for the final fill sweep.
            // For example, 1 level gives 0.8 / 2 = 0.4 per sweep.
            float devid = (i_TargetLv - i_curLv);
            // GD - Exception : (i_TargetLv - i_curLv) == 0 일 경우 time이 0이 되어 Loop 문이 종료됨.
            devid++;
            float time = timeFactor / devid;

            int curlv = i_curLv;

            float curExpValue = (float)i_curExp / (float)i_curExpMax;

            while (curlv < i_TargetLv)
            {
                foreach (float factor in FixedLoops.SinFactor(time))
                {
                    if (eventExit == true)
                        yield break;

                    // With factor 0 this is the start fraction, and with 1 it is a full bar, so
                    // each level sweep fills the rest of the gauge.
                    Progress_Exp_expectation.sliderValue = curExpValue +(factor * (1.0f-curExpValue)); 
                    percent = (int)(Progress_Exp_expectation.sliderValue * 100f);
                    Label_expectation_Exp.text = percent.ToString()+"%";

                    yield return new WaitForFixedUpdate();
                }

                curlv++;

                // Only after the first level is crossed does later filling start from an empty
                // bar, and the real-exp gauge is handled only once.
                if (curExpHide == false)
                {
                    curExpHide = true;
                    curExpValue = 0;

                    float value = Progress_Exp_current.sliderValue;

                    // A 0 TargetExpMax means the prediction reaches max level. Gaining exactly one
                    // level then keeps the current gauge; gaining more levels empties it.
                    if (i_TargetExpMax == 0)
                    {
                        int iTemp = i_TargetLv - i_curLv;

                        if (iTemp == 1)
                            Progress_Exp_current.sliderValue = value;
                        else
                            Progress_Exp_current.sliderValue = 0;
                    }
                    else
                    {
                        // The preview level is now above the real level, so the real-exp gauge is
                        // emptied to leave the preview band visible.
                        Progress_Exp_current.sliderValue = 0;
                    }
                }
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + curlv.ToString();
            }

            yield return new WaitForFixedUpdate();

            // 예상 강화 레벨업 이벤트 종료

            // 강화 최고 레벨 체크
                if (i_TargetExpMax == 0)
                {
                    // The prediction ends at max level, so the bar stays full with the max text
                    // and no final fill sweep runs.
                    Progress_Exp_expectation.sliderValue = (1.0f) ;
                    Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + curlv.ToString();
                    Label_expectation_Exp.text = LocaleString.Find("Lobby.HeroExpectationMaxOK");
                    yield break;
                }
                else if (i_TargetExpMax != -1)
                {
                    // Fraction of the predicted level already earned; a -1 max leaves fCur at 0.
                    fCur = (float)i_TargetExp / (float)i_TargetExpMax;
                    percent = (int)(fCur * 100f);
                }
            
            foreach (float factor in FixedLoops.SinFactor(time))
            {
                if (eventExit == true)
                    yield break;

                // Fills from empty up to fCur for the predicted level.
                Progress_Exp_expectation.sliderValue = (factor * fCur);
                percent = (int)(Progress_Exp_expectation.sliderValue * 100f);
                Label_expectation_Exp.text = percent.ToString()+"%";
                yield return new WaitForFixedUpdate();
            }
        }
        else if (i_curLv > i_TargetLv)
        {
            // Same duration rule as the rising branch: levels to drop plus one.
            float devid = (i_curLv - i_TargetLv);
            // GD - Exception : (i_curLv - _targetLv) == 0 일 경우 time이 0이 되어 Loop 문이 종료됨.
            devid++;
            float time = timeFactor / devid;

            int curlv = i_curLv;
            float curExpValue = (float)i_curExp / (float)i_curExpMax;

            // A 0 start max means the previous preview was at max level, so the bar starts full
            // and one level is stepped down at once.
            if (i_curExpMax == 0)
            {
                curExpValue = 1.0f;
                curlv--;                    

                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + curlv.ToString();
            }

            // 예상 강화 레벨다운 이벤트 시작
            while (curlv > i_TargetLv)
            {
                foreach (float factor in FixedLoops.SinFactor(time))
                {
                    if (eventExit == true)
                        yield break;

                    // With factor 0 this is curExpValue, and with 1 it is zero, so each level
                    // drains the gauge.
                    float fv = ((1.0f - factor) * curExpValue);
                    Progress_Exp_expectation.sliderValue = fv;
                    percent = (int)(Progress_Exp_expectation.sliderValue * 100f);
                    Label_expectation_Exp.text = percent.ToString()+"%";

                    yield return new WaitForFixedUpdate();
                }

                curlv--;
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + curlv.ToString();
            }

            yield return new WaitForFixedUpdate();
            // 예상 강화 레벨다운 이벤트 종료

            // 강화 최고 레벨 체크
            if (i_TargetExpMax != -1)
            {
                // Fraction of the lower predicted level; a -1 max leaves fCur at 0.
                fCur = (float)i_TargetExp / (float)i_TargetExpMax;
                percent = (int)(fCur * 100f);
            }

            // Back at the real level, the real-exp gauge, emptied on the way up, is restored to
            // the target's actual fraction.
            if(m_TargetHeroInfo.enchant_lv == curlv )
            {
                int iCurEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);           
                float fCurExp = (float)m_TargetHeroInfo.enchant_exp / (float)iCurEnchantLevelUpExp;
                Progress_Exp_current.sliderValue = fCurExp;
            }

            foreach (float factor in FixedLoops.SinFactor(time))
            {
                if (eventExit == true)
                    yield break;

                // With factor 0 this is a full bar, and with 1 it is fCur, so the final sweep
                // drains from full to the predicted fraction.
                Progress_Exp_expectation.sliderValue = ((1.0f- factor) * (1.0f - fCur)) + fCur;
                percent = (int)(Progress_Exp_expectation.sliderValue * 100f);
                Label_expectation_Exp.text = percent.ToString()+"%";
                yield return new WaitForFixedUpdate();
            }
        }
        else if (i_curLv == i_TargetLv)
        {
                // The level does not change, so only the exp fraction moves.
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + i_curLv.ToString();

                // 강화 최고 레벨 체크
                if (i_TargetExpMax == 0)
                {
                    // The prediction is at max level: a full bar and the max text, with no sweep.
                    Progress_Exp_expectation.sliderValue = (1.0f) ;                    
                    Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroExpectation") + " : +" + i_curLv.ToString();
                    Label_expectation_Exp.text = LocaleString.Find("Lobby.HeroExpectationMaxOK");
                    yield break;
                }
                else if (i_TargetExpMax != -1)
                {
                    fCur = (float)i_TargetExp / (float)i_TargetExpMax;
                    percent = (int)(fCur * 100f);
                }

                // Start fraction at the unchanged level, taken from the previous preview's exp and
                // max.
                float curExpValue = (float)i_curExp / (float)i_curExpMax;

                float time = timeFactor / 3f;

                // 대상자 레벨이 변하지 않은 경우로 예상 강화가 딱 맞아 변경되는 값이 없을 경우.
                foreach (float factor in FixedLoops.SinFactor(time))
                {
                    if (eventExit == true)
                        yield break;

                    // With factor 0 this is curExpValue, and with 1 it is fCur, so the gauge moves
                    // either up or down to the new fraction.
                    Progress_Exp_expectation.sliderValue = curExpValue + (factor * (fCur - curExpValue));                    
                    percent = (int)(Progress_Exp_expectation.sliderValue * 100f);
                    Label_expectation_Exp.text = percent.ToString()+"%";
                    yield return new WaitForFixedUpdate();
                }
            }       
    }

    /// <summary>
    /// 강화 확인시 강화 결과 이벤트.  강화 결과에 따라 보여줘야 하는 정보. 현재 레벨, 이펙트 등.
    /// </summary>
    public IEnumerator Coroutine_ExpProgressExpEvent()
    {
        if (m_TargetHeroInfo == null)
            yield break;

        // Clears the preview band so only the real gauge animates.
        Progress_Exp_expectation.sliderValue = 0;

        // Requirement at the new level, used for the final fraction and the max check. The next
        // line takes the requirement at the old level for the start fraction.
        int iEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
        int iBeforeEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, beforeInfo_enchant_Lv);


        int percent = 0;
        float fCur = 0;

        // 강화 후 레벨업 이펙트
        if (beforeInfo_enchant_Lv < m_TargetHeroInfo.enchant_lv)
        {
            // Levels gained plus one. For example, +2 levels gives 0.8 / 3 ≈ 0.267 per sweep.
            float devid = (m_TargetHeroInfo.enchant_lv - beforeInfo_enchant_Lv);
            // GD - Exception : (_targetInfo.enchant_lv - beforeInfo_enchant_Lv) == 0 일 경우 time이 0이 되어 Loop 문이 종료됨.
            devid++;
            float time = timeFactor / devid;
            bool curExpHide = false;
            int curlv = beforeInfo_enchant_Lv;
            float curExpValue = (float)beforeInfo_enchant_Exp / (float)iBeforeEnchantLevelUpExp;

            while (curlv < m_TargetHeroInfo.enchant_lv)
            {
                foreach (float factor in FixedLoops.SinFactor(time))
                {
                    // Fills the gauge from the start fraction to full for each level crossed;
                    // after the first level the start is 0.
                    Progress_Exp_current.sliderValue = curExpValue  + (factor * (1.0f  - curExpValue));
                    percent = (int)(Progress_Exp_current.sliderValue * 100f);
                    Label_expectation_Exp.text = percent.ToString()+"%";
                    yield return new WaitForFixedUpdate();
                }

                curlv++;
                if (!curExpHide)
                {
                    curExpHide = true;
                    curExpValue = 0;
                }
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + curlv.ToString();
            }

            yield return new WaitForFixedUpdate();

            // 강화 최고 레벨 체크
            if (iEnchantLevelUpExp == 0)
            {
                Progress_Exp_current.sliderValue = (1.0f);
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + curlv.ToString();
                Label_expectation_Exp.text = LocaleString.Find("Lobby.HeroExpectationMaxOK");
                yield break;
            }
            else if (iEnchantLevelUpExp != -1)
            {
                fCur = (float)m_TargetHeroInfo.enchant_exp / (float)iEnchantLevelUpExp;
                percent = (int)(fCur * 100f);
            }
            
            // 타겟 강화 정보
            // 현재 강화단계 경험치 : (float)m_TargetHeroInfo.enchant_exp / (float)iEnchantLevelUpExp;
            foreach (float factor in FixedLoops.SinFactor(time))
            {
                // Final sweep from empty to the new fraction at the new level.
                Progress_Exp_current.sliderValue = (factor * fCur);
                percent = (int)(Progress_Exp_current.sliderValue * 100f);
                Label_expectation_Exp.text = percent.ToString()+"%";
                yield return new WaitForFixedUpdate();
            }
        }
        // 강화 후 레벨업은 발생 하지 않은 상황
        else if (beforeInfo_enchant_Lv == m_TargetHeroInfo.enchant_lv)
        {
            Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + beforeInfo_enchant_Lv.ToString();

            // 강화 최고 레벨 체크
            if (iEnchantLevelUpExp == 0)
            {
                Progress_Exp_current.sliderValue = (1.0f);
                Label_Strengthen_Lv.text = LocaleString.Find("Lobby.HeroCurrentStrengthenLv") + " : +" + m_TargetHeroInfo.enchant_lv.ToString();
                Label_expectation_Exp.text = LocaleString.Find("Lobby.HeroExpectationMaxOK");
                yield break;
            }
            else if (iEnchantLevelUpExp != -1)
            {
                // Fraction after the enhancement at the same level, used as the sweep's end point.
                fCur = (float)m_TargetHeroInfo.enchant_exp / (float)iEnchantLevelUpExp;
                percent = (int)(fCur * 100f);
            }

            float curExpValue = (float)beforeInfo_enchant_Exp / (float)iBeforeEnchantLevelUpExp;

            float time = timeFactor / 3f;

            // 대상자 레벨이 변하지 않은 경우로 강화 딱 맞아 변경되는 값이 없을 경우.
            foreach (float factor in FixedLoops.SinFactor(time))
            {
                // Moves from the old fraction to the new one at a fixed duration of 0.8 / 3.
                Progress_Exp_current.sliderValue = curExpValue + (factor * (fCur - curExpValue));
                
                percent = (int)(Progress_Exp_current.sliderValue * 100f);
                Label_expectation_Exp.text = percent.ToString()+"%";
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// 선택한 강화 재료 슬롯창을 클릭했을 때 실행된다.
    /// 마지막 재료를 취소한다.
    /// </summary>
    public void OnClick_MaterialSlot()
    {
        // An empty list makes the click do nothing.
        if (0 < m_MaterialHeroInfoList.Count)
        {
            int Material_index = m_MaterialHeroInfoList.Count - 1;
            // Clears the hero's selection flags before removal, and then the inventory list is
            // refreshed so the hero shows as available again.
            m_MaterialHeroInfoList[Material_index].selected = false; // 재료 돌려놓기.
            m_MaterialHeroInfoList[Material_index].choiced = false; // 재료 돌려놓기.
            m_MaterialHeroInfoList.RemoveAt(Material_index);
            PanelRoot.Get<UIPanel_MaterialInventory>().UpdateStateHeroList();
            // Redraws with gauge reset enabled, so the preview animates the drop caused by the
            // removal.
            UpdateMaterialHeroInfo();
        }
    }

    /// <summary>
    /// Redraws both sides without starting Coroutine_ResetTargetProgress, so the gauges drawn by
    /// the result animation are left as they are.
    /// </summary>
    public void Reset_Strengthen()
    {
        // 강화 정보 초기화
        UpdateTargetHeroInfo(false);
        UpdateMaterialHeroInfo(false);
    }

    /// <summary>
    /// Checks run in order: target at max level, gold, material class above the target's, material
    /// class above 4, then runes. Only the first failing class check prompts; answering Yes goes
    /// straight to the rune check.
    /// </summary>
    public void OnClick_Strengthen()
    {
        // Returns at once if TryLock fails.
        if (!UITouchBlocker.TryLock())
            return;

        // 강화시킬 캐릭터가 없을 경우
        if (0 >= m_MaterialHeroInfoList.Count)
            return;

        int iEnchantLevelUpExp = GetEnchantLevelUpExp(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
        // A 0 requirement at the current level means the target cannot be enhanced further, so a
        // message is shown instead.
        if (iEnchantLevelUpExp == 0)// 최고 상태에서 문 띄우기.
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.NoMoreStrengthen"));
            return;
        }

        int EnchantCost = GetEnchantCost(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
        // Same total cost as shown in Label_Strengthen_Gold: per-material cost times material
        // count.
        EnchantCost *= m_MaterialHeroInfoList.Count;

        // 골드가 부족 할 경우
        if (Player_Info.instance.Gold < EnchantCost)
        {
            // Offers to cover the full gold cost with gems; OnStrengthen_Gem is called if the
            // player accepts.
            int resultGem = ShopManager.instance.ClacGoldToGemCost(EnchantCost);

            // 강화 골드부족
            PanelRoot.Show<UIPanel_Store_GoldShortageUseGem>().UpdateInfo(resultGem, OnStrengthen_Gem);
            return;
        }
        foreach (HeroInfo tempHeroInfo in m_MaterialHeroInfoList)
        {
            // Asks for confirmation if any material is of a higher class than the target.
            if (m_TargetHeroInfo.Class < tempHeroInfo.Class)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.UpperMaterialHero"), CheckRuneHero, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }

        foreach (HeroInfo tempHeroInfo in m_MaterialHeroInfoList)
        {
            // Asks for confirmation if any material's class is above 4.
            if (tempHeroInfo.Class > 4)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.Upper5StarMaterialHero"), CheckRuneHero, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }

        CheckRuneHero();
    }

    /// <summary>
    /// Asks for confirmation if any material holds runes; otherwise proceeds to OnStrengthen
    /// directly.
    /// </summary>
    private void CheckRuneHero()
    {
        foreach (HeroInfo heroInfo in m_MaterialHeroInfoList)
        {
            if (heroInfo.RuneCount() > 0)
            {
                PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnStrengthen, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }

        OnStrengthen();
    }

    /// <summary>
    /// Gem-payment path. It recomputes the cost, converts it to gems, and offers the gem shop if
    /// gems are short. Otherwise it repeats the class checks, routing to the gem variants.
    /// </summary>
    private void OnStrengthen_Gem()
    {
        int EnchantCost = GetEnchantCost(m_TargetHeroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex, m_TargetHeroInfo.enchant_lv);
        EnchantCost *= m_MaterialHeroInfoList.Count;
        int resultGem = ShopManager.instance.ClacGoldToGemCost(EnchantCost);

        if (Player_Info.instance.Gem < resultGem)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        foreach (HeroInfo tempHeroInfo in m_MaterialHeroInfoList)
        {
            if (m_TargetHeroInfo.Class < tempHeroInfo.Class)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.UpperMaterialHero"), CheckRuneHero_Gem, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }
        foreach (HeroInfo tempHeroInfo in m_MaterialHeroInfoList)
        {
            if (tempHeroInfo.Class > 4)
            {
                PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Strengthen.Upper5StarMaterialHero"), CheckRuneHero_Gem, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }

        CheckRuneHero_Gem();
    }

    /// <summary>
    /// Gem counterpart of CheckRuneHero; it ends in OnStrengthen_Gem_Next.
    /// </summary>
    private void CheckRuneHero_Gem()
    {
        foreach (HeroInfo heroInfo in m_MaterialHeroInfoList)
        {
            if (heroInfo.RuneCount() > 0)
            {
                PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.Strengthen.RuneMaterialHero"), OnStrengthen_Gem_Next, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
                return;
            }
        }

        OnStrengthen_Gem_Next();
    }

    private void OnStrengthen_Gem_Next()
    {
        // Passing true sends currency type 1 to the server.
        StartCoroutine(Coroutine_P_CHARACTER_ENCHANT_UD(true));
    }

    private void OnOpenGemShop()
    {
        PanelRoot.Show<UIPanel_GemShop>();
    }

    private void OnStrengthen()
    {
        // Passing false sends currency type 0 (gold).
        StartCoroutine(Coroutine_P_CHARACTER_ENCHANT_UD(false));
    }

    /// <summary>
    /// Plays the result sequence: touch is blocked, the gauge animation runs in parallel, then
    /// sound, effect, result popup, and removal of the materials. The panel is then reset, touch is
    /// restored and the shop popup is awaited.
    /// </summary>
    private IEnumerator Coroutine_Strengthen_Event(int i_Success)
    {
        Player_Info.instance.useTouch(false);

        /*강화수치 예상 눈금 게이지 이벤트*/
        StartCoroutine(Coroutine_ExpProgressExpEvent());        

        /*강화 이펙트에 적용될 사운드 재생*/
        AudioManager.instance.PlayOneShot((int)(enSoundType.enSoundType_ENCHANT_EVOLUTION), "soulstone_explosion");

        /*강화 이펙트 생성*/
        GameObject fx = Instantiate(Strengthen_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
        // Parents the effect under FxTrans so it lives inside the panel's hierarchy.
        fx.transform.parent = FxTrans.transform;

        /*강화 이펙트 재실재 후 종료 대기*/
        yield return new WaitForSeconds(1.5f);

        /*강화 팝업 결과에 따른 이펙트 생성*/
        PanelRoot.Show<UIPanel_StrengthenEvent>().Result = (UIPanel_Strengthen.eResult)i_Success;

        yield return new WaitForSeconds(1.0f);

        //캐릭터 강화시 정보창 
        if (beforeInfo_enchant_Lv < m_TargetHeroInfo.enchant_lv)
        {
            StartCoroutine(SceneState_SelectChar.instance.Coroutine_WhiteFadein());
            UIPanel_Strengthen_Result_Popup panelStrengthenResultPopup = PanelRoot.Show<UIPanel_Strengthen_Result_Popup>();
            panelStrengthenResultPopup.beforeInfo_Strengthen = beforeInfo_Strengthen;
            panelStrengthenResultPopup.beforeInfo_Hp = beforeInfo_Hp;
            panelStrengthenResultPopup.beforeInfo_Strength = beforeInfo_Strength;
            panelStrengthenResultPopup.beforeInfo_Defense = beforeInfo_Defense;
            panelStrengthenResultPopup.beforeInfo_MagicStrength = beforeInfo_MagicStrength;
            panelStrengthenResultPopup.beforeInfo_MagicDefense = beforeInfo_MagicDefense;
            panelStrengthenResultPopup.OnClickCallBack = OnFinishedStrengthen;

            panelStrengthenResultPopup.heroInfo = m_TargetHeroInfo;
        }

        //캐릭터 강화에 사용되었던 정보는 모두 삭제. 메모리에 들어있는건 삭제하고 있따.
        foreach (HeroInfo info in m_MaterialHeroInfoList)
        {
            // Each consumed material is unflagged and removed from the player's hero list by
            // char_no.
            if(info != null)
            {
                info.selected = false;
                info.choiced = false;
                Player_Info.instance.RemoveHeroList(info.char_no);
            }
        }

        // The list must be emptied before Reset_Strengthen, so the redraw shows an empty material
        // slot and a disabled button.
        m_MaterialHeroInfoList.Clear();
        // The inventory is refreshed before the panel resets, so the consumed heroes are already
        // gone from it.
        yield return StartCoroutine(PanelRoot.Get<UIPanel_MaterialInventory>().Coroutine_ReFreshHeroList());
        Reset_Strengthen();

        if (PanelRoot.Contains<UIPanel_StrengthenEvent>())
        {
            PanelRoot.Hide<UIPanel_StrengthenEvent>();
        }

        Player_Info.instance.useTouch(true);

        yield return StartCoroutine(CRMManager.instance.Coroutine_ShowPopupShop());
    }
    /// <summary>
    /// Sends the enhancement request for the target and every selected material, then applies the
    /// server's reply. Touch is blocked for the whole exchange and restored on every exit shown.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_ENCHANT_UD(bool i_useGem)
    {
        Player_Info.instance.useTouch(false);

        // 0 means gold and 1 means gems, matching the currency_type field.
        byte currencyType = 0;
        if (i_useGem)
            currencyType = 1;
        //강화 전 정보 조회
        beforeInfo_enchant_Lv = m_TargetHeroInfo.enchant_lv;
        beforeInfo_enchant_Exp = m_TargetHeroInfo.enchant_exp;

        WebServiceFacade<Game> game = new WebServiceFacade<Game>();

        List<enchant_source> enchant_src_list = new List<enchant_source>();
        enchant_source src = null;

        // One source entry per material, carrying its index, level, char_no and enchant level;
        // levels are narrowed to Byte.
        foreach (HeroInfo info in m_MaterialHeroInfoList)
        {            
            src = new enchant_source();
            src.i_char_index = info.index;
            src.i_char_level = (Byte)info.lv;
            src.i_char_no = info.char_no;
            src.i_enchant_level = (Byte)info.enchant_lv;
            enchant_src_list.Add(src);
        }

        game.Service.EShdValue = CryptoFacade._header;

        CryptoFacade.serviceMethod<o_character_enchant_ud, i_character_enchant_ud> enchantProc = game.Service.P_CHARACTER_ENCHANT_UD;
        CryptoFacade.encryptServiceMethod encryptPrologue = game.Service.BeginSP_CALL_RAW_GAME;
        CryptoFacade.encryptServiceMethodEnd encryptEpilogue = game.Service.EndSP_CALL_RAW_GAME;
        i_character_enchant_ud input = new i_character_enchant_ud();
        //강화 정보 전달 
        input.i_user_no = Player_Info.instance.User_no;    // (1)                
        input.i_dest_char_no = m_TargetHeroInfo.char_no;   // (2)                
        input.i_dest_char_index = m_TargetHeroInfo.index;  // (3)                
        input.i_dest_char_level = (Byte)m_TargetHeroInfo.lv;   // (4)                
        input.i_enchant_level_s = (Byte)m_TargetHeroInfo.enchant_lv;   // (5)                
        input.i_enchant_exp_s = m_TargetHeroInfo.enchant_exp;    // (6)                
        input.currency_type = currencyType;// (7)    0:gold, 1:gem
        input.src_list = enchant_src_list.ToArray();// (8)
        // ---- Proc Web Service
        CoroutineExention.Coroutine<o_character_enchant_ud> arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_enchant_ud, i_character_enchant_ud, Game>(game, enchantProc, encryptPrologue, encryptEpilogue, input);
        yield return arEncrypt.coroutine;

        o_character_enchant_ud output = arEncrypt.Value;

        // A non-zero result restores touch and hands the reply to the common error handler,
        // leaving the target and currencies unchanged.
        if(output.o_result != 0)
        {
            Player_Info.instance.useTouch(true);
            yield return RootScript.HandleLogicErrorWebService(output);
            yield break;
        }

        // The reply is applied only if it names the current target; otherwise only touch is
        // restored.
        if(m_TargetHeroInfo.char_no == output.o_char_no)
        {
            Player_Info.instance.Gem = (UInt32)output.o_cur_gemstone; // gem 정보 갱신
            Player_Info.instance.Gold = (UInt32)output.o_current_money; // gold 정보 갱신

            m_TargetHeroInfo.targeted = true;

            // The server's level and exp replace the local ones before CreateFormula is called,
            // and before the quest updates and result event read them.
            m_TargetHeroInfo.enchant_lv = (Byte)output.o_enchant_level;
            m_TargetHeroInfo.enchant_exp = (Int32)output.o_enchant_exp;
            m_TargetHeroInfo.CreateFormula();

            // CRM 추가 FCM 푸시
            // 골드 감소
            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.StrengthenGold, m_TargetHeroInfo);
            // 강화 횟수 저장
            CRMManager.instance.SetCrmHero(CRMManager.E_CRM_TYPE.StrengthenCount, m_TargetHeroInfo);

            int success = output.o_success_grade;

            // The same array is reused for each call: a count of 1 for the daily and regular quest
            // progress, then the new enchant level and 1 for the max-level quest.
            int[] arg = new int[2];
            arg[0] = 1;

            yield return StartCoroutine(QuestManager.instance.Coroutine_UpdateDailyQuestProgress(Quest_Task.eType.mix_achieve, arg));
            

            arg[0] = 1;
            yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mix_achieve, arg));
            

            arg[0] = (int)output.o_enchant_level;
            arg[1] = 1;
            yield return StartCoroutine (QuestManager.instance.Coroutine_UpdateQuestProgress(Quest_Task.eType.mix_achieve_max, arg));
            

            yield return StartCoroutine(QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate());

            // Waits for the whole result sequence, including the panel reset, before touch is
            // restored again.
            yield return StartCoroutine(Coroutine_Strengthen_Event(success));
        }        

        Player_Info.instance.useTouch(true);

    }

    /// <summary>
    /// 강화 재료 캐릭터 추가.
    /// 강화 재료 캐릭터 정보 리스트에 추가를 시도 한다.
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns>이미 리스트에 추가된 경우 false, 리스트에 아직 추가 되지 않은 경우 true</returns>
    public bool InsertMaterialHero(HeroInfo i_heroInfo)
    {
        // A hero already in the list is rejected. The five-entry cap is not checked here; callers
        // use IsEnableInsertMaterial.
        if (!m_MaterialHeroInfoList.Contains(i_heroInfo))
        {
            m_MaterialHeroInfoList.Add(i_heroInfo);

            // A successful insert redraws and queues a rising preview segment.
            UpdateMaterialHeroInfo();
            return true;
        }

        return false;
    }

    /// <summary>
    /// 강화 재료 캐릭터 삭제.
    /// 강화 재료 캐릭터 정보 리스트에서 삭제를 시도 한다.
    /// </summary>
    /// <param name="i_heroInfo"></param>
    /// <returns>리스트에 해당 캐릭터 정보가 있는 경우, true. 리스트에 없는 경우 false.</returns>
    public bool RemoveMaterialHero(HeroInfo i_heroInfo)
    {
        if (m_MaterialHeroInfoList.Contains(i_heroInfo))
        {
            // A successful removal redraws and queues a falling preview segment.
            m_MaterialHeroInfoList.Remove(i_heroInfo);
            UpdateMaterialHeroInfo();

            return true;
        }

        return false;
    }

    /// <summary>
    /// 재료가 선택되어 변경/조회해야 할 정보가 존재하는 지 여부를 얻는다.
    /// </summary>
    /// <returns></returns>
    public bool IsEnableInsertMaterial()
    {
        // 최대처리.
        if(m_MaterialHeroInfoList.Count >= 5)
             return false;

        return true;
    }

    /// <summary>
    /// 강화 이벤트 정보. 강화 결과에 따라 최종 강화 정보레벨을 나타낸다.
    /// </summary>
    /// <returns></returns>
    public bool IsExpectationEnchantLvMax()
    {
        // Compares the predicted level with 5, the same value shown in Label_Strengthen_MaxLV.
        if (ExpectationEnchantLv >= 5)
            return true;

        return false;
    }

    public bool IsEnchantLvMax()
    {
        // Uses HeroInfo.Enchant_LvMax and the target's real level, not the predicted one.
        if (m_TargetHeroInfo.enchant_lv >= HeroInfo.Enchant_LvMax)
            return true;

        return false;
    }

    /// <summary>
    /// Callback for the result popup click; passes the enhanced target to StoryManager.
    /// </summary>
    private void OnFinishedStrengthen()
    {
        StoryManager.instance.ShowTranscendPopup(m_TargetHeroInfo);
    }
}
