/*
 * A reward card that flips. Assigning RewardItemInfo starts a coroutine; for hero or rune packages
 * it first waits for a mail check, then it shows the one child node that matches the reward type
 * and fills that node's labels, icons and textures. Update swaps the item face for a question mark
 * once the card's local Y rotation reaches 90 degrees, so during the 0 to 179 degree tween the
 * back shows for the second half of the turn. OpenCard plays that tween and sets isOpen; OnClick
 * passes the card's Index to the level reward panel only when the card is closed and SetClick has
 * allowed clicks.
 */
using UnityEngine;
using System.Collections;

public class UIRewardCardItem : MonoBehaviour {

	/// <summary>
	/// Value handed to UIPanel_Level_Reward.OnClick_Card when this card is clicked.
	/// </summary>
	public int Index;

	public UIButton button;
	
	public GameObject Item;
	
	public GameObject Item_QuestionMark;
	
	public GameObject Item_Gold;
	public UILabel label_ItemGoldAmount;
	public GameObject Item_Gem;
	public UILabel label_ItemGemAmount;
	public GameObject Item_HonorPoint;
	public UILabel label_ItemHonorPoint;
	
	public GameObject Item_Hero;
	public UITextureFromAssetBundle sprite_Item;
	public GameObject TypeIcon;
	public GameObject ClassIcon;
	public UILabel label_Name;

	public GameObject sprite_gray;

	public GameObject Item_Rune;
	public UITextureFromAssetBundle sprite_RuneItem;
	public UITextureFromAssetBundle sprite_RuneBigItem;
	public UILabel label_RuneName;
	
	public GameObject Item_HeroPackage;
	public UILabel label_HeroPackage;
	public GameObject Item_RunePackage;
	public UILabel label_RunePackage;

	public GameObject rune;
	public GameObject rune_big;
	public UIClassIcon_Rune runeClass;
	public UIClassIcon_Rune runeClass_big;

	//< 이벤트 코인 관련 UI 추가 [10/20/2016]
	public GameObject Item_Event_Coin;
	public UILabel label_Event_Coin;

	public GameObject fx_Select;
	/// <summary>
	/// Starts false, so clicks are ignored until SetClick(true) is called.
	/// </summary>
	bool isClickAvailable;

	Candidate_RewardItem m_rewardItemInfo;
	HeroInfo m_heroInfo;
	RuneInfo m_runeInfo;
	
	/// <summary>
	/// Starts true, so clicks are ignored until OpenCard(false) marks the card closed.
	/// </summary>
	bool isOpen = true;
	
	// Use this for initialization
	void Start () {
		
		isOpen = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Within the tween's 0..179 degree range, angles of 90 and above show the question mark
		// and smaller angles show the item.
		if(this.gameObject.transform.localRotation.eulerAngles.y >= 90.0f)
		{
			this.Item.SetActive(false);
			this.Item_QuestionMark.SetActive(true);
		}
		else
		{
			this.Item_QuestionMark.SetActive(false);
			this.Item.SetActive(true);
		}
	}

	//< 이벤트 코인 관련 UI 추가 [10/20/2016]
	public void SetEventCoin(int CoinCount)
	{
		// Each widget is null-checked, so a card without the coin nodes can still take this call;
		// the label reads the count followed by the localized coin word.
		if(null != Item_Event_Coin)
			Item_Event_Coin.SetActive(true);

		if(null != label_Event_Coin)
			label_Event_Coin.text = string.Format("{0} {1}", CoinCount, LocaleString.Find("Lobby.EventDungeon.Coin"));
	}

	//< Property ============================
	
	public Candidate_RewardItem RewardItemInfo	{		get		{	return m_rewardItemInfo;	}		
		set		{	
			m_rewardItemInfo = value;			
			// The setter starts a coroutine, so this GameObject must be active when the value is
			// assigned.
			StartCoroutine( Coroutine_UpdateInfo() );
		}		
	}

	IEnumerator	Coroutine_UpdateInfo()
	{
		if( m_rewardItemInfo.type == Candidate_RewardItem.eRewardType.HeroPackage
		   || m_rewardItemInfo.type == Candidate_RewardItem.eRewardType.RunePackage )
		{
			// Package cards wait for a mail check, run on the root runner, before they draw.
			yield return RootScript.StartRootCoroutine(MailManager.instance.Coroutine_MailCheck( true , false , false  )		);
		}
		UpdateInfo();
		yield break;
	}

	void UpdateInfo()
	{
		// Reward types without a case leave every node as it was.
		if(m_rewardItemInfo == null) return;
		
		switch( m_rewardItemInfo.type )
		{
			case Candidate_RewardItem.eRewardType.Gold : 	UpdateGoldInfo();   break;
			case Candidate_RewardItem.eRewardType.Hero : 	UpdateHeroInfo();   break;
			case Candidate_RewardItem.eRewardType.Rune : 	UpdateRuneInfo();   break;	
			case Candidate_RewardItem.eRewardType.Gem :		UpdateGemInfo();	break;
			case Candidate_RewardItem.eRewardType.HonorPoint :		UpdateHonorPoint();	break;			
			case Candidate_RewardItem.eRewardType.HeroPackage :		UpdateHeroPackage();	break;			
			case Candidate_RewardItem.eRewardType.RunePackage :		UpdateRunePackage();	break;			
		}
	}

