/*
 * Fixed result-screen card that shows either a plain gold amount or one reward item. Setting Gold
 * or RewardItemInfo redraws the card each time. A positive gold value wins over any reward item;
 * otherwise the item's type picks the gold, hero or rune display, and any other type draws
 * nothing.
 */
using UnityEngine;

public class UIRewardCardItem_Result : MonoBehaviour
{
	public GameObject Item;
	
	public GameObject Item_Gold;
	public UILabel label_ItemGoldAmount;
	
	public GameObject Item_Hero;
	public UITextureFromAssetBundle sprite_Item;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public UILabel label_Name;

	public GameObject Item_Rune;
	public UITextureFromAssetBundle sprite_RuneItem;
	public UITextureFromAssetBundle sprite_RuneBigItem;
	public UILabel label_RuneName;
	
	public GameObject rune;
	public GameObject rune_big;
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;
	

	/// <summary>
	/// When positive, this amount is shown in place of the reward item.
	/// </summary>
	private int gold;
	Candidate_RewardItem m_rewardItemInfo;
	HeroInfo m_heroInfo;
	RuneInfo m_runeInfo;
	
	// Use this for initialization
	void Start ()
	{
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public int Gold
	{
		set
		{
			gold = value;
			UpdateInfo();
		}
	}
	
	public Candidate_RewardItem RewardItemInfo
	{
		get
		{
			return m_rewardItemInfo;
		}
		set
		{
			m_rewardItemInfo = value;
			UpdateInfo();
		}
	}
	
	void UpdateInfo()
	{
		// Positive gold wins even if RewardItemInfo is set later: after Gold = 500, a Hero item
		// still shows the 500 gold.
		if(gold > 0)
		{
			UpdateGoldInfo();
			return ;
		}
		
		if(m_rewardItemInfo == null) return;
		
		switch( m_rewardItemInfo.type )
		{
			case Candidate_RewardItem.eRewardType.Gold : 	UpdateGoldInfo();   break;
			case Candidate_RewardItem.eRewardType.Hero : 	UpdateHeroInfo();   break;
			case Candidate_RewardItem.eRewardType.Rune : 	UpdateRuneInfo();   break;	
		}
	}
	


	/// <summary>
	/// Shows the gold node under Item and hides the hero and rune nodes; the amount comes from gold
	/// when positive, otherwise from the item's value.
	/// </summary>
	void	UpdateGoldInfo()
	{
		this.Item.SetActive(true);
		Item_Rune.SetActive(false);
		Item_Hero.SetActive(false);
		Item_Gold.SetActive(true);
		
		if(gold > 0)
		{
			label_ItemGoldAmount.text = gold.ToString("#,0") + " " + LocaleString.Find("Level.Window.LevelRewardPanel.Gold");
		}
		else
		{
			label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString("#,0") + " " + LocaleString.Find("Level.Window.LevelRewardPanel.Gold");
		}
	}




	void	UpdateHeroInfo()
	{
		this.Item.SetActive(true);
		Item_Hero.SetActive(true);
		Item_Gold.SetActive(false);
		Item_Rune.SetActive(false);
		
		// Builds a HeroInfo, using the reward value as the hero index, for the name, sprite, type
		// and class; a null result is only logged.
		m_heroInfo = Player_Info.instance.CreateHero_ByIndex( m_rewardItemInfo.value ,1 , 0 , 0 , 0 , 0 , 0 );
		
		if (m_heroInfo != null)
		{
			label_Name.text = m_heroInfo.Name;    
			
			sprite_Item.spriteName = m_heroInfo.recordHeroInfo.HeroDescInfo.SpriteName;
			
			TypeIcon.SetActive(true);
			TypeIcon.GetComponent<UITypeIcon>().HeroType = m_heroInfo.recordHeroInfo.HeroFormulaInfo.Type;
			ClassIcon.SetActive(true);			
			ClassIcon.GetComponent<UIClassIcon>().SetHeroClass( m_heroInfo.recordHeroInfo , ( byte)0 );
		}                                                       
		if(m_heroInfo == null)
		{
			Debug.LogError(" InValid RewardCardItem_Result error " + " user_no :"+Player_Info.instance.User_no +  " gameNo : " + StartLevel_Info.gameNo + "MissionIndex :" + StartLevel_Info.recordStageInfo.Index+ "index : "+m_rewardItemInfo.value);    
		}
	}                                                                 
	                                                                  
	void	UpdateRuneInfo()                                             
	{
		this.Item.SetActive(true);
		Item_Rune.SetActive(true);
		Item_Gold.SetActive(false);
		Item_Hero.SetActive(false);
		
		// Gold-type runes fill the big rune widgets and hide the small ones; all other runes do
		// the reverse.
		m_runeInfo = Player_Info.instance.CreateRune( m_rewardItemInfo.value , 1 );
		
		if(m_runeInfo != null)
		{
			label_RuneName.text = m_runeInfo.Name;
			if(m_runeInfo.recordRuneInfo.Type == Record_Rune_Info.eType.gold) {
				if( rune.activeSelf == true ) {
					rune.SetActive( false );
				}
				
				sprite_RuneBigItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

				runeClass_big.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
				runeClass_big.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
				
				if( rune_big.activeSelf == false ) {
					rune_big.SetActive( true );
				}
			} else {
				if( rune_big.activeSelf == true ) {
					rune_big.SetActive( false );
				}

				sprite_RuneItem.spriteName = m_runeInfo.recordRuneInfo.SpriteName;

				runeClass.RuneClassMax = (int)m_runeInfo.recordRuneInfo.ClassMax;
				runeClass.RuneClass = (int)m_runeInfo.recordRuneInfo.Class;
								
				if( rune.activeSelf == false ) {
					rune.SetActive( true );
				}
			}
		}
	}
}
