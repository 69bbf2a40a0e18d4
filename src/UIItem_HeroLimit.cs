/*
 * Scroll list row that draws one hero book entry: portrait, frame, type and class icons, plus
 * selection, event and new markers. Setting herobookInfo only stores the value, so UpdateInfo must
 * be called to redraw. UpdateInfo either resets the row to an empty look when the info is null, or
 * fills the icons and runs the four Update_Item helpers. Clicking a hero whose level is not 0
 * opens the simple info popup.
 */
using UnityEngine;
using UnityEngine.Scripting;

public class UIItem_HeroLimit : cUIScrollListBase
{
    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_BG;
    public UITextureFromAssetBundle sprite_Frame;

    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public GameObject sprite_Select;
    public GameObject sprite_event;
    public GameObject sprite_newMark;
    public bool isNewHero = false;

    [SerializeField]
    private int index;

    [SerializeField]
    private Color inactivePortrait = Color.gray;
    
    [SerializeField]
    private Color inactiveBackground = Color.gray;

    private HeroInfo m_herobookInfo;
    public HeroInfo herobookInfo
    {
        get { return m_herobookInfo; }
        set
        {
            m_herobookInfo = value;
        }
    }

    void Awake() { }
    void Start() { }
    void OnEnable() { }

    public void UpdateInfo()
    {
        // With null info the row shows the "000" sprite, hides every marker and clears isNewHero,
        // so the new mark stays off.
        if (m_herobookInfo == null)
        {
            ClassIcon.SetActive(false);
            sprite_Item.spriteName = "000";
            TypeIcon.SetActive(false);
            sprite_Select.SetActive(false);            
            sprite_event.SetActive(false);
            sprite_newMark.SetActive(false);
            isNewHero = false; 
            return;
        }
        // Needs recordHeroInfo with its formula and desc info, and needs TypeIcon and ClassIcon to
        // carry UITypeIcon and UIClassIcon components.
        TypeIcon.GetComponent<UITypeIcon>().HeroType = m_herobookInfo.recordHeroInfo.HeroFormulaInfo.Type;
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_herobookInfo.recordHeroInfo);
        sprite_Frame.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        sprite_Item.spriteName = m_herobookInfo.recordHeroInfo.HeroDescInfo.SpriteName;
        // isNewHero is set here before Update_Item_NewMark runs, because that method reads the
        // field rather than the info.
        isNewHero = m_herobookInfo.NewUpdateHero;

        Update_Item_Own();
        Update_Item_Selection();
        Update_Item_EventState();
        Update_Item_NewMark();
    }

    private void OnClickItem()
    {
        if (!UITouchBlocker.TryLock())
        {
            return;
        }

        if (m_herobookInfo == null)
        {
            return;
        }

        // A level of 0 makes the click do nothing, so no popup opens for such entries.
        if (m_herobookInfo.lv == 0)
        {
            return;
        }

		// Clicks are ignored while the arena panel exists and reports ready.
		if (PanelRoot.Contains<UIPanel_BattleArenaNet>() && PanelRoot.Get<UIPanel_BattleArenaNet>().IsReady) {
			return;
		}

        UIPanel_HeroInfo_Simple_Popup panel = PanelRoot.Show<UIPanel_HeroInfo_Simple_Popup>();
        panel.heroInfo = m_herobookInfo;
    }

    public void OnSelect()
    {

    }

    public void Update_Item_EventState()
    {
        if (m_herobookInfo == null)
        {
            return;
        }

        // The event sprite may be unassigned; this check lets rows without one skip the step.
        if (null == sprite_event)
        {
            return;
        }

        if (m_herobookInfo.event_skill != 0)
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
        if (m_herobookInfo == null)
        {
            return;
        }

        if (m_herobookInfo.choiced)
            sprite_Select.SetActive(true);
        else
            sprite_Select.SetActive(false);
    }
    
    /// <summary>
    /// The three popups force full colour and are checked in this order. Outside them, owned heroes
    /// get white and the rest get the inactive tints set in the inspector, gray by default.
    /// Reaching the owned check needs m_herobookInfo to be non-null, which UpdateInfo ensures
    /// before calling.
    /// </summary>
    public void Update_Item_Own()
    {
        if (PanelRoot.Contains<UIPanel_Evolution_Result_Select_Popup>())
        {
            sprite_Item.color = Color.white;
            sprite_BG.color = Color.white;
            return;
        }
        else if (PanelRoot.Contains<UIPanel_EventHero>())
        {
            sprite_Item.color = Color.white;
            sprite_BG.color = Color.white;
            return;
        }
        else if (PanelRoot.Contains<UIPanel_SoulStone_Result_Select_Popup>())
        {
            sprite_Item.color = Color.white;
            sprite_BG.color = Color.white;
            return;
        }
        else if (m_herobookInfo.owned)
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

    /// <summary>
    /// The new mark changes only while the hero book panel is open; elsewhere it keeps its previous
    /// state.
    /// </summary>
    public void Update_Item_NewMark()
    {
        if (PanelRoot.Contains<UIPanel_HeroBook>())
        {
            sprite_newMark.SetActive(isNewHero);
        }
    }
}
