using UnityEngine;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/HeroBook/Panel_HeroBook_Preview", "Anchor_Center")]
public class UIPanel_HeroBook_Preview : MonoBehaviour {
	
	public UILabel label_LvnName;						// 영웅 이름 및 레벨 라벨
	public UILabel label_Type_Value;					// 감정(불, 얼음, 번개, 대지)
	public UILabel label_Job_Value;						// 직업(마법사, 궁수, 창기사)
	public UILabel label_Hp_Value;						// 생명력
	public UILabel label_Strength_Value;				// 물리 공격력
	public UILabel label_Defense_Value;					// 물리 방어력
	public UILabel label_MagicStrength_Value;			// 마법 공격력
	public UILabel label_MagicDefense_Value;			// 마법 방어력
	
	public UILabel label_LeaderSkillName_Value;			// 이것 부터 스킬 이름 및 설명
	public UILabel label_LeaderSkillDesc_Value;
	
	public UILabel label_TagSkillName_Value;
	public UILabel label_TagSkillDesc_Value;
	
	public UIClassIcon			classIcon;				// 클래스 아이콘
	public UITypeIcon			typeIcon;				// 감정 아이콘
	public UIJobIcon			jobIcon;				// 직업 아이콘
	
	public GameObject			JobNType;				// 직업 및 감정 객체
	
	public GameObject button_Synopsis;					// 상세정보 버튼
	
	public List<SkillPreview>	SkillPreviewList=new List<SkillPreview>();			// 스킬리스트
	
	public GameObject sprite_event;										// LordEvent 처리
	public List<GameObject> IceFXPreabs = new List<GameObject>();		// 훈련 완료 이팩트 리스트(얼음)
	public List<GameObject> FireFXPreabs = new List<GameObject>();		// 훈련 완료 이팩트 리스트(불)
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();	// 훈련 완료 이팩트 리스트(번개)
	public List<GameObject> EarthFXPreabs = new List<GameObject>();		// 훈련 완료 이팩트 리스트(대지)
	public GameObject FxTrans;					// 이팩트 나타낼 위치
	private GameObject Fx_UI;					// 이팩트 인스턴스
	
	public GameObject targetTexture;											// 영웅 모델링 객체
	
	private bool isSynopsisMode=false;											// 상세정보 모드 설정
	
	private HeroInfo			m_heroInfo;
	
	#region Properties
	public bool IsSynopsisMode {get{return isSynopsisMode;}set{isSynopsisMode=value;}}
	public HeroInfo				heroInfo
	{
		get		{return m_heroInfo;}
		// Assigning null stores null but leaves the previous hero's text and effect on screen,
		// because UpdateHeroInfo returns at once.
		set
		{
			m_heroInfo			= value;
			UpdateHeroInfo();
		}
	}
	#endregion
	
	#region Event Function
	private void Awake()
	{
		PanelRoot.Register<UIPanel_HeroBook_Preview>(this);
		
		// Back from this panel goes to exitHeroBook, which returns to the synopsis-close path
		// while UIPanel_HeroSynopsis is still registered, and to the book-close path otherwise.
		UndoRoot.StackCommand(this, exitHeroBook);
		
		isSynopsisMode=false;
		
		// 객체가 숨겨진 후에 호출되는 콜백함수로써 스킬 설명객체 숨김 처리를 함
		GetComponent<ShowHidePanel>().onHideFinished=hideSkillDesc;
		
		button_Synopsis.SetActive(false);
	}
	
