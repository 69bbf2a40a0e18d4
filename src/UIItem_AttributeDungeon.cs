/*
 * Fills one scroll-list entry for an attribute dungeon stage from its Stage_Info and the linked
 * Table_Stage_Appear_Info record, and handles its enter button. UpdateInfo must run after
 * StageInfo is assigned: it writes title, description and stamina cost, then picks the element
 * background, element marker and essence text, and the castle or dungeon map icon by difficulty.
 * OnClick_Enter requires every filled slot of the current party to match the stage's recommended
 * element. It then asks for confirmation when there are no supporters, and OnEnterGame opens the
 * buff shop and friends panel in attribute-dungeon mode with this stage's index.
 */
using UnityEngine;

public class UIItem_AttributeDungeon : cUIScrollListBase
{
    #region custom variables    
    public UILabel	label_Title;
    public UILabel	label_Desc;    
    public UILabel	label_Stamana;
    public GameObject Button_Enter;

    public UITypeIcon DungeonType;
    public UITypeIcon recommendType; 

    public UISprite sprite_bg;
	public UISprite sprite_Icon;
	public GameObject sprite_fire; 
	public GameObject sprite_ice; 
	public GameObject sprite_earth; 
	public GameObject sprite_electric; 

	public UILabel Label_Essence_Desc;

    /// <summary>
    /// When null, both UpdateInfo and OnClick_Enter return at once and change nothing.
    /// </summary>
    private Stage_Info m_stageInfo;
    #endregion

    #region public properties
    public Stage_Info StageInfo
    {
        get { return m_stageInfo; }
        set { m_stageInfo = value; }
    }
  
    #endregion

    #region public variables
    #endregion

    #region unity interface
    #endregion

    #region public methods
    public void UpdateInfo()
    {
        if( null == m_stageInfo )
            return;
        
        label_Title.text		= m_stageInfo.Name;
        label_Desc.text			= m_stageInfo.Desc;
        // The stamina is shown as a cost, so a UseStamina of 5 displays "-5".
        label_Stamana.text      = "-" + m_stageInfo.UseStamina;
        
        // Without an appear record the method stops after the text labels, so the type icons,
        // sprites and essence label keep whatever this reused item showed before.
        StageAppearInfo appearInfo = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;
        if( null == appearInfo )
            return;

        DungeonType.HeroType = (Hero_Formula_Info.eType)appearInfo.StageType;
        recommendType.HeroType = (Hero_Formula_Info.eType)appearInfo.RecommendType;

		// All four element markers are hidden first so a reused item shows at most one; a
		// StageType that matches no case leaves them all hidden and keeps the previous background
		// and essence text.
		sprite_fire.SetActive( false );
		sprite_earth.SetActive( false );
		sprite_ice.SetActive( false );
		sprite_electric.SetActive( false );

		// StageType is compared against eRecommendType values, the same enum the recommended type
		// uses.
		switch( appearInfo.StageType ) 
		{
		case StageAppearInfo.eRecommendType.Fire:
			sprite_bg.spriteName = "win_bass_fr";
			sprite_fire.SetActive( true );
			Label_Essence_Desc.enabled = true;	
			// The two localized strings are joined and passed as the format string alone, with no
			// arguments.
			Label_Essence_Desc.text = string.Format( LocaleString.Find("Common.FireEssence") + LocaleString.Find("Lobby.WhatGet") );
			Label_Essence_Desc.color = Color.red;
			break;
		case StageAppearInfo.eRecommendType.Earth:
			sprite_bg.spriteName = "win_bass_ln";
			sprite_earth.SetActive( true );
			Label_Essence_Desc.enabled = true;	
			Label_Essence_Desc.text = string.Format( LocaleString.Find("Common.EarthEssence") + LocaleString.Find("Lobby.WhatGet") );
			Label_Essence_Desc.color = Color.green;
			break;
		case StageAppearInfo.eRecommendType.Ice:
			sprite_bg.spriteName = "win_bass_cl";
			sprite_ice.SetActive( true );
			Label_Essence_Desc.enabled = true;	
			Label_Essence_Desc.text = string.Format( LocaleString.Find("Common.IceEssence") + LocaleString.Find("Lobby.WhatGet") );
			Label_Essence_Desc.color = Player_Info.color_blue;
			break;
		case StageAppearInfo.eRecommendType.Electric:
			sprite_bg.spriteName = "win_bass_el";
			sprite_electric.SetActive( true );
			Label_Essence_Desc.enabled = true;	
			Label_Essence_Desc.text = string.Format( LocaleString.Find("Common.ElectricEssence") + LocaleString.Find("Lobby.WhatGet") );
			Label_Essence_Desc.color = Color.yellow;
			break;
		}

        // Only Hard uses the castle icon with its larger scale; every other difficulty gets the
        // dungeon icon.
        if (m_stageInfo.LevelDifficulty == Stage_Info.E_LEVEL_DIFFICULTY.Hard)
        {
            sprite_Icon.spriteName = "worldmap_icon_castle";
            sprite_Icon.transform.localScale = new Vector3(128.7f, 101.7f, 1.0f);
        }
        else
        {
            sprite_Icon.spriteName = "worldmap_icon_dungeon";
            sprite_Icon.transform.localScale = new Vector3(97.0f, 94.0f, 1.0f);
        }
    }      
    #endregion

