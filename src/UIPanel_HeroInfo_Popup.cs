/*
 * Drives a hero detail popup: assigning heroInfo fills the labels, icons, skill previews and
 * action buttons, and showing the panel spawns an element effect under FxTrans. Awake registers
 * the panel with PanelRoot, pushes the close handler onto UndoRoot, and hooks the ShowHidePanel
 * callbacks so the effect is created when showing finishes and destroyed when hiding begins.
 * Button handlers check the hero's state and show a message panel when an action is refused.
 * Otherwise they hand the hero to UIEventReceiver_SelectCharState or the team setting panel and
 * close. Extraction, crush and random level-up run server calls in coroutines, then update player
 * data, the inventory and quests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[UIPanelPrefab("Prefabs/UI/TeamSetting/Panel_HeroInfo_Popup", "Anchor_Center")]
public class UIPanel_HeroInfo_Popup : MonoBehaviour {
	// labels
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

	public UILabel MaxLV_Value;
	public UILabel NextLv_Exp_Value;
	public UILabel Label_CrushStampCount;
	public UISlider Progress_Exp;

	// icons
	public UIClassIcon classIcon;
	public UITypeIcon typeIcon;
	public UIJobIcon jobIcon;

	//components
	public GameObject JobNType;

	// skill sprites
	public List<SkillPreview> SkillPreviewList = new List<SkillPreview>();

	//  Event
	public GameObject sprite_event;

	//  Button
	public GameObject Button_PartyExit;
	public GameObject Button_PartyAllExit;
	public GameObject Button_PartyEnter;
	public GameObject Button_PartyMove;
	public GameObject Button_Evolution;
	public GameObject Button_FinalityStrenthen;
	public GameObject Button_RandomLvUp;
	public GameObject Button_Transcend;

	/// <summary>
	/// Shown while a hero is displayed and hidden again by OnClick_Button_Close and Refresh,
	/// alongside the render-target avatar managed through SceneState_SelectChar.
	/// </summary>
	public GameObject targetTexture;
	public GameObject FxTrans;
	/// <summary>
	/// Holds the effect spawned by updateFX. updateFX, onHideBegin and OnClick_Button_Close each
	/// destroy it and set it back to null, so at most one instance is kept here.
	/// </summary>
	private GameObject Fx_UI;

	/// <summary>
	/// Each element list is indexed by the rank worked out in updateFX, from 0 to 3, so a class-6
	/// hero reads the fourth entry of its element's list.
	/// </summary>
	public List<GameObject> IceFXPreabs = new List<GameObject>();
	public List<GameObject> FireFXPreabs = new List<GameObject>();
	public List<GameObject> ElectricFXPreabs = new List<GameObject>();
	public List<GameObject> EarthFXPreabs = new List<GameObject>();

	// info
	private HeroInfo m_heroInfo;
	/// <summary>
	/// Setting the hero rebuilds the whole panel and switches the render-target avatar. To change
	/// the hero without a refresh, write m_heroInfo directly, as OnClick_Button_Sell does when it
	/// clears it.
	/// </summary>
	public HeroInfo heroInfo {
		get { return m_heroInfo; } 
		set { m_heroInfo = value; UpdateHeroInfo(); }
	}

	private void Awake()
	{
		// Registering lets other code reach this panel through PanelRoot. Stacking
		// OnClick_Button_Close on UndoRoot routes the back action through the same cleanup as the
		// close button.
		PanelRoot.Register<UIPanel_HeroInfo_Popup>( this );
		UndoRoot.StackCommand( this , OnClick_Button_Close , false );

		// The effect is spawned only after the show animation ends and removed as soon as hiding
		// starts, so it is not left in the scene while the panel animates out.
		GetComponent<ShowHidePanel>().onShowFinished = onShowFinished ;
		GetComponent<ShowHidePanel>().onHideBegin    = onHideBegin ;
	}

	private void Update() 
	{
		// Read from Player_Info every frame, so the stamp count follows the current total without
		// any notification from other code.
		Label_CrushStampCount.text = Player_Info.instance.CrushStamp.ToString();
	}

	private void onShowFinished() { updateFX(); }

	private void onHideBegin() 
	{
		if( null != Fx_UI ) {
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}
	}

	/// <summary>
	/// Transcend is offered only if all of these hold: a TranscendenceConfiguration record exists
	/// for the hero's ExpInfoIndex, the hero is at HeroInfo.Class_Max or above, enchant is at
	/// Enchant_LvMax, and level has reached LvMax. A hero not yet transcended passes at that point.
	/// An already transcended hero must also have reached Total_LvMax and sit below the console
	/// value HeroTranscendEnableLevel. Example: with that value at 3, a step-2 hero at Total_LvMax
	/// passes, while a step-3 hero does not.
	/// </summary>
	public bool IsEnableTranscend()
	{
		if( m_heroInfo == null ) return false;

		Record_Hero_Transcend_Info Info = (Record_Hero_Transcend_Info) (GameKernel.GameDatabase.FindRecord( "TranscendenceConfiguration", m_heroInfo.recordHeroInfo.HeroDescInfo.ExpInfoIndex ));
		if( Info == null )
			return false;
		if( m_heroInfo.Class < HeroInfo.Class_Max )
			return false;
		if( m_heroInfo.enchant_lv.Value < HeroInfo.Enchant_LvMax || m_heroInfo.LvMax > m_heroInfo.lv.Value )
			return false;
		int MaxTranscendStep = (int) (ConsoleValue.Find("HeroTranscendEnableLevel"));
		if( 0 < m_heroInfo.transcend_Step.Value ) {
			if ( m_heroInfo.Total_LvMax <= m_heroInfo.lv.Value )
			{
				if( MaxTranscendStep <= m_heroInfo.transcend_Step.Value )
					return false;
				return true;
			}
			else
				return false;
		}
		return true;
	}

	/// <summary>
	/// Only the class matters: any hero at HeroInfo.Class_Max or above gets the finality strengthen
	/// button in place of the evolution button.
	/// </summary>
	public bool IsEnableFinalityStrenthen()
	{
		if( m_heroInfo == null )
			return false;
		if( m_heroInfo.Class < HeroInfo.Class_Max )
			return false;

		return true;

	}

	/// <summary>
	/// Every button starts hidden and each pair is then resolved. Transcend replaces random
	/// level-up when IsEnableTranscend holds, finality strengthen replaces evolution at max class,
	/// and the party buttons follow team membership. PartyAllExit stays hidden here.
	/// </summary>
	private void updatePartyButtons()
	{
		Button_PartyExit.SetActive( false );
		Button_PartyAllExit.SetActive( false );
		Button_PartyEnter.SetActive( false );
		Button_PartyMove.SetActive( false );

		Button_FinalityStrenthen.SetActive( false );
		Button_Evolution.SetActive( false );

		// 초월 가능할때는 랜덤경험치 버튼을 막고 초월 버튼을 활성화
		if( IsEnableTranscend() )
		{
			Button_RandomLvUp.SetActive( false );
			Button_Transcend.SetActive( true );
		}
		else
		{
			Button_RandomLvUp.SetActive( true );
			Button_Transcend.SetActive( false );
		}

		if( IsEnableFinalityStrenthen() )
		{
			Button_FinalityStrenthen.SetActive( true );
		}
		else
		{
			Button_Evolution.SetActive( true );
		}

		// A hero outside the current party gets only Enter. A party member gets Move, plus Exit
		// unless it is the current leader, so the leader cannot be taken out from this popup.
		if( !Player_Info.instance.IsCurrentParty(m_heroInfo) ) {
			Button_PartyEnter.SetActive( true );
		}
		else {
			if( Player_Info.instance.IsCurrentLeader(m_heroInfo) )
				Button_PartyExit.SetActive( false );
			else
				Button_PartyExit.SetActive( true );
			Button_PartyMove.SetActive( true );
		}
	}

	/// <summary>
	/// Fills icons, the name line, stats, max level and the experience bar from m_heroInfo, which
	/// must be set; UpdateHeroInfo returns early on null. The [RRGGBB]...[-] NGUI markup colors the
	/// level prefix: one tint for transcended heroes and yellow otherwise, matching MaxLV_Value's
	/// color.
	/// </summary>
	private void updateIconAndProperty()
	{
		JobNType.SetActive( true );
		targetTexture.SetActive(true);

		// icons
		classIcon.SetHeroClass( m_heroInfo.recordHeroInfo , (byte)(int) m_heroInfo.EssenceStemp_Step );
		typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
		jobIcon.JobType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Job;
		label_Job_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.JOB_ToString;
		
		// labels
		if( 0 < (int)m_heroInfo.transcend_Step )
			label_LvnName.text = "[B470FF]Lv." + m_heroInfo.lv + "[-]" + " " + m_heroInfo.Name;
		else
			label_LvnName.text = "[ffff00]Lv." + m_heroInfo.lv + "[-]" + " " + m_heroInfo.Name;

		label_Type_Value.text = m_heroInfo.recordHeroInfo.HeroFormulaInfo.TYPE_ToString;
		// A positive enchant shows as a plus sign and the number, e.g. +3; zero leaves the label
		// empty.
		if(0 < (int) m_heroInfo.enchant_lv )
			label_Strengthen.text = "+" + m_heroInfo.enchant_lv;
		else
			label_Strengthen.text = string.Empty;
		label_Hp_Value.text = m_heroInfo.HpMax.ToString();
		label_Strength_Value.text = m_heroInfo.AttackPower.ToString();
		label_Defense_Value.text = m_heroInfo.DefensivePower.ToString();
		label_MagicStrength_Value.text = m_heroInfo.MagicPower.ToString();
		label_MagicDefense_Value.text = m_heroInfo.MagicDefensivePower.ToString();
		MaxLV_Value.text = "Lv." + m_heroInfo.Total_LvMax;
		if( 0 < (int) m_heroInfo.transcend_Step )
			MaxLV_Value.color = Player_Info.color_pupple;
		else
			MaxLV_Value.color = Player_Info.color_yellow;

		// Stat colors come from one of two sources. An active event skill turns all five stat
		// labels purple and shows the event sprite. Otherwise each stat whose essence stamp rate
		// is above 0 turns red, and the event sprite is hidden if it is assigned.
		if( 0 != (int)m_heroInfo.event_skill )
		{
			// 이벤트 스킬적용중일 경우
			label_Hp_Value.color = Player_Info.color_pupple;
			label_Strength_Value.color = Player_Info.color_pupple;
			label_Defense_Value.color = Player_Info.color_pupple;
			label_MagicStrength_Value.color = Player_Info.color_pupple;
			label_MagicDefense_Value.color = Player_Info.color_pupple;

			if( null != sprite_event )	
				sprite_event.SetActive (true);
		}
		else
		{
			//정수 적용중일 경우
			float hp_Rate = m_heroInfo.GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption.HpMax );
			float strength_Rate = m_heroInfo.GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption.AttackPower );
			float defense_Rate = m_heroInfo.GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption.DefensivePower );
			float magicStrength_Rate = m_heroInfo.GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption.MagicPower );
			float magicDefense_Rate = m_heroInfo.GetEssenceStempValueRate( Record_HeroEssenceStempInfo.eOption.MagicDefensivePower );

			if(0 < hp_Rate)
				label_Hp_Value.color = Color.red;
			if( 0 < strength_Rate )
				label_Strength_Value.color = Color.red;
			if ( 0 < defense_Rate )
				label_Defense_Value.color = Color.red;
			if ( 0 < magicStrength_Rate )
				label_MagicStrength_Value.color = Color.red;
			if ( 0 < magicDefense_Rate )
				label_MagicDefense_Value.color = Color.red;

			if( null != sprite_event )
				sprite_event.SetActive(false);
		}

		// At exactly Total_LvMax the bar is full and localized max-level text replaces the
		// numbers. Otherwise the bar is exp over the level's requirement: 150 of 600 gives 0.25. A
		// requirement of 0 sets the bar to 0 instead of dividing.
		if ( (int) m_heroInfo.lv == m_heroInfo.Total_LvMax ) {
			NextLv_Exp_Value.text = LocaleString.Find("Common.LvMaxComplete");
			Progress_Exp.sliderValue = 1.0f;
		}
		else {
			int maxLevelExp = 0;
			Player_Info.instance.GetLevelUpExp( (int) m_heroInfo.lv , m_heroInfo.ExpInfoIndex, out maxLevelExp ); 

			NextLv_Exp_Value.text = m_heroInfo.exp.ToString() + "/" + maxLevelExp.ToString() + " EXP";
			if ( maxLevelExp == 0 ) {
				Progress_Exp.sliderValue = 0f;
				return ;
			}
			float max = (float)maxLevelExp;
			float nowExp = (int) m_heroInfo.exp;
			Progress_Exp.sliderValue = nowExp / max;
		}
	}

	private void updateFX()
	{
		if ( null != Fx_UI )
		{
			DestroyImmediate( Fx_UI);
			Fx_UI = null;
		}

		// Maps the hero record's class to an effect tier: 4 becomes 1, 5 becomes 2, 6 becomes 3,
		// and any other class becomes 0.
		int rank = 0;
		if(4 == (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
		{
			rank = 1;
		}
		else if(5 == (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
		{
			rank = 2;
		}
		else if(6 == (int)m_heroInfo.recordHeroInfo.HeroDescInfo.Class)
		{
			rank = 3;
		}

		// Only the four listed elements spawn an effect. Any other type leaves Fx_UI null, and the
		// parenting step below is skipped.
		switch(m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type)
		{
			case Hero_Formula_Info.eType.Ice:
				Fx_UI = Instantiate(IceFXPreabs[rank], FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;

			case Hero_Formula_Info.eType.Fire:
				Fx_UI = Instantiate(FireFXPreabs[rank], FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;

			case Hero_Formula_Info.eType.Electric:
				Fx_UI = Instantiate(ElectricFXPreabs[rank], FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;

			case Hero_Formula_Info.eType.Earth:
				Fx_UI = Instantiate(EarthFXPreabs[rank], FxTrans.transform.position, Quaternion.identity) as GameObject;
				break;
		}

		// The effect was spawned at FxTrans's world position; parenting it there makes it follow
		// that transform from now on.
		if(Fx_UI != null)
			Fx_UI.transform.parent = FxTrans.transform;
	}

	/// <summary>
	/// Leader and tag skills show their name and description, or a red localized "none" text with
	/// an empty description. All preview slots are cleared first. Then slot i is filled for each
	/// HeroSkillList entry i that has a skill record; entries without one leave their slot hidden.
	/// The method returns as soon as a skill has no slot left.
	/// </summary>
	private void updateSkill()
	{
		if( m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo != null ) {
			label_LeaderSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Name;
			label_LeaderSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroLeaderSkill.recordSkillInfo.Description;
		}
		else {
			label_LeaderSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_LeaderSkillDesc_Value.text = string.Empty;
		}
		
		if( m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo != null ) {
			label_TagSkillName_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Name;
			label_TagSkillDesc_Value.text = m_heroInfo.recordHeroInfo.HeroTagSkill.recordSkillInfo.Description;
		}
		else {
			label_TagSkillName_Value.text = "[ff0000]" + LocaleString.Find("Common.NoHave") + "[-]";
			label_TagSkillDesc_Value.text = string.Empty;
		}

		foreach( SkillPreview preview in SkillPreviewList ) {
			preview.sprite_Skill.spriteName = string.Empty;
			preview.sprite_Skill.gameObject.SetActive( false );
			preview.sprite_Skill_BG.gameObject.SetActive( false );

			preview.SkillName = string.Empty;
			preview.SkillDesc = string.Empty;
		}
		for( int i = 0; i < m_heroInfo.recordHeroInfo.HeroSkillList.Length; i++ ) {
			if( m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo != null ) {
				if( SkillPreviewList.Count <= i )
					return;

				SkillPreviewList[i].sprite_Skill.gameObject.SetActive( true );
				SkillPreviewList[i].sprite_Skill_BG.gameObject.SetActive( true );

				SkillPreviewList[i].sprite_Skill.spriteName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.SpriteName;

				// The stored name carries the MP cost, as Name(<localized RequireMp text>:30) for
				// a cost of 30. showSpriteSkill copies this text into the description popup.
				SkillPreviewList[i].SkillName = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Name + "(" + LocaleString.Find("Common.RequireMp") + ":" + m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.RequireMp.ToString() + ")";
				SkillPreviewList[i].SkillDesc = m_heroInfo.recordHeroInfo.HeroSkillList[i].recordSkillInfo.Description;
			}
		}
	}

	/// <summary>
	/// Any open skill description popup is closed first, so it cannot keep describing the previous
	/// hero; then the panel is rebuilt in three passes. Pass false to keep the current
	/// render-target avatar, as the random level-up coroutine does after changing the same hero.
	/// </summary>
	public void UpdateHeroInfo( bool i_bChangeRenderTarget = true)
	{
		if ( PanelRoot.Contains<UIPanel_SkillDesc_Popup>() )
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		
		if( m_heroInfo == null ) 
			return;

		if ( i_bChangeRenderTarget)
			SceneState_SelectChar.instance.ChangeRenderTargetAvatar( m_heroInfo );

		updatePartyButtons();
		updateIconAndProperty();
		updateSkill();
	}

	/// <summary>
	/// Only calls CreateFormula on the current hero and does not touch any label. m_heroInfo must
	/// be set.
	/// </summary>
	public void RefreshHeroAvatar()
	{
		m_heroInfo.CreateFormula();
	}

	/// <summary>
	/// Shared teardown for the close button, the undo stack and most actions that leave the popup.
	/// It removes the effect, the render-target avatar, the texture and any skill description
	/// popup, then hides this panel.
	/// </summary>
	public void OnClick_Button_Close()
	{
		if( null != Fx_UI ) {
			DestroyImmediate(Fx_UI);
			Fx_UI = null;
		}

		SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
		targetTexture.SetActive(false);

		if ( PanelRoot.Contains<UIPanel_SkillDesc_Popup>() )
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();

		PanelRoot.Hide( this );
	}

	/// <summary>
	/// Works as a toggle. Clicking the skill whose description is already open closes it. Any other
	/// click shows the popup and fills it from slot index - 1, because the handlers pass 1-based
	/// numbers.
	/// </summary>
	private void showSpriteSkill( int index )
	{
		if ( PanelRoot.Contains<UIPanel_SkillDesc_Popup>() && index == PanelRoot.Show<UIPanel_SkillDesc_Popup>().SkillNum)
		{
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
			return;
		}

		UIPanel_SkillDesc_Popup popup = PanelRoot.Show<UIPanel_SkillDesc_Popup>();
		popup.label_Name.text = SkillPreviewList[ index - 1 ].SkillName;
		popup.label_Desc.text = SkillPreviewList[ index - 1 ].SkillDesc;
		popup.SkillNum = index;
	}

	/// <summary>
	/// The three skill icon handlers pass 1-based slot numbers to showSpriteSkill.
	/// </summary>
	private void OnClick_Sprite_Skill_1()
	{
		showSpriteSkill( 1 );
	}

	private void OnClick_Sprite_Skill_2()
	{
		showSpriteSkill( 2 );
	}

	private void OnClick_Sprite_Skill_3()
	{
		showSpriteSkill( 3 );
	}


	/// <summary>
	/// Move and Enter both only select the hero in the team setting panel and close. Without that
	/// panel, the popup just closes.
	/// </summary>
	private void OnClick_Button_PartyMove()
	{
		// Each action handler first tries UITouchBlocker.TryLock and returns without doing
		// anything when the lock is not granted.
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( ! PanelRoot.Contains<UIPanel_TeamSetting>() ) {
			OnClick_Button_Close();
			return;
		}
		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero( m_heroInfo );
		OnClick_Button_Close();

	}

	private void OnClick_Button_PartyEnter()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( ! PanelRoot.Contains<UIPanel_TeamSetting>() ) {
			OnClick_Button_Close();
			return;
		}
		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero( m_heroInfo );
		OnClick_Button_Close();
	}

	/// <summary>
	/// Unlike Move and Enter, Exit also calls OnExitParty on the team setting panel after selecting
	/// the hero.
	/// </summary>
	private void OnClick_Button_PartyExit()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( ! PanelRoot.Contains<UIPanel_TeamSetting>() ) {
			OnClick_Button_Close();
			return;
		}
		PanelRoot.Get<UIPanel_TeamSetting>().SelectHero( m_heroInfo );
		PanelRoot.Get<UIPanel_TeamSetting>().OnExitParty();
		OnClick_Button_Close();
	}

	/// <summary>
	/// Returns the experience the enchant table row gives for the hero's current enchant level, or
	/// 0 when the row is missing. Both callers treat 0 as enchanting being finished.
	/// </summary>
	private int GetEnchantLevelUpExp( int i_EnchantExpInfoIndex , int i_currentEnchant )
	{
		// 강화 경험치 테이블에서 강화레벨에 필요한 경험치를 가져온다.
		Record_Hero_EnchantExp_Info EnchantExpRecord = (Record_Hero_EnchantExp_Info) GameKernel.GameDatabase.FindRecord( "Table_Hero_Enchant_Exp_Info", i_EnchantExpInfoIndex );
		
		if ( EnchantExpRecord != null )
		{
			return EnchantExpRecord.GetEnchantLevelUpExp( i_currentEnchant );
		}
		return 0;
	}

	/// <summary>
	/// Does not close this popup; it hides only the skill description popup before the rune setting
	/// screen opens for the hero.
	/// </summary>
	private void OnClick_Button_RuneSetting()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( PanelRoot.Contains<UIPanel_SkillDesc_Popup>() )
			PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnOpenRuneSetting( m_heroInfo );

	}

	/// <summary>
	/// Refused when the enchant table reports nothing left to gain, or when the player owns no
	/// strengthen material for this character; each case has its own message. Otherwise
	/// strengthening opens and the popup closes.
	/// </summary>
	private void OnClick_Button_Strengthen()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		int EnchantExpInfoIndex = (int)m_heroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex;

		// 남은 Exp가 없을경우
		int NeedExp = GetEnchantLevelUpExp( EnchantExpInfoIndex , (int) m_heroInfo.enchant_lv );

		
		if ( 0 == NeedExp )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.NoMoreStrengthen" );
			return;
		}

		// 재료가 없을 경우
		if ( ! Player_Info.instance.HasStrengthenMaterialHero( m_heroInfo.char_no ) )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotStrengthenNoMaterial" );
			return;
		}


		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnOpenStrengthen( m_heroInfo );
		OnClick_Button_Close();
	}

	private void OnClick_Button_FinalityStrengthen()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnOpenFinalityStrengthen( m_heroInfo );
		OnClick_Button_Close();
	}

	/// <summary>
	/// Checks run in order and the first failure shows its message: already at the record's
	/// ClassMax, level below the record's LvMax, hero in use, enchant not finished (shown with the
	/// same max-level message), then missing materials.
	/// </summary>
	private void OnClick_Button_Evolution()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( m_heroInfo.Class == (int)m_heroInfo.recordHeroInfo.ClassMax )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.NoMoreEvolution" );
			return;
		}
		else if ( (int)m_heroInfo.lv < (int)m_heroInfo.recordHeroInfo.LvMax )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.TryEvolutionWithMaxLevel" );
			return;
		}
		else if ( m_heroInfo.used )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotTryEvolutionInParty" );
			return;
		}
		else
		{
			int EnchantExpInfoIndex = (int)m_heroInfo.recordHeroInfo.HeroDescInfo.EnchantExpInfoIndex;
			int NeedExp = GetEnchantLevelUpExp( EnchantExpInfoIndex , (int) m_heroInfo.enchant_lv );
			if ( NeedExp != 0 )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.TryEvolutionWithMaxLevel" );
				return;
			}

			// 재료 부족시
			if ( ! Player_Info.instance.HasEvolutionMaterialHero( m_heroInfo.Class , (int)m_heroInfo.enchant_lv, m_heroInfo.char_no ) )
			{
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotEvolutionNoMaterial" );
				return;
			}
		}

		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnOpenEvolution( m_heroInfo );
		OnClick_Button_Close();
	}

	/// <summary>
	/// Only material ownership is checked here. Eligibility was settled when updatePartyButtons
	/// chose to show this button.
	/// </summary>
	private void OnClick_Button_Transcend()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( ! Player_Info.instance.HasTranscendMaterialHero( m_heroInfo.Class, (int)m_heroInfo.recordHeroInfo.Index, m_heroInfo.char_no ) )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotTranscendNoMaterial" );
			return;
		}
		
		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnOpenTranscend( m_heroInfo );
		OnClick_Button_Close();
	}

	/// <summary>
	/// Refused for a hero in use. Otherwise the popup closes first, then the hero goes to the sell
	/// popup and m_heroInfo is cleared directly, bypassing the property so no refresh runs on null.
	/// </summary>
	private void OnClick_Button_Sell()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( m_heroInfo.used ) {
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotSellHeroInParty" );
			return;
		}

		OnClick_Button_Close();
		PanelRoot.Show<UIPanel_HeroSell_Popup>().heroInfo = m_heroInfo;
		m_heroInfo = null;

		JobNType.SetActive( false );
	}



	//영혼추출 버튼
	private void OnClick_Button_Extraction()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		// Heroes in use are refused. Heroes carrying runes, or of class above 2, get a warning
		// prompt first. Every path that goes on passes through OnExtractionOk's second
		// confirmation before the server call.
		if( m_heroInfo.used )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotExtractionHeroInParty" );
			return;
		}

		if(0 < m_heroInfo.RuneCount() )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.RuneMaterialHero"), OnExtractionOk,
					null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		if ( 2 < m_heroInfo.Class )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Extraction.3StarMaterialHero"), OnExtractionOk,
					null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		OnExtractionOk();
	}

	private void OnExtractionOk()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.DoSoulExtraction"), OnExtraction, null, string.Empty, string.Empty);
	}

	private void OnExtraction()
	{
		StartCoroutine( Coroutine_Extraction() );
	}

	/// <summary>
	/// Sends one extraction element for this hero and waits for the server call. On errorCode 0 the
	/// hero's selected and choiced flags are cleared, it is removed from the player's list and the
	/// inventory, and the popup closes; any other code changes nothing here. The null check covers
	/// m_heroInfo being cleared during the wait.
	/// </summary>
	public IEnumerator Coroutine_Extraction()
	{
		List<extraction_elem> extractionList = new List<extraction_elem>();
		extractionList.Add( new extraction_elem() {
			char_no = m_heroInfo.char_no,
			char_index = (int) m_heroInfo.index,
			char_grade = (byte) m_heroInfo.Class
		} );

		yield return StartCoroutine( Player_Info.instance.Coroutine_P_CHARACTER_SOUL_STONE_E( extractionList ) );

		if( 0 == Player_Info.instance.errorCode )
		{
			if(null == m_heroInfo ) yield break;

			m_heroInfo.selected = false;
			m_heroInfo.choiced = false;

			Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);

			PanelRoot.Get<UIPanel_Inventory>().RemovedHero( m_heroInfo );
			OnClick_Button_Close();
		}
	}

	/// <summary>
	/// Same gating as extraction, with a stamp check first: with fewer than 1 crush stamp, the
	/// player is offered the store instead.
	/// </summary>
	private void OnClick_Button_HeroCrush()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if( m_heroInfo.used )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.TeamSetting.CannotCrushHeroInParty" );
			return;
		}

		if ( Player_Info.instance.CrushStamp < 1 )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.ShortageCrushStamp1"), OnShop,
					null, LocaleString.Find("Common.OK"), LocaleString.Find("Common.No"));
			return;
		}

		if(0 < m_heroInfo.RuneCount())
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.RuneMaterialHero"), OnHeroCrushOk,
					null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
			return;
		}

		if ( 2 < m_heroInfo.Class )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Lobby.Crush.3StarMaterialHero"), OnHeroCrushOk,
					null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
			return;
		}

		OnHeroCrushOk();
	}

	/// <summary>
	/// Hides this popup, team setting and inventory, and leaves the team setting state, before
	/// opening the store on its eFunction tab.
	/// </summary>
	private void OnShop()
	{
		PanelRoot.Hide<UIPanel_HeroInfo_Popup>();
		PanelRoot.Hide<UIPanel_TeamSetting>();
		PanelRoot.Hide<UIPanel_Inventory>();

		SceneState_SelectChar.instance.gameObject.GetComponent<UIEventReceiver_SelectCharState>().OnCloseTeamSetting( );

		PanelRoot.Show<UIPanel_Store>().CurrentTabState = UIPanel_Store.eTabState.eFunction;
	}

	private void OnHeroCrushOk()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.DoCrush"), OnHeroCrush,
					null, LocaleString.Find("Common.Crush"), LocaleString.Find("Common.No"));
	}
	private void OnHeroCrush()
	{
		StartCoroutine( Coroutine_HeroCrush() );
	}

	/// <summary>
	/// Same flow as Coroutine_Extraction, but through the ultimate crush call; its element carries
	/// no grade field.
	/// </summary>
	public IEnumerator Coroutine_HeroCrush()
	{
		List<ultimate_crush_elem> crushList = new List<ultimate_crush_elem>();
		crushList.Add( new ultimate_crush_elem() {
			char_no = m_heroInfo.char_no,
			char_index = (int) m_heroInfo.index
		} );

		yield return StartCoroutine( Player_Info.instance.Coroutine_P_CHARACTER_ULTIMATE_C( crushList ) );

		if( 0 == Player_Info.instance.errorCode )
		{
			if(null == m_heroInfo ) yield break;

			m_heroInfo.selected = false;
			m_heroInfo.choiced = false;

			Player_Info.instance.RemoveHeroList(m_heroInfo.char_no);

			PanelRoot.Get<UIPanel_Inventory>().RemovedHero( m_heroInfo );
			OnClick_Button_Close();
		}
	}

	private void OnClick_Button_HeroDetailInfo()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if ( m_heroInfo != null )
		{
			PanelRoot.Show<UIPanel_Detail>().isHeroDetail = true;
			PanelRoot.Get<UIPanel_Detail>().heroInfo = m_heroInfo;
		}
	}

	/// <summary>
	/// Tween callback that clears the panel while keeping the render-target avatar, then hides the
	/// panel.
	/// </summary>
	private void OnFinished_NoDestroyRenderTarget( UITweener tween )
	{
		Refresh( false );
		PanelRoot.Hide( this );
	}

	/// <summary>
	/// Resets the panel to empty: clears m_heroInfo, the icons, the two exit buttons, the main
	/// labels and the skill slots, and hides the skill description popup. Pass false to leave the
	/// render-target avatar in place.
	/// </summary>
	private void Refresh( bool i_DestroyRenderTarget = true)
	{
		if ( i_DestroyRenderTarget )
			SceneState_SelectChar.instance.DestroyRenderTargetAvatar();

		m_heroInfo = null;

		//components
		JobNType.SetActive( false );
			
		//icons
		classIcon.Refresh();
		typeIcon.Refresh();
		jobIcon.Refresh();
		

		targetTexture.SetActive(false);

		Button_PartyExit.SetActive( false );
		Button_PartyAllExit.SetActive( false );

		PanelRoot.Hide<UIPanel_SkillDesc_Popup>();
		
		label_LvnName.text = string.Empty;
		label_Type_Value.text = string.Empty;
		label_Hp_Value.text = string.Empty;
		label_Strength_Value.text = string.Empty;
		label_Defense_Value.text = string.Empty;

		// sprite skill
		foreach( SkillPreview preview in SkillPreviewList ) {
			preview.sprite_Skill.spriteName = string.Empty;
			preview.sprite_Skill.gameObject.SetActive( false );
			preview.sprite_Skill_BG.gameObject.SetActive( false );

			preview.SkillName = string.Empty;
			preview.SkillDesc = string.Empty;
		}
	}

	/// <summary>
	/// Returns the price of the first entry in the class's table whose Level is at or above the
	/// hero level, so entries act as upper bounds read in list order. Example: entries (10, 100)
	/// and (30, 300) give 100 at level 8 and 300 at level 25. Above every bound, or with no table,
	/// the price is 0.
	/// </summary>
	private int GetRandomLvUpPrice(int i_class , int i_lv )
	{
		int	i_Price = 0;
		Record_Hero_Random_LvUp_Price_Info info = GameKernel.GameDatabase.FindRecord("Table_Hero_Random_LvUp_Price_Info", i_class) as Record_Hero_Random_LvUp_Price_Info;
		if ( info == null )
			return i_Price;
		
		foreach ( Hero_Random_LvUp_Price priceInfo in info.PriceList )
		{
			if ( i_lv <= (int)priceInfo.Level )
			{
				i_Price = (int)priceInfo.Price;
				break;
			}
		}
		return i_Price;
	}

	/// <summary>
	/// Heroes at or above Total_LvMax get a max-level message. Otherwise a gem confirmation shows
	/// the price formatted into the localized message.
	/// </summary>
	private void OnClick_Button_RandomLvUp()
	{
		if ( ! UITouchBlocker.TryLock(string.Empty) )
			return;

		if( (int)m_heroInfo.lv >= m_heroInfo.Total_LvMax )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.TeamSetting.RandomLvUp.MaxLv"));
			return;
		}

		int i_Price = GetRandomLvUpPrice( m_heroInfo.Class, (int)m_heroInfo.lv );
		// A price of 0 ends the click silently, so a class or level with no price row never
		// reaches the gem prompt.
		if ( i_Price == 0 )
			return;

		string messageFormat = LocaleString.Find("Lobby.RandomLvUp.msg");
		string message = string.Format(messageFormat, i_Price);
		PanelRoot.Show<UIPanel_Message_YesNo_UseGem>().ShowMessage( message, i_Price, OnRandomLvUp, null, string.Empty, string.Empty );
	}

	/// <summary>
	/// The price is looked up again at confirmation. If the gem balance is below it, the gem shop
	/// is offered instead of calling the server.
	/// </summary>
	private void OnRandomLvUp()
	{
		int i_Price = GetRandomLvUpPrice( m_heroInfo.Class, (int)m_heroInfo.lv );

		if ( (long)Player_Info.instance.Gem < i_Price )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop,
					null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}

		StartCoroutine( Coroutine_P_CHARACTER_RANDOM_LEVELEXP_U() );
	}

	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}

	/// <summary>
	/// Sends the user, the hero and its current level, exp and transcend step through the encrypted
	/// call wrapper and waits for the reply. A non-zero o_result goes to the shared error handler
	/// and ends the coroutine.
	/// </summary>
	private IEnumerator Coroutine_P_CHARACTER_RANDOM_LEVELEXP_U()
	{
		WebServiceFacade<Game> webFacade = new WebServiceFacade<Game>();
		webFacade.Service.EShdValue = CryptoFacade._header;

		// f, g, h and i are the facade and the three service delegates that EncryptCallServiceEx
		// takes in this order.
		var f = webFacade;
		var g = new CryptoFacade.serviceMethod< o_character_random_levelexp_u , i_character_random_levelexp_u >( webFacade.Service.P_CHARACTER_RANDOM_LEVELEXP_U );
		var h = new CryptoFacade.encryptServiceMethod( webFacade.Service.BeginSP_CALL_RAW_GAME );
		var i = new CryptoFacade.encryptServiceMethodEnd( webFacade.Service.EndSP_CALL_RAW_GAME );

		i_character_random_levelexp_u input = new i_character_random_levelexp_u();
		input.i_user_no = Player_Info.instance.User_no;
		input.i_char_no = m_heroInfo.char_no;
		input.i_char_index = (int)m_heroInfo.index;
		input.i_char_level_s = (int)m_heroInfo.lv;
		input.i_char_exp_s = (int)m_heroInfo.exp;
		input.i_enchant_level2 = (byte) m_heroInfo.transcend_Step.Value;

		var ar = CryptoFacade.EncryptCallServiceEx( f , g , h , i , input );
		yield return ar.coroutine;

		o_character_random_levelexp_u output = ar.Value;
		if ( output.o_result != 0 ) {
			yield return RootScript.HandleLogicErrorWebService<o_character_random_levelexp_u>( output );
			yield break;
		}

		// Stats are captured before the reply is applied, so the result popup can compare the
		// values before and after.
		int before_Lv = (int) m_heroInfo.lv;
		int before_Hp = m_heroInfo.HpMax;
		int before_Strength = m_heroInfo.AttackPower;
		int before_Defense = m_heroInfo.DefensivePower;
		int before_MagicStrength = m_heroInfo.MagicPower;
		int before_MagicDefense = m_heroInfo.MagicDefensivePower;

		// The reply is applied only when it names this hero; the party, inventory, fade, result
		// popup and quest steps below run either way.
		if ( m_heroInfo.char_no == output.o_char_no )
		{
			// CreateFormula runs after the new level and exp are set and before
			// UpdateHeroInfo(false), so the refreshed labels reflect the hero after the level-up.
			Player_Info.instance.Gem = (uint)output.o_remain_gemstone;
			m_heroInfo.lv = (GameKernel.SecureInt)output.o_char_level_e;
			m_heroInfo.exp = (GameKernel.SecureInt)output.o_char_exp_e;
			m_heroInfo.CreateFormula();

			UpdateHeroInfo(false);
		}

		PanelRoot.Get<UIPanel_TeamSetting>().UpdatePartySlotInfo( true );
		PanelRoot.Get<UIPanel_Inventory>().UpdateHeroItem( m_heroInfo.char_no );
		
		StartCoroutine( SceneState_SelectChar.instance.Coroutine_WhiteFadein() );

		// Clicking the result popup calls OnFinishedRandomLevelUp.
		UIPanel_RandomLvUp_Result_Popup resultPopup = PanelRoot.Show< UIPanel_RandomLvUp_Result_Popup >();
		resultPopup.beforeInfo_Lv = before_Lv;
		resultPopup.beforeInfo_Hp = before_Hp;
		resultPopup.beforeInfo_Strength = before_Strength;
		resultPopup.beforeInfo_Defense = before_Defense;
		resultPopup.beforeInfo_MagicStrength = before_MagicStrength;
		resultPopup.beforeInfo_MagicDefense = before_MagicDefense;
		resultPopup.OnClickCallBack = OnFinishedRandomLevelUp;
		resultPopup.heroInfo = m_heroInfo;

		//랜덤경험치	등록된 양을 업데이트
		bool iquestCheck = false;
		// The visible level-achievement quests are picked by the hero's class, 1 to 6. Each task
		// whose target the new level reaches gets progress (target, 1), unless the hero is
		// transcended. Example: a new level of 40 against targets 30 and 50 updates only the 30
		// task.
		QuestInfo[] questListLv=null;
		switch( m_heroInfo.Class)
		{
		case 1:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_1);		break;
		case 2:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_2);		break;
		case 3:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_3);		break;
		case 4:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_4);		break;
		case 5:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_5);		break;
		case 6:	questListLv = QuestManager.instance.GetQuestVisibleList(Quest_Task.eType.lv_achieve_6);		break;
		}

		// Each progress update is awaited before the next task is checked, so updates go out one
		// at a time.
		foreach( QuestInfo quest in questListLv )
		{
			foreach( QuestTask task in quest.TaskList )
			{
				//레벨 체크
				if( output.o_char_level_e < task.Target )
					continue;

				//초월되어 있으면 미션 미적용으로
				if( (int)heroInfo.transcend_Step > 0 )
					continue;

				int[] arg = new int[2];
				arg[0] = task.Target;
				arg[1] = 1;
				switch( m_heroInfo.Class) {
				case 1:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_1, arg ));	break;
				case 2:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_2, arg ));	break;
				case 3:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_3, arg ));	break;
				case 4:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_4, arg ));	break;
				case 5:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_5, arg ));	break;
				case 6:	yield return StartCoroutine( QuestManager.instance.Coroutine_UpdateQuestProgress( Quest_Task.eType.lv_achieve_6, arg ));	break;
				}
				
				iquestCheck = true;
			}
		}
				
		// The flush runs once, and only when at least one progress update was sent.
		if(iquestCheck)
		{
			yield return RootScript.StartRootCoroutine (QuestManager.instance.Coroutine_FlushQuestCreateAndUpdate() );
		}
	}

	/// <summary>
	/// Asks StoryManager to show its transcend popup for the current hero.
	/// </summary>
	private void OnFinishedRandomLevelUp()
	{
		StoryManager.instance.ShowTranscendPopup(m_heroInfo);
	}	
}
