/*
 * Draws one hero cell of a scrollable inventory list and turns taps into the action of the current
 * select-character state. UpdateInfo picks the empty, buy-slot or hero layout. It then refreshes
 * three overlays through Update_Item_State, Update_Item_ChoicedCheck and Update_Item_New, which
 * read the hero's used, selected, choiced, new_hero and event_skill flags. OnClickItem changes
 * those flags, adds the hero to or removes it from lists held by the visit, gacha, inventory,
 * strengthen, evolution and transcend panels, and redraws the overlays. A hold-drag shows the
 * shared drag image, and the drop sends OnDroped to the object released over.
 */
using System.Text;
using UnityEngine;

public class UIItem : cUIScrollListBase {
    public GameObject BuyMode;
    public GameObject ItemMode;
    public GameObject EmptyMode;

    public UITextureFromAssetBundle sprite_Item;
    public UITextureFromAssetBundle sprite_Frame;

    public UITypeIcon typeIcon;
    public UIClassIcon classIcon;

    public UILabel label_LV;
    public UILabel label_add;

    public GameObject UseLabel;
    public GameObject SelectLabel;

    public GameObject sprite_Select;
    public GameObject sprite_Choice;

    public GameObject Sprite_pan;

    public UILabel Label_Price;
    public GameObject sprite_new;
    public GameObject sprite_event;

    /// <summary>
    /// Cached in Awake from the select-character scene object, so that object must exist before
    /// this item wakes. OnClickItem and UpdatePartyUsedInfo read its current state.
    /// </summary>
    private UIEventReceiver_SelectCharState m_SelectCharState = null;

    private HeroInfo m_heroInfo;
    /// <summary>
    /// Unlike the hero icon slot, assigning a hero here does not redraw; call UpdateInfo
    /// afterwards.
    /// </summary>
    public HeroInfo heroInfo {
        get {
            return m_heroInfo;
        }
        set {
            m_heroInfo = value;
        }
    }

    /// <summary>
    /// Found in Start only when the team setting and inventory panels exist. While either is null,
    /// dragging and dropping do nothing.
    /// </summary>
    private UIPanel_DragSlot DragSlot = null;
    private UIPanel_Inventory Inventory = null;

    private void Awake() {
        m_SelectCharState = SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>();
    }

    private void Start() {
        if( PanelRoot.Contains< UIPanel_TeamSetting >() ) {
            DragSlot = PanelRoot.Get< UIPanel_TeamSetting >().DragSlot;
        }
        if( PanelRoot.Contains< UIPanel_Inventory >() ) {
            Inventory = PanelRoot.Get< UIPanel_Inventory >();
        }
    }

    private void OnEnable() {

    }

