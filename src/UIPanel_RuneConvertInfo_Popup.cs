/*
 * Shows the result of a rune conversion: assigning runeInfo redraws the icon, class marks, name,
 * description and gem cost, using the large icon for gold runes and the small one otherwise. cost
 * and phase are read only during that redraw, so they need to be set before runeInfo to show up.
 * Start plays a sound and spawns an effect once. OK resets the conversion panel's phase.
 * ReConvert, when the player's gems reach cost, sends the same rune back for another conversion.
 */
using UnityEngine;

[UIPanelPrefab( "Prefabs/UI/RuneSetting/Panel_RuneConvertInfo_Popup", "Anchor_Center" )]
public class UIPanel_RuneConvertInfo_Popup : MonoBehaviour 
{
	public UILabel Label_Name;
	public UILabel Label_Stat;
	public UILabel Label_gem;

	public GameObject rune;
	public GameObject rune_big;

	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_RuneBig;

	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;

	public GameObject Button_OK;
	public GameObject Button_ReConvert;

	public GameObject FxTrans;
	public GameObject FxPrefab;

	private RuneInfo m_runeInfo;

	public int cost
	{
		get;
		set;
	}
	
	public int phase
	{
		get;
		set;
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

			// Every assignment redraws; a null value leaves the widgets as they were.
			UpdateRuneInfo();
		}
	}

	void Awake()
	{
		PanelRoot.Register<UIPanel_RuneConvertInfo_Popup>( this );
		UndoRoot.StackPanel<UIPanel_RuneConvertInfo_Popup>( this );
	}

	void Start()
	{
		AudioManager.instance.PlayOneShot( 2, "enchant_success_good" );

		GameObject fx = GameObject.Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		fx.transform.parent = FxTrans.transform;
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

		Label_Name.text = m_runeInfo.Name;
		Label_Stat.text = m_runeInfo.recordRuneInfo.desc;
		Label_gem.text = cost.ToString();
		
		// From phase 4 up, the reconvert button is hidden and OK is moved to x = 0 in its parent,
		// keeping its y and z; at phase 3 both buttons stay as laid out.
		if(phase >= 4)
		{
			Button_ReConvert.SetActive(false);
			Button_OK.transform.localPosition = new Vector3(0,Button_OK.transform.localPosition.y,Button_OK.transform.localPosition.z);
		}
	}
	
	//===============================================

	/**
		버튼 이벤트 함수 목록
	**/
	private void OnClick_Button_OK()
	{
		PanelRoot.Get<UIPanel_RuneConvert>().GetComponent<UIRune_Convert>().ResetPhase();
		
		PanelRoot.Hide(this);
	}

	private void OnClick_Button_ReConvert()
	{		
		// With 30 gems and a cost of 50, only the yes/no prompt appears; Yes opens the gem shop
		// and this popup stays open.
		if( (long)(ulong)Player_Info.instance.Gem < cost )
		{
			PanelRoot.Show<UIPanel_Message_YesNo>().ShowMessage(LocaleString.Find("Shop.GemShortageBuyGem"), OnOpenGemShop, null, LocaleString.Find("Common.Yes"), LocaleString.Find("Common.No"));
			return;
		}
		
		// No gems are taken here; the rune goes back to the conversion component, then the popup
		// hides.
		PanelRoot.Get<UIPanel_RuneConvert>().GetComponent<UIRune_Convert>().OnReConvert_Gem(m_runeInfo);
		
		PanelRoot.Hide(this);
	}
	
	private void OnOpenGemShop()
	{
		PanelRoot.Show<UIPanel_GemShop>();
	}
}