	/// <summary>
	/// Turns on the node for eType and turns off every other type node; references that were never
	/// assigned are skipped.
	/// </summary>
	void	activateNode(Candidate_RewardItem.eRewardType	eType )
	{
		//< 2014.1.27 NullReferenceException GuildMissions
		if(Item_Rune != null)
			Item_Rune.SetActive( eType == Candidate_RewardItem.eRewardType.Rune );
		if(Item_Hero != null)
			Item_Hero.SetActive( eType == Candidate_RewardItem.eRewardType.Hero );
		if(Item_Gold != null)
			Item_Gold.SetActive( eType == Candidate_RewardItem.eRewardType.Gold );
		if(Item_Gem != null)	
			Item_Gem.SetActive( eType == Candidate_RewardItem.eRewardType.Gem );
		if(Item_HonorPoint != null)	
			Item_HonorPoint.SetActive( eType == Candidate_RewardItem.eRewardType.HonorPoint );
		if(Item_HeroPackage != null)	
			Item_HeroPackage.SetActive( eType == Candidate_RewardItem.eRewardType.HeroPackage );
		if(Item_RunePackage != null)	
			Item_RunePackage.SetActive( eType == Candidate_RewardItem.eRewardType.RunePackage );
	}

	void	UpdateGoldInfo()
	{
		activateNode( Candidate_RewardItem.eRewardType.Gold );
		
		label_ItemGoldAmount.text = m_rewardItemInfo.value.ToString("#,0") + " " + LocaleString.Find("Level.Window.LevelRewardPanel.Gold");
	}
	
	void	UpdateGemInfo()
	{
		activateNode( Candidate_RewardItem.eRewardType.Gem );
		
		label_ItemGemAmount.text = m_rewardItemInfo.value.ToString("#,0") + " " + LocaleString.Find("Tower.Reward.Gem");
	}

	void	UpdateHonorPoint()
	{
		activateNode( Candidate_RewardItem.eRewardType.HonorPoint );
		
		label_ItemHonorPoint.text = m_rewardItemInfo.value.ToString("#,0") + " " + LocaleString.Find("Arena.point");
	}

	void	UpdateHeroPackage()
	{
		activateNode( Candidate_RewardItem.eRewardType.HeroPackage );
		
		// The package value picks the locale key; value 2 looks up "Mail.Package.Hero.2".
		label_HeroPackage.text =  LocaleString.Find( string.Format( "Mail.Package.Hero.{0}" , m_rewardItemInfo.value) );
	}

	void	UpdateRunePackage()
	{
		activateNode( Candidate_RewardItem.eRewardType.RunePackage );
		
		label_RunePackage.text =  LocaleString.Find(string.Format( "Mail.Package.Rune.{0}" , m_rewardItemInfo.value) );	
	}

	void	UpdateHeroInfo()
	{
		activateNode( Candidate_RewardItem.eRewardType.Hero );
		
		// Builds a HeroInfo, using the reward value as the hero index, to read its name, sprite,
		// type and class; a null result is only logged.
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
			Debug.LogError(" InValid RewardCardItem error " + " user_no :"+Player_Info.instance.User_no +  " gameNo : " + StartLevel_Info.gameNo + "MissionIndex :" + StartLevel_Info.recordStageInfo.Index+ "index : "+m_rewardItemInfo.value);    
		}
	}                                                                 
	                                                                  
	void	UpdateRuneInfo()                                             
	{
		activateNode( Candidate_RewardItem.eRewardType.Rune );
		
		// Gold-type runes use the big rune widgets and all other runes the small ones, with the
		// other set hidden; the activeSelf checks skip SetActive calls that would change nothing.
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
	

	private void OnClick()
	{
		// Open cards, and cards not enabled through SetClick, ignore clicks.
		if(isOpen == true)
		{
			return;
		}
		
		if(isClickAvailable == false) return ;
		
		PanelRoot.Get<UIPanel_Level_Reward>().OnClick_Card(Index);
	}
	
	public void	OnSelect()
	{
		// OnSelect hides the gray overlay and OnDisable shows it again, so a card that is disabled
		// comes back grayed.
		sprite_gray.SetActive( false );
	}

	public void OnDisable()
	{
		sprite_gray.SetActive( true );
	}
	
	public void OpenCard(bool i_flag)
	{
		
		if(i_flag == true)
		{
			// true plays the tween in reverse, toward 0 degrees and the item face; false plays it
			// forward, toward 179 degrees and the question mark, and marks the card closed.
			TweenRotation(false);
			isOpen = true;
		}
		else
		{
			TweenRotation(true);
			isOpen = false;
		}
	}
	
	public void SetClick(bool clickAvailable)
	{
		isClickAvailable = clickAvailable;
	}
	
	
	void TweenRotation(bool i_bActive)
	{
		// A TweenRotation component must be on this GameObject; the range is set again on every
		// call, from 0 to 179 degrees about Y with ease-in-out.
		TweenRotation tweener = this.gameObject.GetComponent<TweenRotation>();
		tweener.method = UITweener.Method.EaseInOut;
		tweener.from = new Vector3(0.0f,0.0f,0.0f);
		tweener.to = new Vector3(0.0f,180.0f-1.0f,0.0f);
		tweener.Play(i_bActive);
	}
}