    /// <summary>
    /// A null hero hides the icons and overlays but leaves the three mode objects as they were. A
    /// hero marked empty shows only EmptyMode. A buy-slot entry shows BuyMode with a price and no
    /// hero data. Otherwise the hero art, level and enchant are drawn and the overlays are
    /// refreshed. Update_Item_New runs after Update_Item_State because a used hero has new_hero
    /// cleared there, so its badge hides in the same pass.
    /// </summary>
    public void UpdateInfo() {
        // Compared against isBuySlotBtn, so BuyMode is shown exactly when ItemMode is hidden.
        const bool isBuyMode = true;

        if( m_heroInfo == null ) {
            classIcon.gameObject.SetActive( false );
            typeIcon.gameObject.SetActive( false );
            sprite_Item.spriteName = "000";
            sprite_Select.SetActive( false );
            sprite_Choice.SetActive( false );
            sprite_new.SetActive( false );
            sprite_event.SetActive( false );
            label_LV.text = string.Empty;
            label_add.text = string.Empty;
            return;
        }

        if( m_heroInfo.empty ) {
            EmptyMode.SetActive( true );
            ItemMode.SetActive( false );
            BuyMode.SetActive( false );
            return;
        }

        EmptyMode.SetActive( false );
        ItemMode.SetActive( !m_heroInfo.isBuySlotBtn );
        BuyMode.SetActive( m_heroInfo.isBuySlotBtn == isBuyMode );

        if( m_heroInfo.isBuySlotBtn ) {
            // 가격 정보 삽입
            Record_ShopInfo info = (Record_ShopInfo)GameKernel.GameDatabase.FindRecord( "Table_Shop_Info", 3 );

            // 테이블 정보가 없을땐 하드코딩 된 값을 출력해준다
            if( info == null ) {
                Label_Price.text = "50";
                return;
            }

            // Every ExtendInven entry writes the label, so the last one wins. If none matches, the
            // label keeps its earlier text.
            foreach( var item in info.ShopItemList ) {
                if( item.Type == ShopItem.eType.ExtendInven ) {
                    Label_Price.text = item.Price.ToString();
                }
            }

            return;
        }

        typeIcon.HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
        classIcon.SetHeroClass( m_heroInfo.recordHeroInfo, (byte)m_heroInfo.EssenceStemp_Step );
        sprite_Frame.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteFarmeName;
        sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;

        label_LV.text = "Lv." + m_heroInfo.lv;
        // Level text is purple when transcend_Step is above zero, else yellow; for example, lv 30
        // with transcend_Step 2 shows a purple "Lv.30".
        if( 0 < (byte)m_heroInfo.transcend_Step ) {
            label_LV.color = Player_Info.color_pupple;
        }
        else {
            label_LV.color = Player_Info.color_yellow;
        }

        // An enchant level of 0 leaves the add label empty; an enchant level of 5 shows "+5".
        if( 0 < (byte)m_heroInfo.enchant_lv ) {
            label_add.text = "+" + m_heroInfo.enchant_lv.ToString();
        }
        else {
            label_add.text = string.Empty;
        }

        Update_Item_State();
        Update_Item_ChoicedCheck();
        Update_Item_New();
    }

