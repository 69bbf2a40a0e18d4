/*
 * Shows a hero's rune slots and lets the player equip, replace and release runes on them through
 * server calls. Assigning targetHeroInfo refreshes the slots: the player's level decides how many
 * slots, counted from the front of m_RuneSlotInfoList, are unlocked, and each unlocked slot is
 * filled from the hero's runes by its index. The inventory panel supplies targetRuneInfo and
 * select mode; a slot tap then runs the type, duplicate and king-rune checks, asks for
 * confirmation, and starts a create, update or delete coroutine. Each coroutine changes the hero
 * and the player's rune inventory only after the server returns result 0, then refreshes this
 * panel and the inventory panel.
 */
using GameKernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/RuneSetting/Panel_RuneSetting", "Anchor_Center")]
public class UIPanel_RuneSetting : MonoBehaviour
{
	/// <summary>
	/// Shown only while select mode is on; SetSelectMode switches it on and off.
	/// </summary>
	public GameObject       Button_Cancel;
	/// <summary>
	/// Slot widgets in display order; UpdateRuneSlotInfo unlocks them from the front, so their
	/// order in this list decides which slots open first.
	/// </summary>
	public List<UIItem_RuneSlot>	m_RuneSlotInfoList = new List<UIItem_RuneSlot>();

	/// <summary>
	/// Clip names passed to AudioManager.PlayOneShot after a successful equip or replace, and after
	/// a release.
	/// </summary>
	public string sound_equip   = string.Empty;
	public string sound_release = string.Empty;

	#region Member Var.
	/// <summary>
	/// True while a rune chosen in the inventory is waiting to be placed and matching slots are
	/// highlighted.
	/// </summary>
	private bool				m_IsSelectMode;
	/// <summary>
	/// Slot picked by a click handler and held until a confirmation dialog's yes callback starts
	/// the server coroutine with it; reset to 0 when selection ends.
	/// </summary>
	private int					m_SelectSlotIndex;
	#endregion

	#region Properties
	public bool IsSelectMode
	{
		get { return m_IsSelectMode; }
	}

    public UIPanel_DragSlot_Rune DragSlot_Rune;
	#endregion

	/// <summary>
	/// True while a server coroutine runs; Change_RuneSlot, Change_EmptyRuneSlot and
	/// OnReleaseRuneSlot will not start another request while it is set.
	/// </summary>
	private bool				updatingServer = false;
	/// <summary>
	/// Blocks re-entry into the slot click handlers; each path that sets it clears it before
	/// returning, since a value left true would block every later slot tap.
	/// </summary>
	private bool				bClick;

	/// <summary>
	/// Assigning a hero rebuilds the slot widgets at once; assigning null leaves the widgets as
	/// they were.
	/// </summary>
	public HeroInfo				targetHeroInfo { get { return m_targetHeroInfo; } set{ m_targetHeroInfo = value; UpdateRuneSlotInfo (); }}
	private HeroInfo			m_targetHeroInfo;
	/// <summary>
	/// Plain setter with no refresh; SetSelectMode(false) clears it, and both cancelling and a
	/// successful equip or replace call that.
	/// </summary>
	public RuneInfo				targetRuneInfo { get { return m_targetRuneInfo; } set { m_targetRuneInfo = value; }}
	private RuneInfo			m_targetRuneInfo;

    #region UNITY Callbacks
    void Awake()
    {
        // Registering lets the coroutines here and other panels reach each other through
        // PanelRoot.Get.
        PanelRoot.Register<UIPanel_RuneSetting>(this);

        // Binds this panel's back action: undoing asks the rune inventory panel to close rune
        // setting.
        UndoRoot.StackCommand(this, exitRuneSetting);
    }

    void exitRuneSetting()
    {
        PanelRoot.Get<UIPanel_RuneInventory>().OnCloseRuneSetting();
    }
	
	// Use this for initialization
	void Start () {

		// Starts with no selection and no request in flight.
		m_SelectSlotIndex = 0;
		m_IsSelectMode    = false;
		updatingServer = false;
		bClick = false;
	}

