/*
 * Shows the attendance reward for the current count. Start blanks the label and turns off the
 * reward icons it lists, then UpdateInfo turns on the icon that matches. UpdateInfo looks up
 * Table_Attend_Reward records whose Index equals the manager's attendCount and branches on the
 * ProvideType string. Currency-like types format the amount into a localized template. Gacha and
 * package types build a name from a locale key prefix plus the record's ItemIndex, and potions use
 * fixed text. Close takes the touch lock and hides both this panel and the login-event calendar.
 */
using GameKernel;
using UnityEngine;

[UIPanelPrefab("Prefabs/UI/AttendReward/Panel_AttendRewardConfirm", "Anchor_Center")]
class UIPanel_AttendRewardConfirm : MonoBehaviour
{
	public UILabel Label;
	public GameObject SpriteCoin;
	public GameObject SpriteGem;
	public GameObject SpriteStamina;
    public GameObject SpriteHonor;
    public GameObject SpriteGuildPt;
    public GameObject SpriteLoyaltyPt;
    public GameObject SpriteFriendShip;
	public GameObject SpriteHero;
	public GameObject SpriteRune;
	public GameObject SpriteRuneBig;
	public GameObject SpriteExpPotion;
	public GameObject SpriteGoldPotion;
    public GameObject SpriteHeroSelect;
    public GameObject SpriteRuneSelect;
    public GameObject SpriteRuneBigSelect;
	public GameObject SpritePikun;
    public GameObject SpriteRandomEvolutionTicket;
    public GameObject SpriteSoulStamp;

    /// <summary>
    /// Holds the most recently built gacha or package name; it is read only within the same
    /// UpdateInfo branch that set it.
    /// </summary>
    private string gachaName = string.Empty;

	void Awake()
	{
		PanelRoot.Register(this);
	}