    /// <summary>
    /// Same drag flow as the hero icon slot. On the first call the hidden drag image is shown over
    /// this cell, offset 0.3 along negative z, and after that it moves by each delta. Cells showing
    /// EmptyMode and sell mode do not drag.
    /// </summary>
    private void OnHoldDrag( Vector2 delta ) {
        if( Inventory == null || DragSlot == null ) {
            return;
        }

        if( Inventory.SellMode ) {
            return;
        }

        if( enabled && m_heroInfo != null && EmptyMode.activeSelf == false ) {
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
    /// A drop from an inventory cell never changes the party directly. It only hides the drag image
    /// and passes this cell to the released-over button as OnDroped. A UIHero_Icon_Sub receiving
    /// that message calls DragSwitchHero with itself and this cell.
    /// </summary>
    private void OnHoldDrop( GameObject go ) {
        if( Inventory == null || DragSlot == null || EmptyMode.activeSelf ) {
            return;
        }

        if( Inventory.SellMode ) {
            return;
        }

        if( DragSlot.gameObject.activeSelf ) {
            DragSlot.gameObject.SetActive( false );
        }

        UIButtonMessage message = go.GetComponent< UIButtonMessage >();

        if( message ) {
            message.SendMessage( "OnDroped", this.gameObject, SendMessageOptions.DontRequireReceiver );
        }
    }

    /// <summary>
    /// Objects dropped onto an inventory cell are ignored.
    /// </summary>
    private void OnDroped( GameObject go ) {
    }

    /// <summary>
    /// choiced marks the single highlighted cell shown by sprite_Choice, which is why each branch
    /// clears the panel's choiced list before setting it. selected marks membership in a working
    /// list such as sell, extraction, crush, gacha picks or upgrade materials. Touches are dropped
    /// while UITouchBlocker cannot be locked.
    /// </summary>
    private void OnClickItem() {
        if( UITouchBlocker.TryLock( string.Empty ) == false ) {
            return;
        }

        if( m_heroInfo == null ) {
            return;
        }

        if( m_heroInfo.empty ) {
            UITouchBlocker.Unlock();
            return;
        }

        var stateType = m_SelectCharState.CurrentState;

        // In visit state a tap only changes which hero the render target shows; tapping the hero
        // that is already highlighted does nothing.
        if( stateType == UIEventReceiver_SelectCharState.eState.eState_Visit ) {
            if( m_heroInfo.choiced ) {
                return;
            }
            // Clears the highlight in the visit panel's list so that only this cell stays
            // highlighted.
            PanelRoot.Get< UIPanel_VisitHeroInventory >().ClearAllChoicedHeroList();
            SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel(m_heroInfo);
            m_heroInfo.choiced = true;
            Update_Item_ChoicedCheck();

            UITouchBlocker.Unlock();
        }
        else {
            // Any tap outside visit state clears the new badge on this hero first.
            if( m_heroInfo.new_hero == true ) {
                m_heroInfo.new_hero = false;
                Update_Item_New();
            }

            // Gacha picks toggle. An unselected hero is highlighted first and then added, unless
            // the pick list is full. A selected hero is removed from the list and stays
            // highlighted. The highlight is set before the full check, so a refused tap still
            // marks the cell.
            if( stateType == UIEventReceiver_SelectCharState.eState.eState_ShowWindow && PanelRoot.Contains< UIPanel_SoulStoneSelectGacha >() ) {

                // 선택한 영웅이 최대인지 checking 후 처리하도록
                if( m_heroInfo.selected == false ) {
                    PanelRoot.Get< UIPanel_SoulStoneSelectGacha >().ClearAllChoicedHeroList();

                    m_heroInfo.choiced = true;

                    Update_Item_ChoicedCheck();

                    if( PanelRoot.Get< UIPanel_SoulStoneSelectGacha >().IsSelectHeroListFull() ) {
                        PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "SoulStoneShop.SelectGacha.noMoreSelect" ), null );
                        return;
                    }

                    if(  PanelRoot.Get< UIPanel_SoulStoneSelectGacha >().InsertHeroSelectList( m_heroInfo ) ) {
                        m_heroInfo.selected = true;
                        Update_Item_State();
                    }
                }
                else {
                    PanelRoot.Get< UIPanel_SoulStoneSelectGacha >().ClearAllChoicedHeroList();

                    if( PanelRoot.Get< UIPanel_SoulStoneSelectGacha >().RemoveHeroSelectList( m_heroInfo ) ) {
                        m_heroInfo.choiced = true;
                        m_heroInfo.selected = false;
                        Update_Item_State();
                        Update_Item_ChoicedCheck();
                    }
                }

                UITouchBlocker.Unlock();

                return;
            }
            else if( stateType == UIEventReceiver_SelectCharState.eState.eState_TeamSetting ) {
                // Sell, extraction and crush modes are checked in that order, and the first one
                // that is on decides. All three share one toggle pattern, with their own lists and
                // full-list messages.
                if( PanelRoot.Get< UIPanel_Inventory >().SellMode ) {
                    if( m_heroInfo.selected == false ) {
                        PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                        m_heroInfo.choiced = true;

                        Update_Item_ChoicedCheck();

                        if( PanelRoot.Get< UIPanel_Inventory >().IsSellHeroListFull() ) {
                            PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.TeamSetting.NoMoreSellHero" ), null );
                            return;
                        }

                        // selected is set only when the inventory accepts the hero into its sell
                        // list.
                        if( PanelRoot.Get< UIPanel_Inventory >().InsertHeroSellList( m_heroInfo ) ) {
                            m_heroInfo.selected = true;
                            Update_Item_State();
                        }
                    }
                    else {
                        PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                        if( PanelRoot.Get< UIPanel_Inventory >().RemoveHeroSellList( m_heroInfo ) ) {
                            m_heroInfo.choiced = true;
                            m_heroInfo.selected = false;
                            Update_Item_State();
                            Update_Item_ChoicedCheck();
                        }
                    }

                    UITouchBlocker.Unlock();
                    return;
                }
                else if( PanelRoot.Get< UIPanel_Inventory >().ExtractionMode ) {
                    if( m_heroInfo.selected == false ) {
                        PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                        m_heroInfo.choiced = true;

                        Update_Item_ChoicedCheck();

                        if( PanelRoot.Get< UIPanel_Inventory >().IsExtractionHeroListFull() ) {
                            PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.TeamSetting.NoMoreExtractionHero" ), null );
                            return;
                        }

                        if( PanelRoot.Get< UIPanel_Inventory >().InsertHeroExtractionList( m_heroInfo ) ) {
                            m_heroInfo.selected = true;
                            Update_Item_State();
                        }
                    }
                    else {
                        PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                        if( PanelRoot.Get< UIPanel_Inventory >().RemoveHeroExtractionList( m_heroInfo ) ) {
                            m_heroInfo.choiced = true;
                            m_heroInfo.selected = false;
                            Update_Item_State();
                            Update_Item_ChoicedCheck();
                        }
                    }

                    UITouchBlocker.Unlock();
                    return;
                }
                else if( PanelRoot.Get< UIPanel_Inventory >().HeroCrushMode ) {
                    if( m_heroInfo.selected == false ) {
                        PanelRoot.Get< UIPanel_Inventory>().ClearAllChoicedHeroList();

                        m_heroInfo.choiced = true;

                        Update_Item_ChoicedCheck();

                        if( PanelRoot.Get< UIPanel_Inventory >().IsHeroCrushListFull() ) {
                            PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.TeamSetting.NoMoreCrushHero" ), null );
                            return;
                        }

                        if( PanelRoot.Get< UIPanel_Inventory >().InsertHeroCrushList( m_heroInfo ) ) {
                            m_heroInfo.selected = true;
                            Update_Item_State();
                        }
                    }
                    else {
                        PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                        if( PanelRoot.Get< UIPanel_Inventory >().RemoveHeroCrushList( m_heroInfo ) ) {
                            m_heroInfo.choiced = true;
                            m_heroInfo.selected = false;
                            Update_Item_State();
                            Update_Item_ChoicedCheck();
                        }
                    }

                    UITouchBlocker.Unlock();
                    return;
                }
                else {
                    // In the team panel's select mode, taps on inventory cells are ignored.
                    if( PanelRoot.Get<UIPanel_TeamSetting>().IsSelectMode ) {
                        UITouchBlocker.Unlock();
                        return;
                    }

                    // 상점 함수아이템이 비어있다면 만들어준다
                    if( m_heroInfo.isBuySlotBtn ) {
                        // StartCoroutine runs the routine up to its first yield before returning,
                        // so the loop below sees only the entries added by then.
                        if( ShopManager.instance.FunctionItemInfoList.Count == 0 ) {
                            StartCoroutine( ShopManager.instance.Coroutine_CreateFunctionItemInfoList() );
                        }

                        // The store popup opens for the first ExtendInven item only.
                        foreach( var item in ShopManager.instance.FunctionItemInfoList ) {
                            if( item.Type == ShopItem.eType.ExtendInven ) {
                                PanelRoot.Show< UIPanel_Store_ExtendHeroInven>().ItemInfo = item;
                                UITouchBlocker.Unlock();
                                break;
                            }
                        }
                        UITouchBlocker.Unlock();
                        return;
                    }

                    // A plain tap highlights the hero and opens its full info popup.
                    PanelRoot.Get< UIPanel_Inventory >().ClearAllChoicedHeroList();

                    m_heroInfo.choiced = true;
                    Update_Item_ChoicedCheck();
                    PanelRoot.Show< UIPanel_HeroInfo_Popup >().heroInfo = m_heroInfo;
                    return;
                }
            }
            else if( stateType == UIEventReceiver_SelectCharState.eState.eState_Strengthen ) {
                // Strengthen accepts several materials, and a selected hero is removed from them.
                // For an unselected hero three checks run in order: target enchant at max, no free
                // material slot, then expected enchant level already at max. Each failed check
                // shows its own message and stops.
                if( m_heroInfo.selected ) {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();
                    if( PanelRoot.Get< UIPanel_Strengthen >().RemoveMaterialHero( m_heroInfo ) ) {
                        m_heroInfo.choiced = true;
                        m_heroInfo.selected = false;
                        Update_Item_State();
                        Update_Item_ChoicedCheck();
                    }
                }
                else {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();

                    m_heroInfo.choiced = true;
                    Update_Item_ChoicedCheck();

                    if( PanelRoot.Get< UIPanel_Strengthen>().IsEnchantLvMax() ) {
                        PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.TeamSetting.NoMoreStrengthen" ), null );
                        UITouchBlocker.Unlock();
                        return;
                    }
                    if( PanelRoot.Get< UIPanel_Strengthen>().IsEnableInsertMaterial() == false ) {
                        PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.Strengthen.NoMoreInsert" ), null );
                        UITouchBlocker.Unlock();
                        return;
                    }
                    if( PanelRoot.Get< UIPanel_Strengthen>().IsExpectationEnchantLvMax() ) {
                        PanelRoot.Show< UIPanel_Message_Confirm >().ShowMessage( LocaleString.Find( "Lobby.Strengthen.NoMoreInsertLvMax" ), null );
                        UITouchBlocker.Unlock();
                        return;
                    }
                    if(  PanelRoot.Get< UIPanel_Strengthen>().InsertMaterialHero( m_heroInfo ) ) {
                        m_heroInfo.selected = true;
                        Update_Item_State();
                    }
                }
            }
            else if( stateType == UIEventReceiver_SelectCharState.eState.eState_Evolution ) {
                // Evolution takes one material. Selecting a hero first clears every other
                // selection and then hands this hero to the evolution panel; deselecting empties
                // the material slot.
                if( m_heroInfo.selected ) {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();
                    PanelRoot.Get< UIPanel_Evolution >().Remove_MaterialSlot();

                    m_heroInfo.choiced = true;
                    m_heroInfo.selected = false;
                    Update_Item_State();
                    Update_Item_ChoicedCheck();
                }
                else {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllSelectHeroList();

                    m_heroInfo.choiced = true;
                    Update_Item_ChoicedCheck();

                    m_heroInfo.selected = true;
                    Update_Item_State();

                    PanelRoot.Get< UIPanel_Evolution >().MaterialHeroInfo = m_heroInfo;
                    PanelRoot.Get< UIPanel_Evolution >().UpdateMaterialHeroInfo();
                }
            }
            else if( stateType == UIEventReceiver_SelectCharState.eState.eState_Transcend ) {
                // Transcend uses the same single-material handling as evolution, with its own
                // panel.
                if( m_heroInfo.selected ) {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();
                    PanelRoot.Get< UIPanel_Transcend >().Remove_MaterialSlot();

                    m_heroInfo.choiced = true;
                    m_heroInfo.selected = false;
                    Update_Item_State();
                    Update_Item_ChoicedCheck();
                }
                else {
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllChoicedHeroList();
                    PanelRoot.Get< UIPanel_MaterialInventory >().ClearAllSelectHeroList();

                    m_heroInfo.choiced = true;
                    Update_Item_ChoicedCheck();

                    m_heroInfo.selected = true;
                    Update_Item_State();

                    PanelRoot.Get< UIPanel_Transcend >().MaterialHeroInfo = m_heroInfo;
                    PanelRoot.Get< UIPanel_Transcend >().UpdateMaterialHeroInfo();
                }
            }

            UITouchBlocker.Unlock();
            return;
        }
    }