	// 뒤로가기 시 HeroBook 으로 나왔다가 영구적안 영웅 Select 화면으로 돌아감
	void exitHeroBook()
	{
		if(PanelRoot.Contains<UIPanel_HeroSynopsis>())
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseBook_Synopsis();
		}
		else
		{
			RootScript.Get<UIEventReceiver_SelectCharState>().OnCloseHeroBook();
		}
	}
	
	void hideSkillDesc()
	{
		if(PanelRoot.Contains<UIPanel_SkillDesc>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
	}
	
	private void Start()
    {
		Refresh();
	}
	
	// Share 패널에서 스킬 Frame 버튼 클릭했을 경우의 행동을 정의해주기
	private void clickSpriteSkill(int index)
	{
		// Tapping the slot whose description is already shown closes it, so the same frame toggles
		// the popup.
		if(PanelRoot.Contains<UIPanel_SkillDesc>() && index==PanelRoot.Get<UIPanel_SkillDesc>().SkillNum)
		{
			PanelRoot.Get<UIPanel_SkillDesc>().OnClick_Button_Close();
			return;
		}
		
		UIPanel_SkillDesc panel=PanelRoot.Show<UIPanel_SkillDesc>();
		// Slot numbers start at 1 and list indices at 0, so slot 1 reads SkillPreviewList[0].
		panel.label_Name.text=SkillPreviewList[index-1].SkillName;
		panel.label_Desc.text=SkillPreviewList[index-1].SkillDesc;
		panel.SkillNum=index;
	}
	
	// 스킬 Frame 버튼 클릭했을 경우(스킬 이름 및 설명이 나옴)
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
	#endregion
	
	
	#region Private
	private void UpdateHeroInfo()
	{
		// The leader, tag and skill reads below assume recordHeroInfo and its HeroLeaderSkill and
		// HeroTagSkill are set whenever the hero is.
		if(m_heroInfo==null)	{return;}
		
		JobNType.SetActive(true);
		
		if(PanelRoot.Contains<UIPanel_SkillDesc>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
		
		button_Synopsis.SetActive(true);
		targetTexture.SetActive(true);
		
		classIcon.SetHeroClass(m_heroInfo.recordHeroInfo);
		typeIcon.HeroType=m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType=m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		
		label_Job_Value.text=m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		label_LvnName.text="[ffff00]Lv."+m_heroInfo.lv+"[-] "+m_heroInfo.Name;					// 레벨 표시 추가
		
		label_Type_Value.text=m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		
		label_Hp_Value.text=m_heroInfo.HpMax.ToString();
		label_Strength_Value.text=m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text=m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text=m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text=m_heroInfo.MagicDefensivePower.ToString();
		
		// 이벤트 수치 보람 처리
		if(m_heroInfo.event_skill!=0)
		{
			label_Hp_Value.color=Player_Info.color_pupple;
			label_Strength_Value.color=Player_Info.color_pupple;
			label_Defense_Value.color=Player_Info.color_pupple;
			label_MagicStrength_Value.color=Player_Info.color_pupple;
			label_MagicDefense_Value.color=Player_Info.color_pupple;
			
			sprite_event.SetActive(true);
		}
		else
		{
			label_Hp_Value.color=Color.white;
			label_Strength_Value.color=Color.white;
			label_Defense_Value.color=Color.white;
			label_MagicStrength_Value.color=Color.white;
			label_MagicDefense_Value.color=Color.white;
			
			sprite_event.SetActive(false);
		}

		// 첫 번째 패시브 스킬은 HeroLeaderSkill 의 이름 및 설명 표기
		if(m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo!=null)
		{
			label_LeaderSkillName_Value.text=m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text=m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else						// 첫 번째 패시브 스킬이 없는 경우 -> 없음 으로 표기되도록 처리
		{
			label_LeaderSkillName_Value.text="[ff0000]"+LocaleString.Find("Common.NoHave")+"[-]";
			label_LeaderSkillDesc_Value.text=string.Empty;
		}
		
		// 두 번째 패시브 스킬은 HeroTagSkill 의 이름 및 설명 표기
		if(m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo!=null)
		{
			label_TagSkillName_Value.text=m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text=m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else
		{
			label_TagSkillName_Value.text="[ff0000]"+LocaleString.Find("Common.NoHave")+"[-]";
			label_TagSkillDesc_Value.text=string.Empty;
		}
		
		// 스킬 정보 초기화
		foreach(SkillPreview skill in SkillPreviewList)
		{
			skill.sprite_Skill.spriteName=string.Empty;
			skill.sprite_Skill.gameObject.SetActive(false);
			skill.sprite_Skill_BG.gameObject.SetActive(false);
			skill.SkillName=string.Empty;
			skill.SkillDesc=string.Empty;
		}

		for(int i=0;i<m_heroInfo.recordHeroInfo.HeroSkillList.Length;i++)
		{
			// 스킬 습득 여부에 따라 표기 되도록
			if(m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo!=null)
			{
				// A hero with more skills than slots stops here, and this return also skips
				// updateFX, so the old effect stays. For example, 4 skills with 3 slots ends at
				// i=3.
				if(SkillPreviewList.Count<=i)		// 크기가 벗어나면 텍스트 표시 넘어감
				{
					return;
				}
				
				SkillPreviewList[i].sprite_Skill.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive(true);
				SkillPreviewList[i].sprite_Skill.spriteName=m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;
				SkillPreviewList[i].SkillName=m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name+"("+LocaleString.Find("Common.RequireMp")+":"+m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp+")";
				SkillPreviewList[i].SkillDesc=m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;

			}
		}
		
		updateFX();					// 이팩트 업뎃
	}
	
	// 이팩트 업뎃
	private void updateFX()
	{
		if(m_heroInfo==null)	{return;}
		
		// Destroyed before a new one is made, so only one effect instance is ever under FxTrans.
		if(null!=Fx_UI)
		{
			Object.DestroyImmediate(Fx_UI);
			Fx_UI=null;
		}
		
		// Index into each element's prefab list: Archer 1, Magician 2, Lancer 3, any other class
		// 0. Every list needs at least 4 entries.
		int type=0;
		
		if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class==Hero_Desc_Info.eClass.Archer)
		{
			type=1;
		}
		else if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class==Hero_Desc_Info.eClass.Magician)
		{
			type=2;
		}
		else if(m_heroInfo.recordHeroInfo.HeroDescInfo.Class==Hero_Desc_Info.eClass.Lancer)
		{
			type=3;
		}
		
		// An element outside these four cases leaves Fx_UI null, so no effect is shown.
		switch(m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
		case Hero_Formula_Info.eType.Ice:
			Fx_UI=Instantiate(IceFXPreabs[type],FxTrans.transform.position,Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Fire:
			Fx_UI=Instantiate(FireFXPreabs[type],FxTrans.transform.position,Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Electric:
			Fx_UI=Instantiate(ElectricFXPreabs[type],FxTrans.transform.position,Quaternion.identity) as GameObject;
			break;
		case Hero_Formula_Info.eType.Earth:
			Fx_UI=Instantiate(EarthFXPreabs[type],FxTrans.transform.position,Quaternion.identity) as GameObject;
			break;
		}
		
		// 위의 case 별로 해당 타입 이팩트가 정해지면 이팩트를 위한 Trans Instance 를 자식으로 등록
		if(null!=Fx_UI)
		{
			Fx_UI.transform.parent=FxTrans.transform;
		}
	}
	
	private void Refresh()
	{
		// Cleared first so the updateFX call at the end destroys any effect and then returns
		// without making a new one.
		m_heroInfo=null;
		
		JobNType.SetActive(false);
		
        classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		
		targetTexture.SetActive(false);
		
		if(PanelRoot.Contains<UIPanel_SkillDesc>())
		{
			PanelRoot.Hide<UIPanel_SkillDesc>();
		}
		
        label_LvnName.text=string.Empty;
		label_Type_Value.text=string.Empty;
		
		label_Hp_Value.text=string.Empty;
		label_Strength_Value.text=string.Empty;
		label_Defense_Value.text=string.Empty;
		
		// 스킬 정보 초기화
		foreach(SkillPreview skill in SkillPreviewList)
		{
			skill.sprite_Skill.spriteName=string.Empty;
			skill.sprite_Skill.gameObject.SetActive(false);
			skill.sprite_Skill_BG.gameObject.SetActive(false);
			skill.SkillName=string.Empty;
			skill.SkillDesc=string.Empty;
		}
		
		updateFX();		// 이팩트 업뎃
	}
	
	private void OnClick_Button_Synopsis()
	{
		// Gives up if the touch lock cannot be taken, so a second tap during the switch does
		// nothing.
		if(!UITouchBlocker.TryLock(string.Empty)) return;
		
		isSynopsisMode=true;
		
		button_Synopsis.SetActive(false);
		
		// HeroSynopsis 로 가는 방식 변경(가장 괜찮은 UI 인 HeroSynopsis 를 사용)
		PanelRoot.Hide<UIPanel_HeroBook>();
		PanelRoot.Show<UIPanel_HeroSynopsis>().heroInfo=m_heroInfo;
	}
	
	public void Synopsis_Close()
	{
		isSynopsisMode=false;
		
		button_Synopsis.SetActive(true);
		
		PanelRoot.Hide<UIPanel_HeroSynopsis>();
		
		// 마지막에 클릭 했던 영웅 셋팅을 유지
		PanelRoot.Show<UIPanel_HeroBook>().SetSelectedHeroOnBegin(RootScript.Get<UIEventReceiver_SelectCharState>().LastSelectHeroFromBook);
	}
	#endregion
}