	// Use this for initialization
	void Start()
	{
		Label.text = string.Empty;
		SpriteCoin.SetActive(false);
		SpriteGem.SetActive(false);
		SpriteStamina.SetActive(false);
        SpriteHonor.SetActive(false);
        SpriteGuildPt.SetActive(false);
        SpriteLoyaltyPt.SetActive(false);
        SpriteFriendShip.SetActive(false);
		SpriteHero.SetActive(false);
		SpriteRune.SetActive(false);
		SpriteRuneBig.SetActive(false);
		SpriteExpPotion.SetActive(false);
		SpriteGoldPotion.SetActive(false);
        SpriteHeroSelect.SetActive(false);
        SpriteRuneSelect.SetActive(false);
        SpriteRuneBigSelect.SetActive(false);
        SpriteSoulStamp.SetActive(false);
		SpritePikun.SetActive(false);

       UpdateInfo();
	}
    /// <summary>
    /// Builds a locale key from the prefix and ItemIndex. For example, "Mail.Gacha.Rune." with
    /// ItemIndex 3 looks up "Mail.Gacha.Rune.3". If that key is absent, it falls back to the prefix
    /// plus "0".
    /// </summary>
    private string NameSetting(string Name,Record_AttendInfo ItemInfo)
    {
       string Returnstr;
       if(LocaleString.Has(Name+ ItemInfo.ItemIndex))
       {
           Returnstr = LocaleString.Find(Name + ItemInfo.ItemIndex);
       }
       else
       {
           Returnstr = LocaleString.Find(Name + "0");
       }
        return Returnstr;
    }
	void UpdateInfo()
	{
        // attendCount is matched against the record Index, so it must use the same numbering as
        // the table.
        int count = AttendRewardManager.instance.attendCount;
        TableBase attendRewardList = GameDatabase.FindTable("Table_Attend_Reward");
        Record_AttendInfo itemInfo = null;

        // The loop does not stop at a match. Each record with that Index applies its branch in
        // table order, and a later one overwrites the label.
        foreach ( var record in attendRewardList.Values) {
            itemInfo = record as Record_AttendInfo;

            if ( itemInfo.Index != count)
                continue;
 
            // Comparisons are exact and case-sensitive, so "honor" must stay lowercase. A type
            // matching no branch leaves the label empty and no icon on.
            if(itemInfo.ProvideType == "Gold")
            {
                SpriteCoin.SetActive(true);
                // The amount fills the template's first placeholder.
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGold"), itemInfo.Amount.Value);
            }
            else if(itemInfo.ProvideType == "Gemstone")
            {
                SpriteGem.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGem"), itemInfo.Amount.Value);
            }
            else if(itemInfo.ProvideType == "Stamina")
            {
                SpriteStamina.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeStamina"), itemInfo.Amount.Value);
            }
            else if(itemInfo.ProvideType == "Friendship")
            {
                SpriteFriendShip.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeFriendShip"), itemInfo.Amount.Value);
            }
            else if(itemInfo.ProvideType == "honor")
            {
                SpriteHonor.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeHonor"), itemInfo.Amount.Value);
            }
            else if (itemInfo.ProvideType == "SoulStamp")
            {
                SpriteSoulStamp.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeSoulStamp"), itemInfo.Amount.Value);
            }
            else if ( itemInfo.ProvideType == "RandEvolutionTicket" )
            {
                SpriteRandomEvolutionTicket.SetActive( true );
                Label.text = string.Format( LocaleString.Find( "Lobby.AttendReward.TakeRandomEvolutionTicket" ), itemInfo.Amount.Value );
            }
            else if(itemInfo.ProvideType == "rgbRune23_C" || itemInfo.ProvideType == "rgbRune33_C")
            {
                SpriteRuneSelect.SetActive(true);
                gachaName = NameSetting("Mail.Package.Rune.", itemInfo);
                Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
            else if (itemInfo.ProvideType == "rgbRune23_R" || itemInfo.ProvideType == "rgbRune33_R")
            {
                SpriteRune.SetActive(true);
                gachaName = NameSetting("Mail.Gacha.Rune.", itemInfo);
                Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
            else if (itemInfo.ProvideType == "GoldRune33_C")
            {
                SpriteRuneBigSelect.SetActive(true);
                gachaName = NameSetting("Mail.Package.Rune.", itemInfo);
                Label.text = gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
            else if (itemInfo.ProvideType == "GoldRune33_R")
            {
                SpriteRuneBig.SetActive(true);
                gachaName = NameSetting("Mail.Gacha.Rune.", itemInfo);
                Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
            else if(itemInfo.ProvideType == "Hero44_C")
            {
                SpriteHeroSelect.SetActive(true);
                gachaName = NameSetting("Mail.Package.Hero.", itemInfo);
                Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
            else if(itemInfo.ProvideType == "Hero44_R" || itemInfo.ProvideType == "Hero55_R" || itemInfo.ProvideType == "Hero36_R")
            {
                SpriteHero.SetActive(true);
                gachaName = NameSetting("Mail.Gacha.Hero.", itemInfo);
                Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
            }
			else if(itemInfo.ProvideType == "Pikun36_R" || itemInfo.ProvideType == "Pikun46_R")
			{
				SpritePikun.SetActive(true);
				gachaName = NameSetting("Mail.Gacha.Hero.", itemInfo);
				Label.text =  gachaName + LocaleString.Find("Lobby.AttendReward.Get");
			}
            else if(itemInfo.ProvideType == "StaminaPotion")
            {
                SpriteStamina.SetActive(true);
                Label.text = LocaleString.Find("Lobby.AttendReward.TakeStaminaPotion");
            }
            else if(itemInfo.ProvideType == "ExpPotion")
            {
                SpriteExpPotion.SetActive(true);
              Label.text = LocaleString.Find("Lobby.AttendReward.TakeExpPotion");
            }
            else if(itemInfo.ProvideType == "GoldPotion")
            {
                SpriteGoldPotion.SetActive(true);
                Label.text = LocaleString.Find("Lobby.AttendReward.TakeGoldPotion");
            }
            else if(itemInfo.ProvideType == "GuildPoint")
            {
                SpriteGuildPt.SetActive(true);
                Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeGuildPt"), itemInfo.Amount.Value);
            }
            else if(itemInfo.ProvideType == "LoyaltyPoint")
            {
                SpriteLoyaltyPt.SetActive(true);
                 Label.text = string.Format(LocaleString.Find("Lobby.AttendReward.TakeLoyaltyPt"), itemInfo.Amount.Value);
            }
        }
    }

	private void OnClick_Close()
	{
        // If another touch already holds the lock, the click is ignored.
        if (!UITouchBlocker.TryLock(string.Empty))
        {
            return;
        }

        // This confirm is opened from the calendar in Receive mode, so both close together.
        PanelRoot.Hide<UIPanel_AttendRewardLoginEvent>();
        PanelRoot.Hide(this);
	}
}