    /// <summary>
    /// Public entry that acts only in visit state. It shows the hero in the render target and
    /// highlights it without clearing other highlights or checking whether it is already
    /// highlighted.
    /// </summary>
    public void OnSelect() {
        if( m_heroInfo == null ) {
            return;
        }
        if( SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit ) {
            SceneState_SelectChar.instance.GetComponent<UIEventReceiver_SelectCharState>().ChangeRenderTargetModel( m_heroInfo );
            m_heroInfo.choiced = true;
            Update_Item_ChoicedCheck();
        }
    }

    /// <summary>
    /// Changes sprite_new only when its active state differs from new_hero.
    /// </summary>
    public void Update_Item_New() {
        if( m_heroInfo == null ) {
            return;
        }

        if( m_heroInfo.new_hero ) {
            if( sprite_new.activeSelf == false ) {
                sprite_new.SetActive( true );
            }
        }
        else {
            if( sprite_new.activeSelf ) {
                sprite_new.SetActive( false );
            }
        }
    }

    /// <summary>
    /// A non-zero event_skill shows the event sprite, if one is assigned. used takes precedence
    /// over selected: a used hero shows the party label and Sprite_pan, hides the select mark and
    /// loses its new flag. A selected hero shows the select label, Sprite_pan and the mark;
    /// otherwise all three are hidden.
    /// </summary>
    public void Update_Item_State() {
        if( m_heroInfo == null ) {
            return;
        }

        if( m_heroInfo.event_skill != 0 ) {
            if( null != sprite_event ) {
                sprite_event.SetActive( true );
            }
        }
        else {
            if( null != sprite_event ) {
                sprite_event.SetActive( false );
            }
        }
        
        if( m_heroInfo.used ) {
            SelectLabel.SetActive( false );
            UpdatePartyUsedInfo();
            UseLabel.SetActive( true );

            Sprite_pan.SetActive( true );
            sprite_Select.SetActive( false );

            // Only the flag is cleared here; the badge changes on the next Update_Item_New call.
            m_heroInfo.new_hero  = false;
        }
        else {
            if( m_heroInfo.selected ) {
                UseLabel.SetActive( false );
                SelectLabel.SetActive( true );

                Sprite_pan.SetActive( true );
                sprite_Select.SetActive( true );
            }
            else {
                SelectLabel.SetActive( false );
                UseLabel.SetActive( false );

                Sprite_pan.SetActive( false );
                sprite_Select.SetActive( false );
            }
        }
    }

