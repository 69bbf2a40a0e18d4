/*
 * Shows the stage-clear results: play time, combo, hero experience, the player's level bar, reward
 * cards, unlock notices and the exit buttons. Callers set the public values and flags, then
 * UpdateClearResult fills the labels, cards and hero rows. Start runs Coroutine_LevelClearInfo,
 * which fades elements in on a fixed stagger, starts the level bar and hero row animations as side
 * coroutines, and shows the buttons last. Each button writes the next stage index and auto-start
 * flag into StartLevel_Info, then fades out and loads Character_select; in auto game mode a retry
 * follows after two seconds.
 */
using System.Collections.Generic;

using UnityEngine;
using System.Collections;

[UIPanelPrefab("Prefabs/UI/Level/LevelClearResultPanel", "Anchor_TopRight")]
public class UIPanel_Level_ClearResult : MonoBehaviour 
{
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
	public UISlider Progress_Level;

	public UILabel label_maxCombo;
	public UILabel label_maxCombo_Value;

	public UILabel label_GetHeroExp;
	public UILabel label_GetHeroExp_Value;

	public UILabel label_Reward;
	public UISprite sprite_Reward;

	public UISprite graySprite;

	public GameObject FxTrans;
	public GameObject LevelUp_UIFxPrefab;

	/// <summary>
	/// These setter-only flags are read only by Coroutine_LevelClearInfo, each allowing its
	/// matching notice panel to be shown.
	/// </summary>
	private bool openRuneSlot = false;
	public bool OpenRuneSlot{
		set { openRuneSlot = value; }
	}
	private bool openAutoSkill = false;
	public bool OpenAutoSkill{
		set { openAutoSkill = value; }
	}
	private bool openArena = false;
	public bool OpenArena{
		set { openArena = value; }
	}
	private bool openWave = false;
	public bool OpenWave{
		set { openWave = value; }
	}
	private bool openTower = false;
	public bool OpenTower{
		set { openTower = value; }
	}
	private bool openPikun = false;
	public bool OpenPikun{
		set { openPikun = value; }
	}
	/// <summary>
	/// Entries are paired with m_ClearResultHeroList by index, and entries beyond that list's count
	/// are ignored.
	/// </summary>
	private levelup_character_info[] lvUpHeroInfoList = null;
	public levelup_character_info[] LvUpHeroInfoList{
		set { lvUpHeroInfoList = value;}
	}

	public GameObject panel_openRuneSlot;
	public GameObject panel_OpenAutoSkill;
	public GameObject panel_OpenArena;
	public GameObject panel_OpenWave;
	public GameObject panel_OpenTower;
	public GameObject panel_OpenPikun;

	public GameObject panel_OpenMonsterArena;

	/// <summary>
	/// Treated as seconds; UpdateClearResult splits it into minutes and seconds.
	/// </summary>
	public float playTime{get;set;}
	public int takeHeroExp{get;set;}
	public int maxComboCount{get;set;}
	/// <summary>
	/// Shown on the card slot right after the last reward item.
	/// </summary>
	public int takeGold{get;set;}

	/// <summary>
	/// When set, the retry, next and direct-start buttons and decorations are hidden whatever the
	/// tutorial state.
	/// </summary>
	public bool towerMode{get;set;}

	[SerializeField] GameObject buttonDirectStart;
	[SerializeField] GameObject buttonRetry;
	[SerializeField] GameObject buttonNextMission;
	[SerializeField] GameObject front_deco;
	[SerializeField] GameObject decos;

	//보상카드
	public List<UIRewardCardItem_Result> m_RewardCardResultList = new List<UIRewardCardItem_Result>();

	//용사 정보
	public List<UIClearResult_Hero> m_ClearResultHeroList = new List<UIClearResult_Hero>();

	/// <summary>
	/// Each flag lets its button act only on the first click, so repeated clicks cannot start a
	/// second exit fade or overwrite StartLevel_Info.
	/// </summary>
	bool blockButtonExit = false;
	bool blockButtonNext = false;
	bool blockButtonReStart = false;
	bool blockButtonDirectStart = false;

	void Awake()
	{
		PanelRoot.Register<UIPanel_Level_ClearResult>(this);
	}
	
