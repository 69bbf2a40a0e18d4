/*
 * One hero slot used on the team setting and upgrade screens. UpdateInfo draws either the empty
 * placeholder or the hero details. The drag handlers move the shared drag image owned by
 * UIPanel_TeamSetting, and drops and clicks are routed to panels according to the current
 * select-character state. Awake caches the state receiver from SceneState_SelectChar. Start looks
 * up the drag slot and inventory only if their panels exist, and the drag and drop handlers return
 * early when either one is missing.
 */
using UnityEngine;
using Protocol_Item_Info;
using Protocol_Hero;

public class UIItem_PartySlot : cUIScrollListBase
{
    public int slotIndex = 0;

    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_Frame;

    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public UILabel label_LV;
    public UILabel label_add;
    public GameObject sprite_event;

    public GameObject Slot;
    public GameObject SlotEmpty;

    /// <summary>
    /// Both stay null when their panel is not present at Start, which turns off dragging and
    /// dropping for this slot.
    /// </summary>
    UIPanel_DragSlot DragSlot = null;
    UIPanel_Inventory Inventory = null;

    /// <summary>
    /// Starts true, so a slot shows as empty until IsEmpty is cleared and UpdateInfo runs.
    /// </summary>
    private bool isEmpty = true;

    public bool IsEmpty
    {
        get { return isEmpty; }
        set { isEmpty = value; }
    }

    private HeroInfo m_heroInfo = null;
    public HeroInfo heroInfo
    {
        get { return m_heroInfo; }
        set { m_heroInfo = value; }
    }

    UIEventReceiver_SelectCharState m_SelectCharState;

    void Awake()
    {
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();        
    }

    // Use this for initialization
    void Start()
    {
        if ( PanelRoot.Contains<UIPanel_TeamSetting>() )
            DragSlot = PanelRoot.Get<UIPanel_TeamSetting>().DragSlot;

        if ( PanelRoot.Contains<UIPanel_Inventory>() )
            Inventory = PanelRoot.Get<UIPanel_Inventory>();
    }

    void OnEnable()
    {
    }

    public void UpdateInfo()
    {
        // There are three outcomes: empty shows the placeholder; not empty with no hero shows the
        // slot with blank content; a hero shows the full details.
        if (isEmpty)
        {
            Slot.SetActive(false);
            SlotEmpty.SetActive(true);
        }
        else
        {
            SlotEmpty.SetActive(false);
            Slot.SetActive(true);

            if (m_heroInfo == null)
            {
                ClassIcon.SetActive(false);
                sprite_Item.spriteName = "000";
                TypeIcon.SetActive(false);
                label_LV.text = string.Empty;
                label_add.text = string.Empty;
                sprite_event.SetActive(false);

                return;
            }

            TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
            ClassIcon.GetComponent<UIClassIcon>().SetHeroClass(m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step);
            sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
            sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;

            label_LV.text = "Lv." + m_heroInfo.lv;
            // The level label turns purple after any transcend step and is yellow otherwise.
            if(m_heroInfo.transcend_Step > 0)
            {
                label_LV.color = Player_Info.color_pupple;
            }
            else
            {
                label_LV.color = Player_Info.color_yellow;
            }

            // The enchant suffix appears only for a positive enchant level, for example 3 shows
            // "+3".
            if ( 0 < m_heroInfo.enchant_lv )
                label_add.text = "+" + m_heroInfo.enchant_lv;
            else
                label_add.text = string.Empty;

            Update_Item_EventState();
        }
    }

    void Update_Item_EventState()
    {
        if (m_heroInfo == null)
            return;

        if (null == sprite_event)
            return;

        // The event marker shows for any event_skill flag other than None.
        if (m_heroInfo.event_skill != Protocol_Item_Info.Item_Info.eEvent_Skill_Flag.None)
        {
            sprite_event.SetActive(true);
        }
        else
        {
            sprite_event.SetActive(false);
        }
    }

