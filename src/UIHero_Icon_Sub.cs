/*
 * Shows one hero slot icon and passes its clicks and hold-drags on to the team setting and
 * inventory panels. Assigning heroInfo redraws the icon through UpdateInfo. Start caches the drag
 * image and the inventory panel when those panels exist, and the drag handlers do nothing until
 * both are found. A hold-drag moves the shared drag image. The drop either takes the hero out of
 * the party or sends OnDroped to the drop target, whose OnDroped asks the team panel to swap the
 * two slots.
 */
using UnityEngine;

public class UIHero_Icon_Sub : MonoBehaviour {
    public int slotIndex;
    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_BG;
    public GameObject TypeIcon;
    public GameObject ClassIcon;
    public UILabel label_LV;
    public UILabel label_add;

    public bool hideLV = false;
    public bool ShowDetail = false;

    /// <summary>
    /// Setting IsEmpty does not redraw the slot; it takes effect on the next UpdateInfo call or
    /// heroInfo assignment. While it is true, the slot draws as empty and ignores drags and drops.
    /// </summary>
    private bool isEmpty;
    public bool IsEmpty {
        get {
            return isEmpty;
        }
        set {
            isEmpty = value;
        }
    }

    private HeroInfo m_heroInfo;
    /// <summary>
    /// The setter redraws at once, so assigning null blanks the slot immediately.
    /// </summary>
    public HeroInfo heroInfo {
        get {
            return m_heroInfo;
        }
        set {
            m_heroInfo = value;
            UpdateInfo();
        }
    }

    /// <summary>
    /// Both stay null when their panels are absent at Start, and then dragging and dropping from
    /// this slot are ignored.
    /// </summary>
    private UIPanel_DragSlot DragSlot = null;
    private UIPanel_Inventory Inventory = null;

    private void Awake() {
    }

    private void Start() {
        if( PanelRoot.Contains< UIPanel_TeamSetting >() ) {
            DragSlot = PanelRoot.Get< UIPanel_TeamSetting >().DragSlot;
        }
        if( PanelRoot.Contains< UIPanel_Inventory >() ) {
            Inventory = PanelRoot.Get< UIPanel_Inventory >();
        }
    }

    private void OnEnable( ) {

    }
    
    /// <summary>
    /// An empty flag or a missing hero clears the icons and labels. Otherwise the class icon gets
    /// the hero record plus EssenceStemp_Step, and the level label is purple when transcend_Step is
    /// above zero, else yellow. For example, lv 12 with enchant_lv 3 shows "Lv.12" and "+3", while
    /// enchant_lv 0 leaves the add label blank.
    /// </summary>
    public void UpdateInfo() {
        if( m_heroInfo == null || isEmpty ) {
            ClassIcon.SetActive( false );
            sprite_Item.spriteName = "000";
            TypeIcon.SetActive( false );
            label_LV.text = string.Empty;
            label_add.text = string.Empty;
            
            return;
        }

        ClassIcon.SetActive( true );
        TypeIcon.SetActive( true );

        TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        ClassIcon.GetComponent<UIClassIcon>().SetHeroClass( m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step );
        sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

        if( hideLV ) {
            label_LV.text = string.Empty;
        }
        else {
            label_LV.text = "Lv." + m_heroInfo.lv.ToString();

            if( 0 < (byte)m_heroInfo.transcend_Step ) {
                label_LV.color = Player_Info.color_pupple;
            }
            else {
                label_LV.color = Player_Info.color_yellow;
            }
        }

        if( 0 < (byte)m_heroInfo.enchant_lv ) {
            label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
        }
        else {
            label_add.text = string.Empty;
        }
    }

    /// <summary>
    /// Touches are ignored while UITouchBlocker cannot be locked. In team setting the slot index
    /// and hero go to the team panel, even when the slot holds no hero, unless the inventory is in
    /// sell, extraction or crush mode. In other states, only a hero with a non-zero level opens the
    /// simple info popup, and only when ShowDetail is set.
    /// </summary>
    private void OnClickItem() {
        if( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        if( RootScript.Get< UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_TeamSetting ) {
            if( PanelRoot.Get< UIPanel_Inventory >().SellMode == false &&
                PanelRoot.Get< UIPanel_Inventory >().ExtractionMode == false &&
                PanelRoot.Get< UIPanel_Inventory >().HeroCrushMode == false ) {
                PanelRoot.Get< UIPanel_TeamSetting >().OnClickSlot( m_heroInfo, slotIndex );
            }
        }
        else {
            if( m_heroInfo == null ) {
                return;
            }
            if( m_heroInfo.lv == 0 ) {
                return;
            }
            if( ShowDetail ) {
                PanelRoot.Show< UIPanel_HeroInfo_Simple_Popup>().heroInfo = m_heroInfo;
            }
        }
    }

    /// <summary>
    /// The drag image's active flag marks a drag in progress. The first call shows it over this
    /// slot, offset 0.3 along negative z, and later calls move it by each delta in local space.
    /// Sell mode blocks dragging.
    /// </summary>
    private void OnHoldDrag( Vector2 delta ) {
        if( Inventory == null || isEmpty || DragSlot == null ) {
            return;
        }

        if( Inventory.SellMode ) {
            return;
        }

        if( enabled && m_heroInfo != null ) {
            if( DragSlot.gameObject.activeSelf == false ) {
                DragSlot.ShowDragImage( m_heroInfo );
                DragSlot.gameObject.transform.position = new Vector3( this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z - 0.3f );
            }
            else {
                DragSlot.gameObject.transform.localPosition += (Vector3)delta;
            }
        }
    }

    /// <summary>
    /// Hides the drag image, then acts on the object under the release point.
    /// </summary>
    private void OnHoldDrop( GameObject go ) {
        if( !UITouchBlocker.TryLock( string.Empty ) ) {
            return;
        }

        if( Inventory == null || isEmpty || DragSlot == null ) {
            return;
        }

        if( Inventory.SellMode ) {
            return;
        }

        if( DragSlot.gameObject.activeSelf ) {
            DragSlot.gameObject.SetActive( false );
        }

        // Unity's GameObject.ToString gives the name followed by the type in brackets, so this
        // matches an object named Panel_Frame.
        string name = "Panel_Frame (UnityEngine.GameObject)";

        UIButtonMessage message = go.GetComponent< UIButtonMessage >();
        // Dropping on the frame, or on a button whose target carries a UIItem, selects this hero,
        // exits the party and destroys the render target avatar.
        if( go.ToString() == name ) {
            PanelRoot.Get< UIPanel_TeamSetting >().SelectHero( m_heroInfo );
            PanelRoot.Get< UIPanel_TeamSetting >().OnExitParty();
            SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
        }
        else if( message ) {
            UIItem item = message.target.GetComponent< UIItem>();
            if( item != null ) {
                PanelRoot.Get< UIPanel_TeamSetting >().SelectHero( m_heroInfo );
                PanelRoot.Get< UIPanel_TeamSetting >().OnExitParty();
                SceneState_SelectChar.instance.DestroyRenderTargetAvatar();
            }
            else {
                // Any other button receives OnDroped with this slot as its argument; if that
                // object is another icon slot, its OnDroped below performs the swap.
                message.SendMessage( "OnDroped", this.gameObject, SendMessageOptions.DontRequireReceiver );
            }
        }
    }
    /// <summary>
    /// Runs on the drop target: the first argument to DragSwitchHero is this target slot, and the
    /// second is the dragged object.
    /// </summary>
    private void OnDroped( GameObject go ) {
        PanelRoot.Get< UIPanel_TeamSetting>().DragSwitchHero( this.gameObject, go.gameObject );
    }
}
