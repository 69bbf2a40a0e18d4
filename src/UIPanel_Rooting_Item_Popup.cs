/*
 * Result popup for one random-box reward: a rune, an amount of gold or honor points. Each property
 * setter shows its own value. A rune picks the big or the normal rune view by its type. Gold and
 * honor turn on their sprite and write the formatted amount into the name label. Start plays the
 * success sound and spawns the effect under FxTrans.
 */
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/Store/Panel_Rooting_Item_Popup", "Anchor_Center")]
public class UIPanel_Rooting_Item_Popup : MonoBehaviour
{
	public UILabel label_Name;
	public GameObject FxTrans;
	public GameObject FxPrefab;
	public GameObject UIFx;
	
	public UITextureFromAssetBundle sprite_Rune;
	public UITextureFromAssetBundle sprite_RuneBig;
	
	public GameObject rune;
	public GameObject rune_big;
	
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	
	public GameObject luckyGoldSprite;
	public GameObject luckyHPSprite;
	
	RuneInfo m_runeInfo;

	public RuneInfo runeInfo
	{
		set
		{
			m_runeInfo = value;
			
			UpdateItemInfo();
		}
		get
		{
			return m_runeInfo;
		}

	}
	
	//랜덤 박스 골드!
	int m_luckyGold;
	/// <summary>
	/// Any value, even zero, turns on the gold sprite and overwrites the name label.
	/// </summary>
	public int luckyGold
	{
		set
		{
			m_luckyGold = value;
			
			UpdateLuckyGoldInfo();
		}
		get
		{
			return m_luckyGold;
		}

	}
	
	//랜덤 박스 명예 포인트!
	int m_luckyHP;
	public int luckyHP
	{
		set
		{
			m_luckyHP = value;
			
			UpdateLuckyHPInfo();
		}
		get
		{
			return m_luckyHP;
		}

	}
	
	void
	Awake()
	{
		PanelRoot.Register< UIPanel_Rooting_Item_Popup >( this );
	}
	// Use this for initialization
	void
	Start ()
	{
	
		AudioManager.instance.PlayOneShot( 2, "enchant_success_good", true );
		
		UIFx.SetActive( true );
		
		GameObject obj = Instantiate( FxPrefab, FxTrans.transform.position, Quaternion.identity ) as GameObject;
		obj.transform.parent = FxTrans.transform;
	}
	
	void UpdateLuckyGoldInfo()
	{
		luckyGoldSprite.SetActive( true );
		
		// "{0:#,0}" groups thousands with no decimals, e.g. 12500 shows as "12,500" in cultures
		// that use commas, followed by the localized gold word.
		label_Name.text = string.Format( "{0:#,0} {1}", m_luckyGold, LocaleString.Find("Shop.Gold") );
		
	}
	
	void UpdateLuckyHPInfo()
	{
		luckyHPSprite.SetActive( true );
		
		label_Name.text = string.Format( "{0:#,0} {1}", m_luckyHP, LocaleString.Find("Shop.HonorPT") );
		
	}
	
	void UpdateItemInfo()
	{
		if ( m_runeInfo == null )
			return;

		// Gold-type runes use the big view and every other type uses the normal one; the unused
		// view is turned off, so only one shows.
		if( m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold )
		{
			if( rune.activeSelf == true )
				rune.SetActive( false );

			//spritManager에서 이미지 가져옴.
			sprite_RuneBig.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			
			runeClass_big.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass_big.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			
			if( rune_big.activeSelf == false )
				rune_big.SetActive( true );
		}
		else
		{
			
			if( rune_big.activeSelf == true )
				rune_big.SetActive( false );
			
			//spritManager에서 이미지 가져옴.
			sprite_Rune.spriteName = m_runeInfo.recordRuneInfo.SpriteName;
			
			runeClass.RuneClassMax = (int)runeInfo.recordRuneInfo.ClassMax;
			runeClass.RuneClass = (int)runeInfo.recordRuneInfo.Class;
			
			if( rune.activeSelf == false )
				rune.SetActive( true );
		}
		
		// Both rune views end by writing the rune name into the shared label.
		label_Name.text = m_runeInfo.Name;
	}
	
	void
	OnClick_Button_Close()
	{
		PanelRoot.Hide( this );
	}
}