    void OnHoldDrag(Vector2 delta) 
    {
        // A drag does nothing without an inventory or drag slot, on an empty slot, in sell mode,
        // or while this component is disabled.
        if (Inventory == null || isEmpty || DragSlot == null)
            return;

        if (Inventory.SellMode)
            return;

        if (enabled == false)
            return;

        if (m_heroInfo != null)
        {
            // The first drag event shows the image at the slot's position, moved 0.3 lower on z.
            // Later events add each delta to its local position.
            if (false == DragSlot.gameObject.activeSelf)
            {
                DragSlot.ShowDragImage(m_heroInfo);
                DragSlot.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - 0.3f);

            }
            else
            {
                DragSlot.gameObject.transform.localPosition += (Vector3)delta;                
            }
        }
    }

    void OnHoldDrop(GameObject go)
    {        
        if (!UITouchBlocker.TryLock(string.Empty))
            return;
            
        if (Inventory == null || isEmpty || DragSlot == null)
            return;

        if (Inventory.SellMode)
            return;

        // Any drop hides the drag image first.
        if (DragSlot.gameObject.activeSelf)
        {
            DragSlot.gameObject.SetActive(false);
        }

        // The target is matched through Unity's GameObject ToString, which gives "name
        // (UnityEngine.GameObject)", so only an object named Panel_Frame matches. A drop there, or
        // on a button whose target has a UIItem, selects the hero and leaves the party. Any other
        // button target is sent OnDroped with this slot.
        string name = "Panel_Frame (UnityEngine.GameObject)";
        UIButtonMessage message = go.GetComponent<UIButtonMessage>();

        if (go.ToString() == name)
        {
            PanelRoot.Get<UIPanel_TeamSetting>().SelectHero(m_heroInfo);
            PanelRoot.Get<UIPanel_TeamSetting>().OnExitParty();
            SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        }
        else if(message)
        {
            UIItem item = message.target.GetComponent<UIItem>();
            if(item != null) 
            {
                PanelRoot.Get<UIPanel_TeamSetting>().SelectHero(m_heroInfo);
                PanelRoot.Get<UIPanel_TeamSetting>().OnExitParty();
                SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
            }
            else
                message.SendMessage("OnDroped", this.gameObject, SendMessageOptions.DontRequireReceiver);            
        }  
    }
    
    /// <summary>
    /// This is the receiving side of a drop: the team setting panel is asked to switch this slot
    /// with the slot that was dropped onto it.
    /// </summary>
    void OnDroped(GameObject go)
    {
        PanelRoot.Get<UIPanel_TeamSetting>().DragSwitchHero(this.gameObject, go.gameObject);
    }

    void OnClickItem()
    {
        if (!UITouchBlocker.TryLock(string.Empty))
            return;

        // In team setting, the click passes on only when the inventory is not in sell, extraction
        // or crush mode. The three upgrade states forward to their material slot handler, and any
        // other state does nothing.
        switch (m_SelectCharState.CurrentState)
        {
            case UIEventReceiver_SelectCharState.eState.eState_TeamSetting:
            {
                if (!PanelRoot.Get<UIPanel_Inventory>().SellMode && !PanelRoot.Get<UIPanel_Inventory>().ExtractionMode && !PanelRoot.Get<UIPanel_Inventory>().HeroCrushMode)                
                    PanelRoot.Get<UIPanel_TeamSetting>().OnClickSlot(m_heroInfo, slotIndex);
            }
            break;

            case UIEventReceiver_SelectCharState.eState.eState_Strengthen:
                PanelRoot.Get<UIPanel_Strengthen>().OnClick_MaterialSlot();
            break;

            case UIEventReceiver_SelectCharState.eState.eState_Evolution:
                PanelRoot.Get<UIPanel_Evolution>().OnClick_MaterialSlot();
            break;
            case UIEventReceiver_SelectCharState.eState.eState_Transcend:
                PanelRoot.Get<UIPanel_Transcend>().OnClick_MaterialSlot();
                break;

        }
    }
}