	void Start()
	{
		StartCoroutine( Coroutine_LevelClearInfo() );
	}

	void Update () 
	{
	}

	void OnDisable()
	{
	}

	IEnumerator Coroutine_LevelClearInfo()
	{
		// Hides the replay and next-stage choices in tower mode or before the EndTutorial event is
		// in the history.
		if(towerMode || !GameKernel.Document.GetClass<EventManager>().HasHistory("EndTutorial")) // 타워모드는 조각을 추가하여 튜토리얼 끝난 유저가 다시 할 가능성이 있기 때문에 이벤트 메니저에 튜토리얼하고 같은 것을 사용하면 안된다.
		{
			NGUITools.SetActive(buttonDirectStart, false);
			NGUITools.SetActive(buttonRetry, false);
			NGUITools.SetActive(buttonNextMission, false);
			NGUITools.SetActive(decos, false);
		}

		// Looks up the stage after the recorded one; when there is none, direct start moves into
		// the retry slot and retry into the next-mission slot, closing the gap left by the hidden
		// next button.
		StageManager.Stage NextStage = StageManager.instance.FinedStageAllGroup((int)StartLevel_Info.recordStageInfo.Index + 1);
		if(NextStage == null)
		{
			buttonDirectStart.transform.localPosition = buttonRetry.transform.localPosition;
			buttonRetry.transform.localPosition = buttonNextMission.transform.localPosition;
			NGUITools.SetActive(buttonNextMission, false);
			NGUITools.SetActive(front_deco, false);
		}
		// A first clear hides the same buttons as the tutorial check, whatever the next-stage
		// lookup found.
		if(StageManager.instance.IsFirstClear()) 
		{
			NGUITools.SetActive(buttonDirectStart, false);
			NGUITools.SetActive(buttonRetry, false);
			NGUITools.SetActive(buttonNextMission, false);
			NGUITools.SetActive(decos, false);
		}

		graySprite.alpha = 0;

		//카메라 트윈
		SceneState_Level.instance.mainCameraController.CustomInterpolationView(3);

		//타이틀 윈도우 트윈
		window.GetComponent<TweenPosition>().Reset();
		// Reset before Play restarts each tween from its start values every time this sequence
		// runs.
		window.GetComponent<TweenPosition>().Play(true);

		// The title follows after 0.5 s, the play time labels 0.3 s later, and each later group
		// 0.15 s apart, so the reward label starts about 2.0 s in.
		yield return new WaitForSeconds(0.5f);

		//타이틀 트윈
		label_title.gameObject.GetComponent<TweenPosition>().Reset();
		label_title.gameObject.GetComponent<TweenPosition>().Play(true);
		label_title.gameObject.GetComponent<TweenAlpha>().Reset();
		label_title.gameObject.GetComponent<TweenAlpha>().Play(true);

		//플레이시간 라벨 첫번째
		yield return new WaitForSeconds(0.3f);
		label_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
		label_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);
		label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		label_playTime_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

		//플레이시간 라벨 스프라이트 두번째
		yield return new WaitForSeconds(0.15f);
		sprite_playTime.gameObject.GetComponent<TweenAlpha>().Reset();
		sprite_playTime.gameObject.GetComponent<TweenAlpha>().Play(true);

		//레벨 이름 세번째
		yield return new WaitForSeconds(0.15f);
		label_LevelnName.gameObject.GetComponent<TweenAlpha>().Reset();
		label_LevelnName.gameObject.GetComponent<TweenAlpha>().Play(true);

		//레벨업 진행도 네번째
		yield return new WaitForSeconds(0.15f);
		label_Progress.gameObject.GetComponent<TweenAlpha>().Reset();
		label_Progress.gameObject.GetComponent<TweenAlpha>().Play(true);
		sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Reset();
		sprite_Progress_Background.gameObject.GetComponent<TweenAlpha>().Play(true);
		sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Reset();
		sprite_Progress_Foreground.gameObject.GetComponent<TweenAlpha>().Play(true);

		// Starts the level bar animation as the progress bar fades in; it runs alongside the rest
		// of this sequence and does not delay it.
		StartLevelUpEvent();

