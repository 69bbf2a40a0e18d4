/*
 * Shows a hero's portrait, type and class icons, and an optional leader mark in a party list.
 * heroInfo and IsLeader only store values; UpdateInfo applies them.
 */
using UnityEngine;
using Protocol_Item_Info;
using Protocol_Hero;

public class UIItem_Party : cUIScrollListBase
{
    public UISprite sprite_Item;

    public GameObject TypeIcon;
    public GameObject ClassIcon;

    public GameObject sprite_Leader;

    bool isLeader = false;

    public bool IsLeader
    {
        get { return isLeader; }
        set { isLeader = value; }
    }

    HeroInfo m_heroInfo = null;
    public HeroInfo heroInfo
    {
        get { return m_heroInfo; }
        set { m_heroInfo = value; }
    }

    void Awake()
    {
        
    }

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
    }

    public void UpdateInfo()
    {
        // An empty entry hides both icons and sets the portrait to sprite name "000".
        // sprite_Leader is optional, so it is null-checked everywhere.
        if (m_heroInfo == null)
        {
            ClassIcon.SetActive(false);
            sprite_Item.spriteName = "000";            
            TypeIcon.SetActive(false);

            if (null != sprite_Leader) sprite_Leader.SetActive(false);
            
            return;
        }

        if (null != sprite_Leader) 
        {
            if (isLeader) sprite_Leader.SetActive(true);
            else sprite_Leader.SetActive(false);
        }

        TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        // The class icon receives the hero's EssenceStemp_Step converted to a byte.
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
        sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
    }
    
    void OnClickItem()
    {
        if (m_heroInfo == null)
            return;
    }
}
