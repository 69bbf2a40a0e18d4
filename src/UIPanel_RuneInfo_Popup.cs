/*
 * Shows details for one rune in either equip mode or slot-release mode, chosen by IsReleaseMode at
 * the moment runeInfo is assigned, since the setter does the whole redraw. Equip checks for a free
 * slot with the rune settings panel, then hands that panel the rune and switches it to select
 * mode. Release looks up a gold price by class and rune type and confirms with a yes/no prompt. On
 * Yes it checks gold again and asks the settings panel to unlock releaseSlot.
 */
using UnityEngine;
using GameKernel;

[UIPanelPrefab( "Prefabs/UI/RuneSetting/Panel_RuneInfo_Popup", "Anchor_Center" )]
public class UIPanel_RuneInfo_Popup : MonoBehaviour 
{
	public UILabel Label_Name;
	public UILabel Label_Stat;
	public UILabel Label_Price;
	public UILabel Label_Price_Value;

	public GameObject rune;
	public GameObject rune_big;

	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_RuneBig;

	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;

	public GameObject ReleasePrice;
	public GameObject Button_Equip;
	public GameObject Button_Release;

	/// <summary>
	/// Slot index passed unchanged to OnReleaseRuneSlot; this popup does not check its range.
	/// </summary>
	private int releaseSlot;
	private bool isReleaseMode;
	private RuneInfo m_runeInfo;

	/// <summary>
	/// 해제 버튼을 눌렀을 때, 활성화 할 슬롯 위치
	/// </summary>
	public int ReleaseSlot
	{
		get
		{
			return releaseSlot;
		}
		
		set
		{
			releaseSlot = value;
		}
	}

	public bool IsReleaseMode
	{
		get
		{
			return isReleaseMode;
		}
		
		set
		{
			isReleaseMode = value;
		}
	}

	public RuneInfo runeInfo
	{
		get
		{
			return m_runeInfo;
		}

		set
		{		
			m_runeInfo = value;
			// Set IsReleaseMode and ReleaseSlot first; changing them later does not refresh the
			// buttons or the price.
			UpdateRuneInfo();
		}
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_RuneInfo_Popup>( this );
		UndoRoot.StackPanel<UIPanel_RuneInfo_Popup>( this );
	}
	
	private void UpdateRuneInfo()
	{
		if( m_runeInfo == null )
			return;

		if( m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold )
		{
			if( rune.activeSelf == true )
				rune.SetActive( false );

			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass_big.RuneClassMax = ( int ) runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = ( int ) runeInfo.recordRuneInfo.Class;

			if( rune_big.activeSelf == false )
				rune_big.SetActive( true );
		}
		else
		{
			if( rune_big.activeSelf == true )
				rune_big.SetActive( false );

			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			runeClass.RuneClassMax = ( int ) runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = ( int ) runeInfo.recordRuneInfo.Class;

			if( rune.activeSelf == false )
				rune.SetActive( true );
		}

		Label_Name.text = m_runeInfo.recordRuneInfo.Name;
		Label_Stat.text = m_runeInfo.recordRuneInfo.desc;


		// 슬롯 해제 모드일 경우
		if( IsReleaseMode )
		{
			if( Button_Equip.activeSelf == true )
				Button_Equip.SetActive( false );

			if( Button_Release.activeSelf == false )
				Button_Release.SetActive( true );

			// "{0:#,0}" groups thousands, so a cost of 12500 shows as 12,500 under a
			// comma-grouping culture, and 0 shows as 0.
			Label_Price_Value.text = string.Format( "{0:#,0}", GetCost( m_runeInfo.recordRuneInfo.Type, ( int ) m_runeInfo.recordRuneInfo.Class ) );

			if( ReleasePrice.activeSelf == false )
				ReleasePrice.SetActive( true );
		}
		// 슬롯 해제 모드가 아닐 경우
		else
		{
			if( ReleasePrice.activeSelf == true )
				ReleasePrice.SetActive( false );

			if( Button_Release.activeSelf == true )
				Button_Release.SetActive( false );

			if( Button_Equip.activeSelf == false )
				Button_Equip.SetActive( true );
		}
	}


	
	/// <summary>
	/// rune 해제 비용 구하기
	/// </summary>
	private int GetCost( Record_Rune_Info.eType i_type, int i_class )
	{
		// The cost table is keyed by class; within that record, the first entry whose Type matches
		// supplies the Release price. A missing record or no matching type yields 0.
		Record_Rune_Cost_Info cost_Info = GameDatabase.FindRecord( "Table_Rune_Cost_Info", i_class ) as Record_Rune_Cost_Info;

		if( cost_Info != null )
		{
			foreach( Rune_Cost_SubInfo subInfo in cost_Info.RuneCostSubInfoList )
			{
				if( i_type == subInfo.Type )
				{
					return ( int ) subInfo.Release;
				}
			}
		}

		return 0;
	}

	//===============================================

	/**
		버튼 이벤트 함수 목록
	**/
	private void OnClick_Exit()
	{
		PanelRoot.Hide( this );
	}

	private void OnClick_Equip()
	{
		// 슬롯에 여유가 있는지 검사
		bool check = PanelRoot.Get<UIPanel_RuneSetting>().IsEquipEnable( m_runeInfo );

		// Without a free slot, a confirmation message replaces this popup.
		if( !check )
		{
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowLocaleString( "Lobby.Rune.ShortageSlot" );
			PanelRoot.Hide( this );
			return;
		}

		// 여유가 있으면 진행
		PanelRoot.Get<UIPanel_RuneSetting>().targetRuneInfo = m_runeInfo;
		PanelRoot.Get<UIPanel_RuneSetting>().SetSelectMode( true );
		PanelRoot.Hide( this );
	}

	private void OnClick_Release()
	{
		// 슬롯 해제 팝업 창
		int cost = GetCost( m_runeInfo.recordRuneInfo.Type, ( int ) m_runeInfo.recordRuneInfo.Class );
		string price = string.Format( "{0:#,0}", cost );
		string message = string.Format( LocaleString.Find( "Lobby.Rune.Release" ), price, m_runeInfo.Name );
		// The prompt text takes the formatted price and the rune name as its two arguments; No
		// does nothing.
		PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage( message, () => onRelease(), null,
				LocaleString.Find( "Common.Yes" ), LocaleString.Find( "Common.No" ) );
	}

	private void onRelease()
	{
		// 슬롯 해제 비용 계산
		int cost = GetCost( m_runeInfo.recordRuneInfo.Type, ( int ) m_runeInfo.recordRuneInfo.Class );

		// 골드가 모자르면
		if( ( long ) ( ulong ) Player_Info.instance.Gold < cost )
		{
			// Cost is recomputed at confirmation; when gold is below it, a message shows and the
			// popup closes without touching the slot.
			PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage( LocaleString.Find( "Shop.GoldShortageBuyGoldShop" ) );
			PanelRoot.Hide( this );
			return;
		}

		// 슬롯에서 록을 해제
		PanelRoot.Get<UIPanel_RuneSetting>().OnReleaseRuneSlot( releaseSlot );
		PanelRoot.Hide( this );
	}

	private void OnClick_Sell()
	{
	}

	private void OnClick_Synthesis()
	{
	}
	//===============================================
}
