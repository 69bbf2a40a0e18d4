/*
 * Shows the level-clear result window and then sends the player back to character select.
 * UpdateClearResult fills the labels, the experience bar, the reward cards and the hero slots from
 * the public properties and from Player_Info and Reward_Info. Start then runs
 * Coroutine_LevelClearInfo, which hides buttons for some cases, fades the elements in on a fixed
 * schedule and starts the level-up and hero reveal coroutines alongside. LvUpHeroInfoList must be
 * assigned before UpdateClearResult runs, and the reward cards must be activated before the reveal
 * reaches them. Each button handler writes StartLevel_Info.moveStageIndex and autoStart, then runs
 * the shared fade-out exit.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Swift.Infra;
using System;

[UIPanelPrefab("Prefabs/UI/Level/LevelClearResultPanel_43", "Anchor_TopRight")]
public class UIPanel_Level_ClearResult_43 : MonoBehaviour
{
    /// <summary>
    /// The window's position tween plays first. The buttons object fades in last, after any
    /// feature-unlock panels.
    /// </summary>
    public GameObject window;
    public GameObject buttons;
    public GameObject heroInfo_panel;

    public UILabel label_title;

    public UILabel label_playTime;
    public UILabel label_playTime_Value;
    public UISprite sprite_playTime;

    public UILabel label_LevelnName;

    public UILabel label_Progress;
    public UISprite sprite_Progress_Background;
    public UISprite sprite_Progress_Foreground;
    /// <summary>
    /// The slider gets a static value in UpdateClearResult. Coroutine_LevelUpEvent later overwrites
    /// it with an animated fill.
    /// </summary>
    public UISlider Progress_Level;

    public UILabel label_maxCombo;
    public UILabel label_maxCombo_Value;

    public UILabel label_GetHeroExp;
    public UILabel label_GetHeroExp_Value;

    public UILabel label_Reward;
    public UISprite sprite_Reward;
    public UISprite graySprite;
    public GameObject FxTrans;

    /// <summary>
    /// Instantiated under FxTrans when the player's level rose or hit the maximum during the
    /// animation.
    /// </summary>
    public GameObject LevelUp_UIFxPrefab;

    /// <summary>
    /// These flags are only set from outside through the write-only properties below. Each flag
    /// left true reveals its unlock panel near the end of the clear animation.
    /// </summary>
    private bool openRuneSlot = false;
    private bool openAutoSkill = false;
    private bool openArena = false;
    private bool openWave = false;
    private bool openTower = false;
    private bool openPikun = false;

    /// <summary>
    /// Its length decides how many hero slots get filled and revealed. Entries beyond the count of
    /// m_ClearResultHeroList are ignored.
    /// </summary>
    private levelup_character_info[] lvUpHeroInfoList;

    /// <summary>
    /// The code indexes entries 0, 1 and 2 directly, so at least three cards are needed.
    /// UpdateClearResult uses one card per reward item plus one gold card.
    /// </summary>
    public List<UIRewardCardItem_Result> m_RewardCardResultList = new List<UIRewardCardItem_Result>();
    public List<UIClearResult_Hero> m_ClearResultHeroList = new List<UIClearResult_Hero>();

    public GameObject panel_openRuneSlot;
    public GameObject panel_OpenAutoSkill;
    public GameObject panel_OpenArena;
    public GameObject panel_OpenWave;
    public GameObject panel_OpenTower;
    public GameObject panel_OpenPikun;
    public GameObject panel_OpenMonsterArena;

    public bool OpenRuneSlot { set { openRuneSlot = value; } }
    public bool OpenAutoSkill { set { openAutoSkill = value; } }
    public bool OpenArena { set { openArena = value; } }
    public bool OpenWave { set { openWave = value; } }
    public bool OpenTower { set { openTower = value; } }
    public bool OpenPikun { set { openPikun = value; } }
    public levelup_character_info[] LvUpHeroInfoList { set { lvUpHeroInfoList = value; } }
    /// <summary>
    /// Seconds, split into minutes and seconds for the play-time label.
    /// </summary>
    public float playTime { get; set; }
    public int takeHeroExp { get; set; }
    public int maxComboCount { get; set; }
    public int takeGold { get; set; }

    /// <summary>
    /// When true, Coroutine_LevelClearInfo hides the three stage buttons and the decorations.
    /// </summary>
    public bool towerMode { get; set; }

    #region MonoBehaviour functions

    void Awake()
    {
        PanelRoot.Register(this);
    }

    // Use this for initialization
    void Start()
    {
        // The coroutine checks activeSelf on the reward cards about two seconds in (0.5 + 0.3 + 8
        // × 0.15). The activation done by UpdateClearResult must already be in place by then.
        StartCoroutine(Coroutine_LevelClearInfo());
    }

    /// <summary>
    /// Sets which buttons are shown, then fades the result elements in one after another with fixed
    /// waits. It starts the player and hero animations along the way, shows the unlock panels and
    /// finally the buttons.
    /// </summary>
    IEnumerator Coroutine_LevelClearInfo()
    {
        // 튜토리얼 테스트 레벨에서 버튼 비활성
        if (towerMode || !GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial"))
        {
            NGUITools.SetActive(this.buttonDirectStart, false);
            NGUITools.SetActive(this.buttonRetry, false);
            NGUITools.SetActive(this.buttonNextMission, false);

            NGUITools.SetActive(this.decos, false);
        }

        // A null next stage means the cleared stage is the last one. DirectStart is moved first,
        // so it takes Retry's old spot. Retry then takes NextMission's spot, and the two remaining
        // buttons close the gap left by the hidden Next button.
        StageManager.Stage NextStage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index + 1);
        if (NextStage == null)
        {
            this.buttonDirectStart.transform.localPosition = this.buttonRetry.transform.localPosition;
            this.buttonRetry.transform.localPosition = this.buttonNextMission.transform.localPosition;

            NGUITools.SetActive(this.buttonNextMission, false);
            NGUITools.SetActive(this.front_deco, false);
        }

        // 첫 레벨 클리어 여부
        if (StageManager.instance.IsFirstClear())
        {
            NGUITools.SetActive(this.buttonDirectStart, false);
            NGUITools.SetActive(this.buttonRetry, false);
            NGUITools.SetActive(this.buttonNextMission, false);

            NGUITools.SetActive(this.decos, false);
        }

        #region 레벨 클리어 애님
        graySprite.alpha = 0;
        SceneState_Level.instance.mainCameraController.CustomInterpolationView(3);

        // Reset before Play restarts each tween from its start values, so the sequence replays
        // from the beginning.
        window.GetComponent<TweenPosition>().Reset();
        window.GetComponent<TweenPosition>().Play();
        yield return new WaitForSeconds(0.5f);

        label_title.gameObject.GetComponent<TweenPosition>().Reset();
        label_title.gameObject.GetComponent<TweenPosition>().Play();
        label_title.gameObject.GetComponent<TweenAlpha>().Reset();
        label_title.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.3f);

        label_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
        label_playTime.gameObject.GetComponent<TweenAlpha>().Play();
        label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        sprite_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_playTime.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        label_LevelnName.gameObject.GetComponent<TweenAlpha>().Reset();
        label_LevelnName.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        label_Progress.gameObject.GetComponent<TweenAlpha>().Reset();
        label_Progress.gameObject.GetComponent<TweenAlpha>().Play();
        sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Play();
        sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Play();
        // Started here so the bar animates while it fades in. It runs in parallel and is not
        // waited on.
        StartLevelUpEvent();
        yield return new WaitForSeconds(0.15f);

        label_maxCombo.gameObject.GetComponent<TweenAlpha>().Reset();
        label_maxCombo.gameObject.GetComponent<TweenAlpha>().Play();
        label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Reset();
        label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Play();
        label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Reset();
        label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        heroInfo_panel.GetComponent<TweenAlpha>().Reset();
        heroInfo_panel.GetComponent<TweenAlpha>().Play();
        // Not awaited: hero slots keep popping in while the reward row continues.
        StartCoroutine(Coroutine_HeroLevelUpEvent());
        yield return new WaitForSeconds(0.15f);

        sprite_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
        sprite_Reward.gameObject.GetComponent<TweenAlpha>().Play();
        yield return new WaitForSeconds(0.15f);

        label_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
        label_Reward.gameObject.GetComponent<TweenAlpha>().Play();


        // Only cards activated by UpdateClearResult are animated. Each visible card adds a 0.15 s
        // wait, fades in over 0.3 s and is snapped to y 60 before rising to y 72. The x values
        // 149, -61 and -270 place card 0 furthest right.
        if (m_RewardCardResultList[0].gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().duration = 0.3f;
            m_RewardCardResultList[0].GetComponent<TweenAlpha>().Play();

            m_RewardCardResultList[0].GetComponent<TweenPosition>().position = new Vector3(149, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[0].gameObject, 0.3f, new Vector3(149f, 72f, -3));
        }

        if (m_RewardCardResultList[1].gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().duration = 0.3f;
            m_RewardCardResultList[1].GetComponent<TweenAlpha>().Play();

            m_RewardCardResultList[1].GetComponent<TweenPosition>().position = new Vector3(-61, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[1].gameObject, 0.3f, new Vector3(-61f, 72f, -3));
        }

        if (m_RewardCardResultList[2].gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.15f);
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().Reset();
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().duration = 0.3f;
            m_RewardCardResultList[2].GetComponent<TweenAlpha>().Play();

            m_RewardCardResultList[2].GetComponent<TweenPosition>().position = new Vector3(-270, 60, -3);
            TweenPosition.Begin(m_RewardCardResultList[2].gameObject, 0.3f, new Vector3(-270f, 72f, -3));
        }


        yield return new WaitForSeconds(0.15f);

        // The rune slot panel shows with no extra wait. Each later panel waits 0.2 s first, so the
        // order is fixed: rune slot, auto skill, arena, monster arena, wave, tower, Pikun.
        if (openRuneSlot)
        {
            panel_openRuneSlot.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        if (openAutoSkill)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenAutoSkill.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }
        if (openArena)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenArena.GetComponent<UIShowHidePanelAlphaScale>().Show();

            // The monster arena panel only appears together with the arena panel and when the
            // console value equals 1.0.
            if (ConsoleValue.Find("MonsterArenaOpen") == 1.0f)
            {
                yield return new WaitForSeconds(0.2f);
                panel_OpenMonsterArena.GetComponent<UIShowHidePanelAlphaScale>().Show();
            }
        }
        if (openWave)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenWave.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }
        if (openTower)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenTower.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }
        // The Pikun panel also needs its console value to equal exactly 1.0.
        if (openPikun && ConsoleValue.Find("Mode.PiKun.Open") == 1.0f)
        {
            yield return new WaitForSeconds(0.2f);
            panel_OpenPikun.GetComponent<UIShowHidePanelAlphaScale>().Show();
        }

        buttons.GetComponent<TweenAlpha>().Reset();
        buttons.GetComponent<TweenAlpha>().Play();

        #endregion


        // The coroutine is started by name because StopCoroutine with a string, as used in
        // OnAutoRelese, only stops coroutines started by name.
        if (GameOption.enableAutoGame)
        {
            StartCoroutine("Coroutine_AutoExit");
        }
    }

    /// <summary>
    /// Waits 2 s, then targets the cleared stage again. It checks the flag again in case auto play
    /// was turned off during the wait.
    /// </summary>
    IEnumerator Coroutine_AutoExit()
    {
        yield return new WaitForSeconds(2.0f);

        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;

        if (GameOption.enableAutoGame)
        {
            StartCoroutine("Coroutine_LevelClear_Exit");
        }
    }


    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
    }
    #endregion

    /// <summary>
    /// Looks up the experience needed for the current level and animates from
    /// StartLevel_Info.preUserLV to the current level and experience.
    /// </summary>
    void StartLevelUpEvent()
    {
        int needLvUpUserexp = 0;
        Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out needLvUpUserexp);

        StartCoroutine(Coroutine_LevelUpEvent((int)StartLevel_Info.preUserLV, (int)Player_Info.instance.Lv, (int)Player_Info.instance.Exp, needLvUpUserexp));
    }

    /// <summary>
    /// The one-second budget is split into (levels gained + 1) equal segments. For example, going
    /// from level 3 to level 5 gives 1/3 s each: the bar fills once labelled Lv.3 and once labelled
    /// Lv.4, then fills to the current experience fraction labelled Lv.5. If the previous level is
    /// higher than the current one, neither branch runs and the bar keeps the value set by
    /// UpdateClearResult.
    /// </summary>
    IEnumerator Coroutine_LevelUpEvent(int i_preLv, int i_curLv, int i_curExp, int i_curExpMax)
    {
        float Percent = 0;
        float fCur = 0;
        float time = 1f;

        if (i_preLv < i_curLv)
        {
            float devid = i_curLv - i_preLv;
            devid += 1;
            time /= devid;

            int prelv = i_preLv;
            while (prelv < i_curLv)
            {
                label_LevelnName.text = "[ffff00]Lv." + prelv + "[-] " + Player_Info.instance.NicName;
                foreach (float factor in FixedLoops.SinFactor(time, 1))
                {
                    Progress_Level.sliderValue = factor;
                    Percent = Progress_Level.sliderValue * 100;

                    label_Progress.text = string.Format("{0:F3}%", Percent);
                    yield return new WaitForFixedUpdate();
                }
                prelv += 1;
                // prelv starts at i_preLv and was just incremented, so this holds on every pass
                // and the bar restarts from 0 for the next level.
                if (i_preLv < prelv)
                {
                    Progress_Level.sliderValue = 0;
                }
            }

            label_LevelnName.text = "[ffff00]Lv." + prelv + "[-] " + Player_Info.instance.NicName;
            yield return new WaitForFixedUpdate();

            // On reaching the maximum level, the bar is shown full with the max-level text. The
            // sound and effect still play, and the experience fill is skipped.
            if (prelv == Player_Info.instance.LvMax)
            {
                Progress_Level.sliderValue = 1;

                label_Progress.text = LocaleString.Find("Common.LvMaxComplete");

                AudioManager.instance.PlayOneShot(2, "enchant_success_normal");
                GameObject fxlv = GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
                fxlv.transform.parent = FxTrans.transform;
                yield break;
            }

            // A requirement of 0 counts as a full bar. A requirement of -1 leaves fCur at 0, so
            // the bar animates to empty. For example, 30 of 120 gives fCur 0.25, and the label
            // ends at "25.000%". The Percent set here is overwritten inside the loop.
            if (i_curExpMax == 0)
            {
                fCur = 1;
                Percent = 100;
            }
            else if (i_curExpMax != -1)
            {
                fCur = (float)i_curExp / (float)i_curExpMax;
                Percent = (int)(fCur * 100f);
            }

            foreach (float factor in FixedLoops.SinFactor(time, 1))
            {
                Progress_Level.sliderValue = (factor * fCur);
                Percent = (factor * fCur) * 100;
                label_Progress.text = string.Format("{0:F3}%", Percent);
                yield return new WaitForFixedUpdate();
            }

            // The level-up sound and effect play only on this branch, after the final fill.
            AudioManager.instance.PlayOneShot(2, "enchant_success_normal");
            GameObject fx = GameObject.Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
            fx.transform.parent = FxTrans.transform;
        }
        else if (i_preLv == i_curLv)
        {
            if (i_curLv == Player_Info.instance.LvMax)
            {
                Progress_Level.sliderValue = 1;
                label_Progress.text = LocaleString.Find("Common.LvMaxComplete");

                yield break;
            }
            if (i_curExpMax == 0)
            {
                fCur = 1;
                Percent = 100;
            }
            else if (i_curExpMax != -1)
            {
                fCur = (float)i_curExp / (float)i_curExpMax;
                Percent = (int)(fCur * 100f);
            }

            foreach (float factor in FixedLoops.SinFactor(time, 1))
            {
                Progress_Level.sliderValue = (factor * fCur);
                Percent = (factor * fCur) * 100;
                label_Progress.text = string.Format("{0:F3}%", Percent);
                yield return new WaitForFixedUpdate();
            }
        }
    }

    /// <summary>
    /// Reveals one hero slot every 0.1 s, up to the smaller of the list length and the slot count.
    /// A null list reveals nothing.
    /// </summary>
    IEnumerator Coroutine_HeroLevelUpEvent()
    {
        if (lvUpHeroInfoList == null)
            yield break;

        for (int i = 0; i < lvUpHeroInfoList.Length; ++i)
        {
            if (i < m_ClearResultHeroList.Count)
            {
                m_ClearResultHeroList[i].gameObject.SetActive(true);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// Sets every animated element to alpha 0 so the TweenAlpha fades start from invisible. The
    /// reward cards and the buttons are faded through their UIPanel alpha.
    /// </summary>
    void ResetInfo()
    {
        label_title.alpha = 0;
        label_playTime.alpha = 0;
        label_playTime_Value.alpha = 0;
        sprite_playTime.alpha = 0;
        label_LevelnName.alpha = 0;
        label_Progress.alpha = 0;
        sprite_Progress_Background.alpha = 0;
        sprite_Progress_Foreground.alpha = 0;
        label_maxCombo.alpha = 0;
        label_maxCombo_Value.alpha = 0;
        label_GetHeroExp.alpha = 0;
        label_GetHeroExp_Value.alpha = 0;
        label_Reward.alpha = 0;
        sprite_Reward.alpha = 0;

        m_RewardCardResultList[0].GetComponent<UIPanel>().alpha = 0;
        m_RewardCardResultList[1].GetComponent<UIPanel>().alpha = 0;
        m_RewardCardResultList[2].GetComponent<UIPanel>().alpha = 0;

        buttons.GetComponent<UIPanel>().alpha = 0;
    }

    /// <summary>
    /// Fills the window's content but does not animate it. The reward cards are deactivated first,
    /// so only the ones filled below are active when Coroutine_LevelClearInfo checks activeSelf.
    /// </summary>
    public void UpdateClearResult()
    {
        ResetInfo();

        m_RewardCardResultList[0].gameObject.SetActive(false);
        m_RewardCardResultList[1].gameObject.SetActive(false);
        m_RewardCardResultList[2].gameObject.SetActive(false);

        // 플레이 시간
        int iMin = (int)(playTime / 60f);
        // For example, playTime 125.7 gives 2 minutes and 5 seconds. A time under 60 s shows the
        // seconds only.
        int iSec = (int)(playTime % 60f);

        if (iMin == 0)
        {
            label_playTime_Value.text = iSec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }
        else
        {
            label_playTime_Value.text = iMin.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute") + " " +
                                        iSec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second");
        }

        // 최대 콤보수
        label_maxCombo_Value.text = maxComboCount.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");

        // 영웅 경험치 획득
        label_GetHeroExp_Value.text = takeHeroExp.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp");

        // 유저 레벨
        label_LevelnName.text = "[ffff00]Lv." + Player_Info.instance.Lv + "[-] " + Player_Info.instance.NicName;
        int needLvUpUserexp = 0;
        Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out needLvUpUserexp);
        // A static fraction of current over required experience. For example, 30 of 120 shows 0.25
        // and "25.000%" until the level-up coroutine replaces it.
        float total = needLvUpUserexp;
        float cur = Player_Info.instance.Exp;
        Progress_Level.sliderValue = cur / total;
        float percent = (cur / total * 100f);
        label_Progress.text = string.Format("{0:F3}%", percent);

        // Each reward item takes the next card in dictionary enumeration order. One more card then
        // shows the gold with no item, so the reward count plus one must not exceed the number of
        // cards. With two rewards, cards 0 and 1 show items and card 2 shows gold.
        List<Candidate_RewardItem> TempList = new List<Candidate_RewardItem>(Reward_Info.instance.AllRewardItemList.Values);
        int iter = 0;
        foreach (Candidate_RewardItem tempRewardItem in TempList)
        {
            m_RewardCardResultList[iter].gameObject.SetActive(true);
            m_RewardCardResultList[iter].RewardItemInfo = tempRewardItem;
            iter++;
        }
        m_RewardCardResultList[iter].gameObject.SetActive(true);
        m_RewardCardResultList[iter].RewardItemInfo = null;
        m_RewardCardResultList[iter].Gold = takeGold;

        // Only the data is assigned here. The slots are switched on later by
        // Coroutine_HeroLevelUpEvent, and infos without a matching slot are skipped.
        iter = 0;
        while (iter < lvUpHeroInfoList.Length)
        {
            if (iter < m_ClearResultHeroList.Count)
            {
                m_ClearResultHeroList[iter].LvUpHeroInfo = lvUpHeroInfoList[iter];
            }
            iter++;
        }
    }

    /// <summary>
    /// Cancels auto play: it stops the pending auto exit, clears the flag, hides the auto-battle
    /// message and shows the end notice.
    /// </summary>
    public void OnAutoRelese()
    {
        StopCoroutine("Coroutine_AutoExit");
        GameOption.enableAutoGame = false;
        PanelRoot.Hide<UIPanel_Message_AutoBattle>();
        PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
    }

    [SerializeField]
    private GameObject buttonDirectStart;

    [SerializeField]
    private GameObject buttonRetry;

    [SerializeField]
    private GameObject buttonNextMission;

    [SerializeField]
    private GameObject front_deco;
    [SerializeField]
    private GameObject decos;

    /// <summary>
    /// The shared ending for every button and for auto exit. It shows the fade panel, waits for its
    /// 0.2 s fade-out and then loads Character_select. The StartLevel_Info fields are written
    /// before this runs.
    /// </summary>
    IEnumerator Coroutine_LevelClear_Exit()
    {
        PanelRoot.Show<UIPanel_Fade>();
        yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));

        LevelFacade.LoadLevel("Character_select");
    }

    /// <summary>
    /// Each flag makes its own button act only once. The flags are never cleared, and one flag does
    /// not block the other buttons.
    /// </summary>
    bool blockButtonExit = false;
    bool blockButtonNext = false;
    bool blockButtonReStart = false;
    bool blockButtonDirectStart = false;

    void OnClick_Button_Exit()
    {
        if (blockButtonExit == true)
            return;

        blockButtonExit = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        // Exit stores 0 as the stage index and turns auto start off.
        StartLevel_Info.moveStageIndex = 0;
        StartLevel_Info.autoStart = false;

        StartCoroutine(this.Coroutine_LevelClear_Exit());
    }

    void OnClick_Button_Next()
    {
        if (blockButtonNext == true)
            return;

        blockButtonNext = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        UInt32 record_index = (UInt32)(int)StartLevel_Info.recordStageInfo.Index;
        // When no next stage index is found (0), the code falls back to the cleared stage.
        StartLevel_Info.moveStageIndex = WorldMapManager.instance.FindRecordNextStageInfoIndex((int)record_index);
        StartLevel_Info.autoStart = false;

        if (StartLevel_Info.moveStageIndex == 0)
            StartLevel_Info.moveStageIndex = (int)record_index;

        StartCoroutine(this.Coroutine_LevelClear_Exit());
    }

    void OnClick_Button_ReStart()
    {
        if (blockButtonReStart == true)
            return;

        blockButtonReStart = true;

        if (GameOption.enableAutoGame)
        {
            OnAutoRelese();
        }

        // Retry and DirectStart both target the cleared stage. They differ only in autoStart,
        // which is false here and true in DirectStart.
        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
        StartLevel_Info.autoStart = false;

        StartCoroutine(this.Coroutine_LevelClear_Exit());
    }

    void OnClick_Button_DirectStart()
    {
        if (blockButtonDirectStart == true)
            return;

        blockButtonDirectStart = true;

        if (GameOption.enableAutoGame)
        {
            // Performs the same steps as OnAutoRelese, written out in place.
            StopCoroutine("Coroutine_AutoExit");
            GameOption.enableAutoGame = false;
            PanelRoot.Hide<UIPanel_Message_AutoBattle>();
            PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
        }

        StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
        StartLevel_Info.autoStart = true;

        StartCoroutine(this.Coroutine_LevelClear_Exit());
    }
}