    /// <summary>
    /// Builds the used label from the party numbers returned by FindUsedParty. Entry 1 maps to the
    /// PartyCEO text; entries 2, 3 and 4 map to "1", "2" and "3"; entry 11 maps to the
    /// Party10_Monster text. Other values add nothing. If FindUsedParty returns null, the label
    /// keeps its old text.
    /// </summary>
    private void UpdatePartyUsedInfo() {
        if( m_heroInfo == null ) {
            return;
        }

        if( m_heroInfo.used == false ) {
            return;
        }

        // In visit state the label is fixed to the Party text, a line break, then the PartyCEO
        // text.
        if( m_SelectCharState.CurrentState == UIEventReceiver_SelectCharState.eState.eState_Visit ) {
            UseLabel.GetComponent<UILabel>().text = LocaleString.Find( "Common.Party" ) + "\n" + LocaleString.Find( "Common.PartyCEO" );
            return;
        }

        int[] partyNums = Player_Info.instance.FindUsedParty( m_heroInfo );

        if( partyNums == null ) {
            return;
        }

        // isDefault is true when any entry equals 1. In that case the Party heading is written
        // only for a lone entry of 1.
        bool isDefault = false;
        for( int i = 0; i < partyNums.Length; i = i + 1 ) {
            if( partyNums[i] == 1 ) {
                isDefault = true;
            }
        }

        StringBuilder str = new StringBuilder();
        // When 1 comes first with more entries after it, the PartyCEO text ends the first line.
        // The second entry gets no leading comma and later entries do. For example, {1, 3, 4}
        // gives PartyCEO, a line break, then "2,3". A lone {1} gives Party, a line break, then
        // PartyCEO.
        if( isDefault ) {
            for( int i = 0; i < partyNums.Length; i = i + 1 ) {
                if( i == 0 ) {
                    if( partyNums[ i ] == 1 ) {
                        if( partyNums.Length == 1 ) {
                            str.Append( LocaleString.Find( "Common.Party" ) );
                            str.Append( "\n" );
                            str.Append( LocaleString.Find( "Common.PartyCEO" ) );
                        }
                        else if( partyNums.Length > 1 ) {
                            str.Append( LocaleString.Find( "Common.PartyCEO" ) );
                            str.Append( "\n" );
                        }
                    }
                    else if( partyNums[ i ] == 2 ) {
                        str.Append( "1" );
                    }
                    else if( partyNums[ i ] == 3 ) {
                        str.Append( "2");
                    }
                    else if( partyNums[ i ] ==4 ) {
                        str.Append( "3" );
                    }
                    else if( partyNums[ i ] == 11 ) {
                        str.Append( LocaleString.Find( "Common.Party10_Monster" ) );
                    }
                }
                else if( i == 1 ) {
                    if( partyNums[ i ] == 1 ) {
                        str.Append( LocaleString.Find( "Common.PartyCEO" ) );
                    }
                    else if( partyNums[ i ] == 2 ) {
                        str.Append( "1" );
                    }
                    else if( partyNums[ i ] == 3 ) {
                        str.Append( "2" );
                    }
                    else if( partyNums[ i ] == 4 ) {
                        str.Append( "3" );
                    }
                    else if( partyNums[ i ] == 11 ) {
                        str.Append( LocaleString.Find( "Common.Party10_Monster" ) );
                    }
                }
                else {
                    if( partyNums[ i ] == 1 ) {
                        str.Append( "," + LocaleString.Find( "Common.PartyCEO" ) );
                    }
                    else if( partyNums[ i ] == 2 ) {
                        str.Append( ",1" );
                    }
                    else if( partyNums[ i ] == 3 ) {
                        str.Append( ",2" );
                    }
                    else if( partyNums[ i ] == 4 ) {
                        str.Append( ",3" );
                    }
                    else if( partyNums[ i ] == 11 ) {
                        str.Append( "," );
                        str.Append( LocaleString.Find( "Common.Party10_Monster" ) );
                    }
                }
            }
        }
        else {
            // Without any 1, the Party heading and a line break come first, then the entries
            // joined by commas; for example, {2, 4} gives Party, a line break, then "1,3".
            str.Append( LocaleString.Find( "Common.Party" ) );
            str.Append( "\n" );
            for( int i = 0; i < partyNums.Length; i = i + 1 ) {
                if( i == 0 ) {
                    if( partyNums[ i ] == 1 ) {
                        str.Append( LocaleString.Find( "Common.PartyCEO" ) );
                    }
                    else if( partyNums[ i ] == 2 ) {
                        str.Append( "1" );
                    }
                    else if( partyNums[ i ] == 3 ) {
                        str.Append( "2" );
                    }
                    else if( partyNums[ i ] == 4 ) {
                        str.Append( "3" );
                    }
                    else if( partyNums[ i ] == 11 ) {
                        str.Append( LocaleString.Find( "Common.Party10_Monster" ) );
                    }
                }
                else {
                    if( partyNums[ i ] == 1 ) {
                        str.Append( "," + LocaleString.Find( "Common.PartyCEO" ) );
                    }
                    else if( partyNums[ i ] == 2 ) {
                        str.Append( ",1" );
                    }
                    else if( partyNums[ i ] == 3 ) {
                        str.Append( ",2" );
                    }
                    else if( partyNums[ i ] == 4 ) {
                        str.Append( ",3" );
                    }
                    else if( partyNums[ i ] == 11 ) {
                        str.Append( "," );
                        str.Append( LocaleString.Find( "Common.Party10_Monster" ) );
                    }
                }
            }
        }
        UseLabel.GetComponent<UILabel>().text = str.ToString();
    }

    /// <summary>
    /// Shows sprite_Choice to match choiced; a null hero leaves it unchanged.
    /// </summary>
    public void Update_Item_ChoicedCheck() {
        if( m_heroInfo == null ) {
            return;
        }

        if( m_heroInfo.choiced ) {
            sprite_Choice.SetActive( true );
        }
        else {
            sprite_Choice.SetActive( false );
        }
    }
}
