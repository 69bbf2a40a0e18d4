/*
 * Shows one hero portrait slot in a hero list, and its click selects that hero in a way that
 * depends on which panel is open. UpdateInfo copies type, class, frame and portrait from
 * herobookInfo, then calls the Update_Item_* helpers to set the grey tint, selection border, event
 * marker and new mark. Selection lives on HeroInfo.choiced, so a host panel's ClearAll… call
 * resets the other heroes before this one is marked chosen and redrawn. OnClickItem and OnSelect
 * both set choiced and refresh only this item.
 */
using UnityEngine;

public class UIItem_Book : cUIScrollListBase
{
    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_BG;
    public UITextureFromAssetBundle sprite_Frame;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public GameObject sprite_Select;
    public GameObject sprite_event;
    public GameObject sprite_newMark;        
    /// <summary>
    /// Copied from NewUpdateHero in UpdateInfo and read by Update_Item_NewMark.
    /// </summary>
    public bool      isNewHero = false;

    /// <summary>
    /// Passed as ChoiceNum to the evolution and soul stone selection popups.
    /// </summary>
    [SerializeField] int index = 0;

    private HeroInfo m_herobookInfo;

    public HeroInfo herobookInfo    {        get { return m_herobookInfo; }
                                            set { m_herobookInfo = value; }
    }

    #region Unity interface

    /// <summary>
    /// These tints apply only to heroes that are not owned, and only outside the three selection
    /// popups.
    /// </summary>
    [SerializeField]
    private Color inactivePortrait = Color.gray;
    [SerializeField]
    private Color inactiveBackground = Color.gray;
    
    
    void Awake()
    {
    }
    
    void Start()
    {
    }

    void OnEnable()
    {
    }

    #endregion 

    #region public methodss

    public void UpdateInfo()
    {
        // An empty slot hides every marker and icon, sets the portrait to "000" and clears
        // isNewHero; the frame and background are left as they were.
        if( null == m_herobookInfo )
        {
            ClassIcon.SetActive(false);
            sprite_Item.spriteName = "000";
            TypeIcon.SetActive(false);
            sprite_Select.SetActive( false );
            sprite_event.SetActive(false);
            sprite_newMark.SetActive(false);
            isNewHero = false;
            return;
        }
        TypeIcon.GetComponent<UITypeIcon>().HeroType = (Hero_Formula_Info.eType)m_herobookInfo.recordHeroInfo.HeroFormulaInfo.Type;
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_herobookInfo.recordHeroInfo);
        sprite_Frame.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        sprite_Item.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteName;

        isNewHero = m_herobookInfo.NewUpdateHero;
        // Update_Item_Own reads owned without its own null check, so it depends on the return
        // above.
        Update_Item_Own();

        Update_Item_Selection();
        Update_Item_EventState();
        Update_Item_NewMark();
    }
    void OnClickItem()    {
        if( !UITouchBlocker.TryLock(string.Empty) )
            return;

        if( null == m_herobookInfo )
            return;

        // When the hero is already chosen, the lock is released and only the event hero panel
        // reacts, by reopening the simple info popup.
        if( m_herobookInfo.choiced == true )
        {
            UITouchBlocker.Unlock();
            if( PanelRoot.Contains<UIPanel_EventHero>() )
            {
                PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_herobookInfo;
            }
            return;
        }

        if( null != m_herobookInfo)
        {
            // The panels are checked in order: evolution popup, event hero, soul stone popup, then
            // the hero book. If several are open, the first match wins.
            if( PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
            {
                PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().ClearAllChoicedEvolutionNewHeroList();
                PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().ChoiceNum = index;
                PanelRoot.Get<UIPanel_Evolution_Result_Select_Popup>().heroInfo = m_herobookInfo;    
            }
            else if (PanelRoot.Contains<UIPanel_EventHero>())
            {
                PanelRoot.Get<UIPanel_EventHero>().ClearAllChoicedHeroList();
                PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_herobookInfo;
            }
            else if (PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
            {
                PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().ClearAllChoicedEvolutionNewHeroList();
                PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().ChoiceNum = index;
                PanelRoot.Get<UIPanel_SoulStone_Result_Select_Popup>().heroInfo = m_herobookInfo;
            }
            else
            {
                PanelRoot.Get<UIPanel_HeroBook>().ClearAllChoicedHeroBookList();
                // This is the hero book path: the other choices are cleared and the hero is passed
                // to UIEventReceiver_SelectCharState through ChangeRenderTargetModel.
                RootScript.Get<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_herobookInfo);
            }
           
            
            // This is set after the clear calls so that this hero stays the only chosen one.
            m_herobookInfo.choiced = true;
            Update_Item_Selection();          
        }

        UITouchBlocker.Unlock();
    }

    /// <summary>
    /// Unlike OnClickItem, this takes no touch lock, checks no panels and always goes through
    /// SceneState_SelectChar.instance.
    /// </summary>
    public void OnSelect()    {
        if( null == m_herobookInfo )
            return;

        if( null != m_herobookInfo)
        {
            SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_herobookInfo);
            m_herobookInfo.choiced = true;
            Update_Item_Selection();          
        }
    }

    public void Update_Item_EventState()
    {
        if( null == m_herobookInfo )
            return;

        // sprite_event may be unassigned on some prefabs, so it is checked before use.
        if (null == sprite_event)
            return; 
        if (m_herobookInfo.event_skill != HeroInfo.eHeroEventID.none)
        {
            sprite_event.SetActive(true);
        }
        else
        {
            sprite_event.SetActive(false);
        }
    }

    public void Update_Item_Selection()
    {
        if( null == m_herobookInfo )
            return;

        if( m_herobookInfo.choiced == true )
        {
            sprite_Select.SetActive( true );
        }
        else
        {
            sprite_Select.SetActive( false );
        }
    }

    public void Update_Item_Own()    {
        // In the three selection popups, every portrait is drawn at full color whatever its
        // ownership.
        if (PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>()
            || PanelRoot.Contains<UIPanel_EventHero>() 
            || PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
        {
            sprite_Item.color = Color.white;
            sprite_BG.color = Color.white;
        }
        else
        {
            if (m_herobookInfo.owned == true)
            {
                sprite_Item.color = Color.white;
                sprite_BG.color = Color.white;
            }
            else
            {
                sprite_Item.color = inactivePortrait;
                sprite_BG.color = inactiveBackground;
            }
        }
       
    }

    public void Update_Item_NewMark()
    {
        // The mark is only updated while the hero book panel is open; elsewhere it keeps its
        // previous active state.
        if(PanelRoot.Contains<UIPanel_HeroBook>())
        {
            sprite_newMark.SetActive(isNewHero);
        }
    }

    #endregion
}