    #region private methods
    void OnClick_Enter()
    {
        if( null == m_stageInfo )
            return;

        // A tap is ignored when the touch blocker cannot be locked.
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        StageAppearInfo appearInfo = GameKernel.GameDatabase.FindRecord("Table_Stage_Appear_Info", m_stageInfo.StageAppearInfoIndex) as StageAppearInfo;
        if( null == appearInfo )
            return;

        // Walks the slots from first to third inclusive through their int values and skips empty
        // slots. The first hero whose element differs from the recommended one shows a message
        // naming that element and cancels entry.
        for( int i = (int)Player_Info.ePartySlot.first; i <= (int)Player_Info.ePartySlot.third; ++i)
        {
            HeroInfo h = Player_Info.instance.FindParty(Player_Info.instance.CurrentPartyGroup, (Player_Info.ePartySlot)i);
            if( null != h && appearInfo.RecommendType != (StageAppearInfo.eRecommendType)h.recordHeroInfo.HeroFormulaInfo.Type )
            {
                string strType = string.Empty;
                switch( appearInfo.RecommendType )
                {
                case StageAppearInfo.eRecommendType.Earth : strType = LocaleString.Find ("Earth");     break;
                case StageAppearInfo.eRecommendType.Electric : strType = LocaleString.Find ("Electric"); break;
                case StageAppearInfo.eRecommendType.Fire : strType     = LocaleString.Find ("Fire");      break;
                case StageAppearInfo.eRecommendType.Ice : strType      = LocaleString.Find ("Ice");       break;
                }
                
                PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(string.Format(LocaleString.Find("Lobby.Attribute.EnterMessage"), strType), null);
                return;
            }
        }

        // With zero supporters, a yes/no prompt runs OnEnterGame only when the player picks yes;
        // otherwise entry proceeds directly.
        if (Player_Info.instance.GetSupportersCount() == 0)
        {
            PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Wave.NoSupporters"), OnEnterGame, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
            return;
        }
        else
        {
            OnEnterGame();
        }
    }

    void OnEnterGame()
    {
        // The battle state is set on the panel that was just shown before the stage index is
        // written through Get.
        UIPanel_BuffShopNFriends panel = PanelRoot.Show<UIPanel_BuffShopNFriends>();
        panel.CurrentBattleState = UIPanel_BuffShopNFriends.eBattleState.eBattleState_AttributeDungeon;
        PanelRoot.Get<UIPanel_BuffShopNFriends>().stageIndex = (int)m_stageInfo.Index;
    }
    #endregion

}