		//콤보 다섯번째
		yield return new WaitForSeconds(0.15f);
		label_maxCombo.gameObject.GetComponent<TweenAlpha>().Reset();
		label_maxCombo.gameObject.GetComponent<TweenAlpha>().Play(true);
		label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		label_maxCombo_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

		//용사 경험치 여섯번째
		yield return new WaitForSeconds(0.15f);
		label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Reset();
		label_GetHeroExp.gameObject.GetComponent<TweenAlpha>().Play(true);
		label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Reset();
		label_GetHeroExp_Value.gameObject.GetComponent<TweenAlpha>().Play(true);

		//용사들의 정보 일곱번째
		yield return new WaitForSeconds(0.15f);
		heroInfo_panel.GetComponent<TweenAlpha>().Reset();
		heroInfo_panel.GetComponent<TweenAlpha>().Play(true);
		// Hero rows turn on from their own coroutine, 0.1 s apart, while the reward reveal
		// continues.
		StartCoroutine( Coroutine_HeroLevelUpEvent() );

		//보상 라벨 여덟번째
		yield return new WaitForSeconds(0.15f);
		sprite_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
		sprite_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);

		//보상 흰색 카드 아홉번째
		yield return new WaitForSeconds(0.15f);
		label_Reward.gameObject.GetComponent<TweenAlpha>().Reset();
		label_Reward.gameObject.GetComponent<TweenAlpha>().Play(true);

		//보상 아이템 숫자만큼 추가
		//1
		if(m_RewardCardResultList[0].gameObject.activeSelf)
		{
			// Only slots made active by UpdateClearResult are revealed, so that call must have run
			// by now; each waits 0.15 s, fades in over 0.3 s and rises from y 60 to y 72, and
			// hidden slots add no delay.
			yield return new WaitForSeconds(0.15f);
			m_RewardCardResultList[0].GetComponent<TweenAlpha>().Reset();
			m_RewardCardResultList[0].GetComponent<TweenAlpha>().duration = 0.3f;
			m_RewardCardResultList[0].GetComponent<TweenAlpha>().Play(true);
			m_RewardCardResultList[0].GetComponent<TweenPosition>().position = new Vector3(149,60,-3);
			TweenPosition.Begin(m_RewardCardResultList[0].gameObject,0.3f,new Vector3(149,72,-3));
		}
		if(m_RewardCardResultList[1].gameObject.activeSelf)
		{
			//2
			yield return new WaitForSeconds(0.15f);
			m_RewardCardResultList[1].GetComponent<TweenAlpha>().Reset();
			m_RewardCardResultList[1].GetComponent<TweenAlpha>().duration = 0.3f;
			m_RewardCardResultList[1].GetComponent<TweenAlpha>().Play(true);
			m_RewardCardResultList[1].GetComponent<TweenPosition>().position = new Vector3(-61,60,-3);
			TweenPosition.Begin(m_RewardCardResultList[1].gameObject,0.3f,new Vector3(-61,72,-3));
		}
		if(m_RewardCardResultList[2].gameObject.activeSelf)
		{
			//3
			yield return new WaitForSeconds(0.15f);
			m_RewardCardResultList[2].GetComponent<TweenAlpha>().Reset();
			m_RewardCardResultList[2].GetComponent<TweenAlpha>().duration = 0.3f;
			m_RewardCardResultList[2].GetComponent<TweenAlpha>().Play(true);
			m_RewardCardResultList[2].GetComponent<TweenPosition>().position = new Vector3(-270,60,-3);
			TweenPosition.Begin(m_RewardCardResultList[2].gameObject,0.3f,new Vector3(-270,72,-3));
		}

		//알림 메세지 
		//개방 안된 컨텐츠 오픈 표시.
		yield return new WaitForSeconds(0.15f);

		//룬 슬롯 개방
		if(openRuneSlot)
		{
			// Notices follow one 0.15 s pause; the rune slot notice shows with no extra wait, and
			// each later notice waits 0.2 s first.
			panel_openRuneSlot.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//오토스킬 개방
		if(openAutoSkill)
		{
			yield return new WaitForSeconds(0.2f);
			panel_OpenAutoSkill.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//결투장 개방
		if(openArena)
		{
			yield return new WaitForSeconds(0.2f);
			panel_OpenArena.GetComponent<UIShowHidePanelAlphaScale>().Show();

			// The monster arena notice needs both the arena flag and a MonsterArenaOpen console
			// value of exactly 1.
			if(ConsoleValue.Find("MonsterArenaOpen") == 1.0f)
			{
				yield return new WaitForSeconds(0.2f);
				panel_OpenMonsterArena.GetComponent<UIShowHidePanelAlphaScale>().Show();
			}
		}

		//파괴 웨이브 개방
		if(openWave)
		{
			yield return new WaitForSeconds(0.2f);
			panel_OpenWave.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//타워 개방
		if(openTower)
		{
			yield return new WaitForSeconds(0.2f);
			panel_OpenTower.GetComponent<UIShowHidePanelAlphaScale>().Show();
		}

		//피쿤 개방
		if(openPikun)
		{
			// The Pikun flag alone is not enough: unless the console value equals 1, neither the
			// wait nor the notice happens.
			if(ConsoleValue.Find("Mode.PiKun.Open") == 1.0f)
			{
				yield return new WaitForSeconds(0.2f);
				panel_OpenPikun.GetComponent<UIShowHidePanelAlphaScale>().Show();
			}
		}

		//버튼
		buttons.GetComponent<TweenAlpha>().Reset();
		buttons.GetComponent<TweenAlpha>().Play(true);

		// Started by name so that StopCoroutine with the same name in OnAutoRelese and
		// OnClick_Button_DirectStart can cancel it.
		if(GameOption.enableAutoGame)
			StartCoroutine("Coroutine_AutoExit");
	}	

	IEnumerator Coroutine_AutoExit()
	{
		yield return new WaitForSeconds(2.0f);
		// Auto play retries the same stage: the recorded index becomes the move target, and the
		// exit starts only if auto play is still on after the two-second wait.
		StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
		if(GameOption.enableAutoGame)
			StartCoroutine("Coroutine_LevelClear_Exit");
	}

	void StartLevelUpEvent()
	{
		int incExp = 0;
		// The out value is passed on as i_curExpMax, the experience maximum for the current level.
		Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv,out incExp);

		// preUserLV is the level before the stage; comparing it with the current level decides how
		// many full bar fills play.
		StartCoroutine(Coroutine_LevelUpEvent((int)StartLevel_Info.preUserLV, (int)Player_Info.instance.Lv, (int)Player_Info.instance.Exp, incExp));
	}

	/// <summary>
	/// Animates the level bar from the pre-stage level to the current one within about one second.
	/// With a level gain that second is split into equal parts: going from 3 to 5 gives devid 3, so
	/// each part lasts 1/3 s, filling the bar fully for levels 3 and 4 and then up to the current
	/// experience ratio. A current level below the previous one plays nothing.
	/// </summary>
	IEnumerator Coroutine_LevelUpEvent(int i_preLv, int i_curLv, int i_curExp, int i_curExpMax)
	{
		int percent = 0;
		float fCur = 0f;
		float time = 1.0f;

		if(i_preLv < i_curLv)
		{
			float devid = (i_curLv - i_preLv);
			devid += 1;
			time /= devid;

			int prelv;
			for(prelv = i_preLv;prelv < i_curLv;prelv++)
			{
				label_LevelnName.text = "[ffff00]Lv." + prelv.ToString() + "[-] " + Player_Info.instance.NicName;

				foreach(var factor in FixedLoops.SinFactor(time)) // 애니메이션 시간 조정
				{
					Progress_Level.sliderValue = factor;
					percent = (int)(Progress_Level.sliderValue * 100);
					label_Progress.text = percent.ToString() + "%";

					yield return new WaitForFixedUpdate();
				}

				// Empties the bar before the next level's fill starts.
				if(i_preLv < prelv+1) // Fill 초기화
					Progress_Level.sliderValue = 0;
			}

			label_LevelnName.text = "[ffff00]Lv." + prelv.ToString() + "[-] " + Player_Info.instance.NicName;

			yield return new WaitForFixedUpdate();

			// Reaching the level cap shows a full bar with the max-level text instead of a
			// percentage, plus the level-up sound and effect.
			if(prelv == Player_Info.instance.LvMax)
			{
				Progress_Level.sliderValue = 1;
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				AudioManager.instance.PlayOneShot(2, "enchant_success_normal", true);

				GameObject fxlv = Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
				fxlv.transform.parent = FxTrans.transform;

				yield break;
			}
			else
			{
				// A maximum of 0 counts as a full bar, and -1 leaves fCur at 0 so the bar stays
				// empty; otherwise 300 of 1200 exp, for example, gives fCur 0.25 and 25%.
				if(i_curExpMax == 0)
				{
					fCur = 1f;
					percent = 100;
				}
				else if(i_curExpMax != -1)
				{
					fCur = (float)i_curExp / (float)i_curExpMax;
					percent = (int)(fCur * 100);
				}

				foreach(var factor in FixedLoops.SinFactor(time)) // 애니메이션 시간 조정
				{
					Progress_Level.sliderValue = factor * fCur;
					percent = (int)(Progress_Level.sliderValue * 100);
					label_Progress.text = percent.ToString() + "%";

					yield return new WaitForFixedUpdate();
				}

				// The sound and effect play only on the level-gain path, after the final partial
				// fill.
				AudioManager.instance.PlayOneShot(2, "enchant_success_normal", true);
				GameObject fx = Instantiate(LevelUp_UIFxPrefab, FxTrans.transform.position, Quaternion.identity) as GameObject;
				fx.transform.parent = FxTrans.transform;
			}

		}
		else if(i_preLv == i_curLv)
		{
			// Without a level gain, the cap shows the max-level text at once, with no animation or
			// effect.
			if(i_curLv == Player_Info.instance.LvMax)
			{
				Progress_Level.sliderValue = 1;
				label_Progress.text = LocaleString.Find("Common.LvMaxComplete");
				yield break;
			}
			else
			{
				if(i_curExpMax == 0)
				{
					fCur = 1f;
					percent = 100;
				}
				else if(i_curExpMax != -1)
				{
					fCur = (float)i_curExp / (float)i_curExpMax;
					percent = (int)(fCur * 100);
				}

				foreach(var factor in FixedLoops.SinFactor(time)) // 애니메이션 시간 조정
				{
					Progress_Level.sliderValue = factor * fCur;
					percent = (int)(Progress_Level.sliderValue * 100);
					label_Progress.text = percent.ToString() + "%";

					yield return new WaitForFixedUpdate();
				}
			}
		}

		yield break;
	}

	IEnumerator Coroutine_HeroLevelUpEvent()
	{
		if(lvUpHeroInfoList == null) yield break;
		for(int i = 0; i < lvUpHeroInfoList.Length; i++)
		{
			if(i < m_ClearResultHeroList.Count)
			{
				m_ClearResultHeroList[i].gameObject.SetActive(true);
				yield return new WaitForSeconds(0.1f);
			}
		}
		yield break;
	}

	/// <summary>
	/// Zeroes the alpha of every element the intro sequence fades in, so each one starts invisible;
	/// reward cards and buttons are faded through their UIPanel, which needs at least three reward
	/// slots.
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
	/// Fills every result value and decides which card slots are active, so it must run before
	/// Coroutine_LevelClearInfo reaches the cards; lvUpHeroInfoList must be non-null here.
	/// </summary>
	public void UpdateClearResult()
	{
		ResetInfo();

		m_RewardCardResultList[0].gameObject.SetActive(false);
		m_RewardCardResultList[1].gameObject.SetActive(false);
		m_RewardCardResultList[2].gameObject.SetActive(false);

		// For playTime 125.7 this gives min 2 and sec 5; under one minute only the seconds are
		// shown.
		int min = (int)(playTime / 60f);
		int sec = (int)(playTime % 60f);
		if(min == 0)
			label_playTime_Value.text = sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second" );
		else
			label_playTime_Value.text = min.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Minute" )
				+ " " + sec.ToString() + LocaleString.Find("Level.Window.LevelClearResult.Second" );

		label_maxCombo_Value.text = maxComboCount.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp" );
		label_GetHeroExp_Value.text = takeHeroExp.ToString() + " " + LocaleString.Find("Level.Window.LevelClearResult.HeroExp" );

		label_LevelnName.text = "[ffff00]Lv." + Player_Info.instance.Lv.ToString() + "[-] " + Player_Info.instance.NicName;

		int a = 0;
		Player_Info.instance.GetLevelUpUserExp((int)Player_Info.instance.Lv, out a);
		float max = (float)a;
		float cur = (float)Player_Info.instance.Exp;
		Progress_Level.sliderValue = cur/max;

		int percent = (int)(Progress_Level.sliderValue * 100);
		label_Progress.text = percent.ToString() + "%";


		//보상 정보
		List<Candidate_RewardItem> rewardList = new List<Candidate_RewardItem>(Reward_Info.instance.AllRewardItemList.Values);
		// Reward items fill card slots from index 0 in AllRewardItemList.Values order, and the
		// next slot becomes a gold-only card with RewardItemInfo null; with two items, slots 0 and
		// 1 hold items and slot 2 holds gold.
		int i = 0;
		foreach(Candidate_RewardItem item in rewardList)
		{
			m_RewardCardResultList[i].gameObject.SetActive(true);
			m_RewardCardResultList[i].RewardItemInfo = item;
			i++;
		}
		m_RewardCardResultList[i].gameObject.SetActive(true);
		m_RewardCardResultList[i].RewardItemInfo = null;
		m_RewardCardResultList[i].Gold = takeGold;

		//용사 정보
		for(i = 0; i < lvUpHeroInfoList.Length; i++)
		{
			if(i < m_ClearResultHeroList.Count)	m_ClearResultHeroList[i].LvUpHeroInfo = lvUpHeroInfoList[i];
		}
	}
	
	/// <summary>
	/// Turns auto play off: cancels the pending auto exit, hides the auto battle message and shows
	/// the end-of-auto notice. Exit, next and retry call it before setting their own stage choice.
	/// </summary>
	public void OnAutoRelese()
	{
		StopCoroutine("Coroutine_AutoExit");
		GameOption.enableAutoGame = false;
		PanelRoot.Hide<UIPanel_Message_AutoBattle>();		
		PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
	}

	IEnumerator Coroutine_LevelClear_Exit()
	{
		PanelRoot.Show<UIPanel_Fade>();
		yield return StartCoroutine(PanelRoot.Get<UIPanel_Fade>().Coroutine_FadeOut(0.2f));
		LevelFacade.LoadLevel("Character_select");
	}

	void OnClick_Button_Exit()
	{
		if(blockButtonExit) return;
		blockButtonExit = true;
		if(GameOption.enableAutoGame) OnAutoRelese();
		// Unlike retry and next, exit writes 0 here rather than a stage index.
		StartLevel_Info.moveStageIndex = 0;
		StartLevel_Info.autoStart = false;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}

	void OnClick_Button_Next()
	{
		if(blockButtonNext) return;
		blockButtonNext = true;
		if(GameOption.enableAutoGame) OnAutoRelese();
		var preIndex = (int)StartLevel_Info.recordStageInfo.Index;
		// Targets the next recorded stage; a result of 0 falls back to the current stage.
		StartLevel_Info.moveStageIndex = WorldMapManager.instance.FindRecordNextStageInfoIndex(preIndex);
		StartLevel_Info.autoStart = false;
		if (StartLevel_Info.moveStageIndex == 0)
			StartLevel_Info.moveStageIndex = preIndex;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}

	void OnClick_Button_ReStart()
	{
		if(blockButtonReStart) return;
		blockButtonReStart = true;
		if(GameOption.enableAutoGame) OnAutoRelese();
		StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
		StartLevel_Info.autoStart = false;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}

	void OnClick_Button_DirectStart()
	{
		if(blockButtonDirectStart) return;
		blockButtonDirectStart = true;
		if(GameOption.enableAutoGame)
		{
			StopCoroutine("Coroutine_AutoExit");
			GameOption.enableAutoGame = false;
			PanelRoot.Hide<UIPanel_Message_AutoBattle>();		
			PanelRoot.Show<UIPanel_Message_Notice_Top>().ShowLocaleString("Common.AutoBattleEnd.Msg");
		}
		StartLevel_Info.moveStageIndex = (int)StartLevel_Info.recordStageInfo.Index;
		// Direct start is the only handler that sets autoStart to true, here for the same stage.
		StartLevel_Info.autoStart = true;
		StartCoroutine(Coroutine_LevelClear_Exit());
	}
}