	/// <summary>
	/// True when at least one unlocked slot accepts the rune's type, whether or not that slot is
	/// already filled.
	/// </summary>
	public bool IsEquipEnable (RuneInfo i_runeInfo)
	{
		foreach ( var item in m_RuneSlotInfoList ) {
			if ( !item.IsLock && item.eType == i_runeInfo.recordRuneInfo.Type ) { 
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when an unlocked, filled slot holds a rune whose Index matches the given rune's record
	/// Index.
	/// </summary>
	public bool IsEqual (RuneInfo i_runeInfo)
	{
		foreach ( var item in m_RuneSlotInfoList ) {
			if ( !item.IsLock && !item.IsEmpty && item.runeInfo.Index == i_runeInfo.recordRuneInfo.Index ) { 
				return true;
			}
		}
		return false;
	}
    #endregion
	/// <summary>
	/// Turning on needs a target rune; without one the call does nothing. Turning off resets the
	/// chosen slot, hides the cancel button, drops the target rune and removes the equip highlight
	/// from every unlocked slot.
	/// </summary>
	public void SetSelectMode( bool i_bSelect )
	{
		if ( i_bSelect ) 
		{
			if ( m_targetRuneInfo != null )
			{
                m_IsSelectMode = true;
				Button_Cancel.SetActive( true );
				foreach (var item in m_RuneSlotInfoList) {
					// Only unlocked slots of the same type as the target rune are highlighted as
					// places to equip it.
					if ( !item.IsLock && item.eType == m_targetRuneInfo.recordRuneInfo.Type) { 
						item.SetEquipEnable( true );
					}
                }

			}
		}
		else
		{
			m_SelectSlotIndex = 0;
			m_IsSelectMode    = false;
			Button_Cancel.SetActive( false );
			m_targetRuneInfo    = null;
			foreach (var item in m_RuneSlotInfoList) {
				if ( !item.IsLock ) { 
					item.SetEquipEnable( false );
				}
			}
		}
	}

	void UpdateRuneSlotInfo()
	{
		// Without a hero there is nothing to show, so the widgets keep their previous state.
		if ( m_targetHeroInfo == null)
			return;

		// Unlocks slots from the start of the list: with a count of 5 and 12 slots, the first five
		// get IsLock false and the loop then stops. It only clears IsLock, so slots past the count
		// keep the lock state they already had.
		int iUnlockCount = ClacUnLockCount();			

		foreach (var item in m_RuneSlotInfoList)
		{                    
			if ( iUnlockCount > 0 ) {
				item.IsLock = false;
				item.UpdateInfo();
				--iUnlockCount;
			} else if( iUnlockCount == 0 ) 
				break;
        }

		// Fills each unlocked slot from the hero's runes using the slot's own index, and marks the
		// slot empty when the hero has no rune there.
		foreach( var item in m_RuneSlotInfoList ) {

			if( !item.IsLock ) {
				RuneInfo runeInfo = m_targetHeroInfo.FindRuneInfo( item.index );
				if( runeInfo != null ) {
					item.IsEmpty = false;
					item.runeInfo = runeInfo;
				}
				else
					item.IsEmpty = true;

				item.UpdateInfo();
			}
		}
	}

	/// <summary>
	/// Maps player level to the number of unlocked slots. Level 1 gives 1, levels 25 to 29 give 11,
	/// and 30 or more gives 12. Any other level gives level/3 + 1 + level/10 in integer division:
	/// level 10 gives 3 + 1 + 1 = 5, and level 24 gives 8 + 1 + 2 = 11.
	/// </summary>
	int ClacUnLockCount()
	{
		if ( Player_Info.instance.Lv == 1 )
			return 1;

		if ( Player_Info.instance.Lv >= 30 )
			return 12;

		if ( Player_Info.instance.Lv > 24 )
			return 11;

		int iPlayLevel = (int)Player_Info.instance.Lv;

		int slotNum = iPlayLevel / 3 + 1;
		slotNum += ( iPlayLevel / 10);
		return slotNum;
	}
	#region UI Event Handlers
	void OnClick_Cancel()
	{
		// If the touch blocker cannot be locked, the tap is dropped.
		if ( !UITouchBlocker.TryLock( string.Empty ) )
			return;

		SetSelectMode( false );
		// Also clears the runes chosen in the inventory, so both panels leave selection together.
		PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
	}

	void OnClick_Button_RuneDetailInfo()
	{
        if( targetHeroInfo != null )
        {
            // Opens the detail panel in rune mode (isHeroDetail false) for the current hero.
            PanelRoot.Show<UIPanel_Detail>().isHeroDetail = false;
            PanelRoot.Get<UIPanel_Detail>().heroInfo = targetHeroInfo;
        }
	}

	/// <summary>
	/// Scans the unlocked, filled slots for a rune whose record marks it as a king rune.
	/// </summary>
	bool IsAlreadyAttachedKingRune()
	{
		// 킹 룬은 하나만 장착할 수 있다.
		foreach( var item in m_RuneSlotInfoList ) {
			if( !item.IsLock && !item.IsEmpty )	{
				if( item.runeInfo.recordRuneInfo.IsKing ) { 
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Handles a tap on a filled slot. Outside select mode it opens the rune info popup in release
	/// mode. In select mode it checks the target rune against the slot and either rejects it with a
	/// message or opens a yes/no dialog whose yes leads to Change_RuneSlot; this method never
	/// starts a server call itself.
	/// </summary>
	public void OnClick_RuneSlot( int i_iSlotIndex, RuneInfo i_runeInfo )
	{

		if ( i_runeInfo == null )
			return; 

		if ( bClick )
			return;
		bClick = true;

		// Cleared first, so a slot left over from an earlier tap cannot reach a confirmation
		// callback.
		m_SelectSlotIndex = 0;

		// 룬을 선택중이다,
		if ( m_IsSelectMode ) {

			if ( m_targetHeroInfo != null && m_targetRuneInfo != null ) {


				// A rune of a different type is ignored without a message, and select mode stays
				// on.
				if ( m_targetRuneInfo.recordRuneInfo.Type != i_runeInfo.recordRuneInfo.Type ) {
					bClick = false;
					return;
				}


				// 같은 룬은 끼울수 없다.
				if ( m_targetHeroInfo.IsEqual(  i_iSlotIndex,
												m_targetRuneInfo.Index ) ) {

					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttached", null);
					Cancel_RuneSlot();
					bClick = false;
                    return;
				}

				// 킹 룬을 하나 이상 장착할수 없다.
				if ( IsAlreadyAttachedKingRune () && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetHeroInfo.IsKingRune( i_iSlotIndex ) ) {
					// Reached when a king rune is already attached, the target is a king rune, and
					// m_targetHeroInfo.IsKingRune does not report this slot; the selection is
					// cancelled.
					PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune", null);
					Cancel_RuneSlot();
					bClick = false;
					return;
				}

				// 킹 룬을 슬롯에 끼는 경우 
				if ( m_targetHeroInfo.IsKingRune (i_iSlotIndex) && m_targetRuneInfo.recordRuneInfo.IsKing ) {
					// Putting a king rune into the slot the hero reports as its king slot gets the
					// same single confirmation as an ordinary replace.
					m_SelectSlotIndex = i_iSlotIndex;
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.ReplaceWarning", Change_RuneSlot, Cancel_RuneSlot, string.Empty, string.Empty);
					bClick = false;
					return;
				}

				if ( !IsAlreadyAttachedKingRune () && m_targetRuneInfo.recordRuneInfo.IsKing ) {
					// First king rune: confirmation takes two steps, because the first dialog's
					// yes opens a second dialog through Change_RuneSlotToKingRune.
					m_SelectSlotIndex = i_iSlotIndex;
					PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.OnceAttachedKingRune", Change_RuneSlotToKingRune, Cancel_RuneSlot, string.Empty, string.Empty);
					bClick = false;
					return;
				}

				// Ordinary replace of the rune in this filled slot after a yes/no confirmation.
				m_SelectSlotIndex = i_iSlotIndex;
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.ReplaceWarning", Change_RuneSlot, Cancel_RuneSlot, string.Empty, string.Empty);
				bClick = false;
            }
            else {
				// Select mode without a hero or a target rune is simply ended.
				SetSelectMode( false );
				bClick = false;
			}
			
		}
		else
		{
			// 룬 정보 창 
			UIPanel_RuneInfo_Popup rune_infoWindow = PanelRoot.Show<UIPanel_RuneInfo_Popup>();
			rune_infoWindow.ReleaseSlot = i_iSlotIndex;		// 해제 모드를 켜줌
			rune_infoWindow.IsReleaseMode = true;
			rune_infoWindow.runeInfo = i_runeInfo;
			bClick = false;
		}
	}

	/// <summary>
	/// Second confirmation for the first king rune; its yes runs the same replace path as an
	/// ordinary swap.
	/// </summary>
	void Change_RuneSlotToKingRune()
	{
		PanelRoot.Show<UIPanel_Message_YesNo_Sub>().ShowLocaleString("Lobby.Rune.ReplaceWarning", Change_RuneSlot, Cancel_RuneSlot, string.Empty, string.Empty);
	}

	/// <summary>
	/// Yes callback for a replace; it is ignored while another request runs and uses the slot that
	/// the click handler stored in m_SelectSlotIndex.
	/// </summary>
	void Change_RuneSlot()
	{
		if ( updatingServer ) return;

		StartCoroutine(Coroutine_P_CHARACTER_RUNE_U(m_SelectSlotIndex));
	}

	/// <summary>
	/// No-callback and rejection path: ends selection in this panel and in the inventory.
	/// </summary>
	void Cancel_RuneSlot()
	{
		SetSelectMode( false );
		PanelRoot.Get<UIPanel_RuneInventory>().ClearAllChoicedRuneList();
	}


	/// <summary>
	/// Handles a tap on an empty slot. With a hero and a target rune it applies the king-rune
	/// rules, then equips through the create request, asking for confirmation only when the rune is
	/// the first king rune. Without a hero or target rune it ends select mode.
	/// </summary>
	public void OnClick_RuneSlotEmpty( int i_iSlotIndex )
	{
		if ( bClick ) return;

		bClick = true;

		// 룬을 선택중이다,
		if( m_targetHeroInfo != null && m_targetRuneInfo != null )
		{
			// 킹 룬을 하나 이상 장착할수 없다.
			if ( IsAlreadyAttachedKingRune () && m_targetRuneInfo.recordRuneInfo.IsKing && !m_targetHeroInfo.IsKingRune( i_iSlotIndex ) ) {
				PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString("Lobby.Rune.AlreadyAttachedKingRune", null);
				bClick = false;
				Cancel_RuneSlot();
				return;
			}

			if ( !IsAlreadyAttachedKingRune () && m_targetRuneInfo.recordRuneInfo.IsKing ) {				
				m_SelectSlotIndex = i_iSlotIndex;
				PanelRoot.Show<UIPanel_Message_YesNo>().ShowLocaleString("Lobby.Rune.OnceAttachedKingRune", Change_EmptyRuneSlot, Cancel_RuneSlot, string.Empty, string.Empty);
				bClick = false;
				return;
			}
				
			// Runs the create coroutine up to its first yield, so updatingServer is already set
			// when bClick is released below.
			StartCoroutine(Coroutine_P_CHARACTER_RUNE_C(i_iSlotIndex));
			bClick = false;
		}
		else
		{
			SetSelectMode( false );
			bClick = false;
		}

	}

	void Change_EmptyRuneSlot()
	{
		if ( updatingServer ) return;

		StartCoroutine(Coroutine_P_CHARACTER_RUNE_C(m_SelectSlotIndex));
	}
	

	/// <summary>
	/// Releases the rune in a slot and sends the request at once; ignored when there is no hero or
	/// while a request runs.
	/// </summary>
	public void OnReleaseRuneSlot( int i_iSlotIndex )
	{
		if ( m_targetHeroInfo != null )
		{
			// 해제할 때 마다 서버와 통신하여 해제 한다.(서버 룬 목록에 유저 룬 추가)
			if ( updatingServer ) return;

            StartCoroutine( Coroutine_P_CHARACTER_RUNE_D( i_iSlotIndex ) );
		}
	}
	#endregion

    #region PROTOCOL COROUTINE

    /// <summary>
    /// Equips into an empty slot. On result 0 it stores the rune on the hero, rebuilds the formula,
    /// sets the rune's inventory count from o_cur_rune_count and drops the entry at 0, then ends
    /// selection and refreshes the panels.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_RUNE_C( int i_iSlotIndex )
    {
        updatingServer = true;
        PanelRoot.Show<UIPanel_SyncLoading>();
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header; 
        // The byte fields keep the low 8 bits under C#'s default unchecked conversion, so a value
        // of 300 would be sent as 44.
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_c, i_character_rune_c, Shop >
                                               (webFacade,
                                                   webFacade.Service.P_CHARACTER_RUNE_C,
                                                   webFacade.Service.BeginSP_CALL_RAW,
                                                   webFacade.Service.EndSP_CALL_RAW,
                                                   new i_character_rune_c{
                                                                  i_user_no		= Player_Info.instance.User_no,
                                                                  i_char_no		= m_targetHeroInfo.char_no,
                                                                  i_rune_slot	= (byte)i_iSlotIndex,
                                                                  i_rune_index	= m_targetRuneInfo.Index,
                                                                  i_char_grade	= (byte)m_targetHeroInfo.Class,
                                                                  i_char_index	= (int)m_targetHeroInfo.index,
                                                                  i_char_level	= (byte)(int)m_targetHeroInfo.lv,
                                                                  i_enchant_level = (byte)m_targetHeroInfo.enchant_lv.Value,
                                                                  i_rune_grade	= (byte)(int)m_targetRuneInfo.recordRuneInfo.Class                                                            
                                                              });
		yield return arEncrypt.coroutine;
        
        o_character_rune_c output = arEncrypt.Value;
        // On a failed result the error handler runs, and neither the hero nor the inventory
        // changes.
        if (output.o_result != 0)
        {
            updatingServer = false;
            yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
        }

        m_targetHeroInfo.InsertRuneInfo(i_iSlotIndex, m_targetRuneInfo);
		m_targetHeroInfo.CreateFormula();

		if ( Player_Info.instance.RuneList.ContainsKey( m_targetRuneInfo.Index ) ) {
			Player_Info.instance.RuneList[m_targetRuneInfo.Index].count = output.o_cur_rune_count;
			if ( (int)Player_Info.instance.RuneList[m_targetRuneInfo.Index].count == 0 ) {
				Player_Info.instance.RuneList.Remove ( m_targetRuneInfo.Index );
			}
		}
		// Must come after every use of m_targetRuneInfo above, because ending select mode sets it
		// to null.
		SetSelectMode( false );
		UpdateRuneSlotInfo();
		if( PanelRoot.Contains<UIPanel_HeroInfo_Popup>() )
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();

		AudioManager.instance.PlayOneShot( 2, sound_equip, true );

		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
    }

	/// <summary>
	/// Releases a slot's rune. A slot with no rune returns at once without a server call. On
	/// success it removes the rune from the hero, rebuilds the formula, sets or adds the extracted
	/// rune's inventory count, replaces gold with the server's value and refreshes the panels;
	/// select mode is left as it is.
	/// </summary>
	public IEnumerator Coroutine_P_CHARACTER_RUNE_D( int i_iSlotIndex )
	{
		RuneInfo removeRune = m_targetHeroInfo.FindRuneInfo( i_iSlotIndex );

		if ( removeRune == null ) {
			updatingServer = false;
			yield break;
		}

		updatingServer = true;
		PanelRoot.Show<UIPanel_SyncLoading>();		
		WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header;
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_d, i_character_rune_d, Shop>
														(webFacade,
														webFacade.Service.P_CHARACTER_RUNE_D,
														webFacade.Service.BeginSP_CALL_RAW,
														webFacade.Service.EndSP_CALL_RAW,
														new i_character_rune_d
														{
															i_user_no = Player_Info.instance.User_no,
															i_char_no = m_targetHeroInfo.char_no,
															i_rune_index = removeRune.Index,
															i_rune_slot  = (byte)i_iSlotIndex,
															i_extract = 1, // 0: 추출안함, 1: 추출
                                                            i_char_grade    = (byte)m_targetHeroInfo.Class,
                                                            i_char_index    = (int)m_targetHeroInfo.index,
                                                            i_char_level    = (byte)(int)m_targetHeroInfo.lv,
                                                            i_enchant_level = (byte)m_targetHeroInfo.enchant_lv.Value,
                                                            i_rune_grade    = (byte)(int)removeRune.recordRuneInfo.Class                                                            
														});
        yield return arEncrypt.coroutine;

        o_character_rune_d output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            updatingServer = false;
            yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
        }

		m_targetHeroInfo.RomoveRuneInfo( i_iSlotIndex );
		
		m_targetHeroInfo.CreateFormula();

		/// 서버에서 유저가 보유한 룬 업데이트
		if ( Player_Info.instance.RuneList.ContainsKey(output.o_extract_rune_index) ) {
			Player_Info.instance.RuneList[output.o_extract_rune_index].count = output.o_extract_rune_count;
		} else {
			Player_Info.instance.InsertRuneList( output.o_extract_rune_index, output.o_extract_rune_count );
		}

		/// 골드 갱신
		Player_Info.instance.Gold = (uint)output.o_cur_money;

		UpdateRuneSlotInfo();
		if( PanelRoot.Contains<UIPanel_HeroInfo_Popup>() )
			PanelRoot.Get<UIPanel_HeroInfo_Popup>().RefreshHeroAvatar();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();

		AudioManager.instance.PlayOneShot( 2, sound_release, true );

		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
	}

    /// <summary>
    /// Replaces the rune in a filled slot. On success the old rune leaves the slot locally, the
    /// target rune is inserted at the same slot, and the target's inventory count is set from
    /// o_input_rune_count, with the entry removed at 0.
    /// </summary>
    public IEnumerator Coroutine_P_CHARACTER_RUNE_U( int i_iSlotIndex)
    {
        updatingServer = true;
        PanelRoot.Show<UIPanel_SyncLoading>();
        WebServiceFacade<Shop> webFacade = new WebServiceFacade<Shop>();
        webFacade.Service.EShdValue = CryptoFacade._header; 
        var arEncrypt = CryptoFacade.EncryptCallServiceEx<o_character_rune_u, i_character_rune_u, Shop >
                                               (webFacade,
                                                   webFacade.Service.P_CHARACTER_RUNE_U,
                                                   webFacade.Service.BeginSP_CALL_RAW,
                                                   webFacade.Service.EndSP_CALL_RAW,
                                                   new i_character_rune_u{
                                                                    i_user_no	    = Player_Info.instance.User_no,
                                                                    i_char_no	    = m_targetHeroInfo.char_no,
                                                                    i_rune_slot	    = (byte)i_iSlotIndex,
                                                                    i_rune_index	= m_targetRuneInfo.Index,
																	i_extract		= 0,    // 0: 추출안함, 1: 추출
                                                                    i_char_grade    = (byte)m_targetHeroInfo.Class,
                                                                    i_char_index    = (int)m_targetHeroInfo.index,
                                                                    i_char_level	= (byte)(int)m_targetHeroInfo.lv,
                                                                    i_enchant_level = (byte)m_targetHeroInfo.enchant_lv.Value,
                                                                    i_rune_grade    = (byte)(int)m_targetRuneInfo.recordRuneInfo.Class                                                            
                                                                });
        yield return arEncrypt.coroutine;
        
        o_character_rune_u output = arEncrypt.Value;
        if (output.o_result != 0)
        {
            updatingServer = false;
            yield return RootScript.HandleLogicErrorWebService(output);
			yield break;
        }

		// Local state follows the swap: the old rune is removed before the new one is inserted at
		// the same slot.
		m_targetHeroInfo.RomoveRuneInfo( i_iSlotIndex );
		m_targetHeroInfo.InsertRuneInfo(i_iSlotIndex, m_targetRuneInfo);
		m_targetHeroInfo.CreateFormula();

		if ( Player_Info.instance.RuneList.ContainsKey(m_targetRuneInfo.Index) ) {
			Player_Info.instance.RuneList[m_targetRuneInfo.Index].count = output.o_input_rune_count;
			if ( (int)Player_Info.instance.RuneList[m_targetRuneInfo.Index].count == 0 ) {
				Player_Info.instance.RuneList.Remove ( m_targetRuneInfo.Index );
			}
        }

		// Placed after the inventory update, because ending select mode nulls m_targetRuneInfo.
		SetSelectMode( false );
		UpdateRuneSlotInfo();
		PanelRoot.Get<UIPanel_RuneInventory>().ReFreshRuneList();
		

		AudioManager.instance.PlayOneShot( 2, sound_equip, true );

		updatingServer = false;
		PanelRoot.Hide<UIPanel_SyncLoading>();
    }
    #endregion
}
