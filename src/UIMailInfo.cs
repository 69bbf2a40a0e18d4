/*
 * Shows one mailbox entry and lets the player claim its attachment. UpdateInfo looks the mail up
 * by MailIndex in MailManager and parses its attach_item_string JSON into an AttachedItemJson. It
 * then switches on the item type to show a single reward icon and to fill the user_nick,
 * sender_nick and item_value tokens in the title and message. Update rewrites the remaining-time
 * label once per second from the stored mail. OnPress_Button_Get reads the same parsed attachItem
 * to choose a claim path: a capacity check, a selection panel, or a coroutine that waits on a
 * MailManager request, refreshes the UIPanel_Mail list and reports the reward, so UpdateInfo has
 * to run after MailIndex is set and before a claim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using ClientCommon;
using Define;

public class UIMailInfo : cUIScrollListBase
{
    #region Label
    /// <summary>
    /// labelName receives the resolved title, labelMessage the resolved message, and labelTime the
    /// countdown that Update writes.
    /// </summary>
    public UILabel labelName;
    public UILabel labelMessage;
    public UILabel labelTime;
    #endregion

    #region Obj
    /// <summary>
    /// One icon per reward kind. UpdateInfo hides all of them and then turns on at most one, chosen
    /// by the attachment type and, for points, guild rewards and lucky boxes, also by its index.
    /// </summary>
    public GameObject gold;
    public GameObject gem;
    public GameObject hero;
    public GameObject key;
    public GameObject rune;
    public GameObject friendShopPt;
    public GameObject honorPt;
    public GameObject stamanaPotion;
    public GameObject expPotion;
    public GameObject goldPotion;
    public GameObject gemPotion;
    public GameObject luckyGoldBox;
    public GameObject luckyHPBox;
    public GameObject heroSelect;
    public GameObject runeSelect;
    public GameObject guildPoint;
    public GameObject loyaltyPoint;
    public GameObject randomEvolutionTicket;
    public GameObject userLvExtensionReset;
    public GameObject nickNameChange;
    public GameObject soulStamp;
    public GameObject karma;
    public GameObject elemIce;
    public GameObject elemElectric;
    public GameObject elemEarth;
    public GameObject elemFire;
    #endregion

    #region private
    /// <summary>
    /// Parsed attachment of the current mail. UpdateInfo replaces it on each call, and the claim
    /// handler and coroutines read its type, index and amount, so they act on whichever mail was
    /// shown last.
    /// </summary>
    private AttachedItemJson attachItem = new AttachedItemJson();
    /// <summary>
    /// Record for MailIndex, replaced by UpdateInfo. If the lookup fails it becomes null, which
    /// stops Update from writing labelTime.
    /// </summary>
    private mailinfo mail = new mailinfo();

    /// <summary>
    /// Seconds since labelTime was last written. It starts at 2 while activeTime is 1, so the first
    /// Update already passes the check and the countdown appears on the first frame rather than
    /// after a second.
    /// </summary>
    private float delaTime = 2f;
    private float activeTime = 1f;
    #endregion

    /// <summary>
    /// heroIcon takes the place of defaultIcon only when the sender is a known friend whose hero
    /// info is set.
    /// </summary>
    public GameObject heroIcon;
    public GameObject defaultIcon;

    /// <summary>
    /// Key into MailManager. It is also passed to every claim request and to the package and rename
    /// panels, so they all act on the same mail.
    /// </summary>
    public long MailIndex;

    void Start()
    {

    }

    /// <summary>
    /// Rebuilds the whole entry from MailIndex. Each call resets the icons first, so an earlier
    /// mail's icon cannot stay visible. It stops early if the mail or its attachment cannot be
    /// resolved; in that case only defaultIcon shows and the labels keep their earlier text.
    /// </summary>
    public void UpdateInfo()
    {
        // Hide every reward icon, so that only the one picked by the switch below ends up visible,
        // or none for an unmatched type.
        gold.SetActive(false);
        gem.SetActive(false);
        hero.SetActive(false);
        key.SetActive(false);
        rune.SetActive(false);
        friendShopPt.SetActive(false);
        honorPt.SetActive(false);
        stamanaPotion.SetActive(false);
        expPotion.SetActive(false);
        goldPotion.SetActive(false);
        gemPotion.SetActive(false);
        luckyGoldBox.SetActive(false);
        luckyHPBox.SetActive(false);
        heroSelect.SetActive(false);
        runeSelect.SetActive(false);
        guildPoint.SetActive(false);
        loyaltyPoint.SetActive(false);
        randomEvolutionTicket.SetActive(false);
        userLvExtensionReset.SetActive(false);
        nickNameChange.SetActive(false);
        soulStamp.SetActive(false);
        karma.SetActive(false);
        elemIce.SetActive(false);
        elemElectric.SetActive(false);
        elemEarth.SetActive(false);
        elemFire.SetActive(false);

        heroIcon.SetActive(false);
        defaultIcon.SetActive(true);

        mail = MailManager.instance.FindMail(MailIndex);
        if (mail == null)
        {
            Debug.LogWarning("unknow mail!!!!!!! null");
            return;
        }

        // The attachment's type selects the reward kind and its index narrows it: point kind,
        // guild kind, box kind, or a record or locale id. Its amount is a count, a point value or
        // a duration in hours, depending on the kind.
        attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
        if (attachItem == null)
        {
            Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
            return;
        }

        // The sender lookup serves two uses: the friend's hero picture and the sender_nick text
        // further down.
        FriendInfo tempFriend = CommunityManager.instance.FindFriendInfo(mail.send_user_no);
        if (tempFriend != null)
        {
            if (tempFriend.m_HeroInfo != null)
            {
                heroIcon.SetActive(true);
                defaultIcon.SetActive(false);
                // The small hero icon component is handed the friend's hero info to draw.
                heroIcon.GetComponent<UIHeroIcon_Small>().heroInfo = tempFriend.m_HeroInfo;
            }
        }

        // Tokens are replaced as plain substrings, and title and message are handled separately so
        // each can keep different text.
        string title = string.Copy(mail.title);
        string message = string.Copy(mail.message);
        // Every occurrence of user_nick becomes the player's own nickname, in both strings.
        title = title.Replace("user_nick", Player_Info.instance.NicName);
        message = message.Replace("user_nick", Player_Info.instance.NicName);
        // A known friend fills sender_nick. A non-zero sender who is not in the friend list gets
        // the localized default title instead, which drops the server title and its tokens; that
        // title then only takes item_value if it contains the token. Sender number 0 keeps the
        // server title.
        if (tempFriend != null)
        {
            title = title.Replace("sender_nick", tempFriend.NicName);
            message = message.Replace("sender_nick", tempFriend.NicName);
        }
        else if (mail.send_user_no != 0)
        {
            title = LocaleString.Find("Lobby.Mail.DefaultTitle");
        }

        // Each case shows its icon and swaps item_value for a localized description. Counts use
        // the "#,0" format, so 12345 becomes 12,345 under comma grouping, and the localized unit
        // follows with no space unless one is added.
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.Gold:
                gold.SetActive(true);
                title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gold"));
                message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gold"));
                break;
            case AttachedItemJson.E_Type.Gemstone:
                gem.SetActive(true);
                title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gem"));
                message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Gem"));
                break;
            // Gacha and package names come from a locale key built from the index: index 3 looks
            // up Mail.Gacha.Hero.3 and falls back to the .0 key when no such entry exists. The
            // amount is added only to the end of the message, after a space, with the ForAmount
            // suffix.
            case AttachedItemJson.E_Type.HeroGachaGrade:
                hero.SetActive(true);
                string gradeName = string.Empty;
                if (LocaleString.Has("Mail.Gacha.Hero." + attachItem.index))
                {
                    gradeName = LocaleString.Find("Mail.Gacha.Hero." + attachItem.index);
                }
                else
                {
                    gradeName = LocaleString.Find("Mail.Gacha.Hero.0");
                }
                title = title.Replace("item_value", gradeName);
                message = message.Replace("item_value", gradeName) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                break;

            case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
                hero.SetActive(true);

                title = title.Replace("item_value", LocaleString.Find("Shop.MaxLevelRandomHeroGacha"));
                message = message.Replace("item_value", LocaleString.Find("Shop.MaxLevelRandomHeroGacha")) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                break;

            // The hero name comes from the Table_Hero_Info record for the index. Both strings
            // change only when the title contains item_value and the record exists; otherwise they
            // keep the token and the message gets no amount.
            case AttachedItemJson.E_Type.HeroGachaIndex:
                hero.SetActive(true);

                if (title.IndexOf("item_value") != -1)
                {
                    Record_Hero_Info tmpHero = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", attachItem.index) as Record_Hero_Info;
                    if (tmpHero != null)
                    {
                        title = title.Replace("item_value", tmpHero.Name);
                        message = message.Replace("item_value", tmpHero.Name) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                    }
                }
                break;

            case AttachedItemJson.E_Type.HeroPackage:
                heroSelect.SetActive(true);
                string packageName = string.Empty;
                if (LocaleString.Has("Mail.Package.Hero." + attachItem.index))
                {
                    packageName = LocaleString.Find("Mail.Package.Hero." + attachItem.index);
                }
                else
                {
                    packageName = LocaleString.Find("Mail.Package.Hero.0");
                }
                title = title.Replace("item_value", packageName);
                message = message.Replace("item_value", packageName) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                break;
            case AttachedItemJson.E_Type.RunePackage:
                runeSelect.SetActive(true);
                string runePackageName = string.Empty;
                if (LocaleString.Has("Mail.Package.Rune." + attachItem.index))
                {
                    runePackageName = LocaleString.Find("Mail.Package.Rune." + attachItem.index);
                }
                else
                {
                    runePackageName = LocaleString.Find("Mail.Package.Rune.0");
                }
                title = title.Replace("item_value", runePackageName);
                message = message.Replace("item_value", runePackageName) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                break;
            // For points the index chooses both the icon and the wording. An index not listed
            // leaves every icon hidden and the token in place.
            case AttachedItemJson.E_Type.Point:
                switch ((AttachedItemJson.E_PointType)attachItem.index)
                {
                    case AttachedItemJson.E_PointType.Stamina:
                        key.SetActive(true);
                        title = title.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina"));
                        message = message.Replace("item_value", attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Stamina"));
                        break;
                    case AttachedItemJson.E_PointType.FriendShipPoint:
                        friendShopPt.SetActive(true);
                        // Point rewards put the localized name before the number: friendship
                        // points of 500 read as the name, then 500, then the ForPoint suffix.
                        title = title.Replace("item_value", LocaleString.Find("Shop.FriendShipPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.FriendShipPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        break;
                    case AttachedItemJson.E_PointType.HonorPoint:
                        honorPt.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Shop.HonorPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.HonorPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        break;
                    case AttachedItemJson.E_PointType.RandEvolutionTicket:
                        randomEvolutionTicket.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Shop.RandomEvolutionTicket") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.RandomEvolutionTicket") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.SoulStamp:
                        soulStamp.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Shop.SoulStamp") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.SoulStamp") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.Karma:
                        karma.SetActive(true);
                        // Karma and the four essence kinds put a space between the name and the
                        // number.
                        title = title.Replace("item_value", LocaleString.Find("Common.Karma") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Common.Karma") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.elemIcePoint:
                        elemIce.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Common.IceEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Common.IceEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.elemElectricPoint:
                        elemElectric.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Common.ElectricEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Common.ElectricEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.elemEarthPoint:
                        elemEarth.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Common.EarthEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Common.EarthEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                    case AttachedItemJson.E_PointType.elemFirePoint:
                        elemFire.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Common.FireEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        message = message.Replace("item_value", LocaleString.Find("Common.FireEssence") + " " + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForAmount"));
                        break;
                }
                break;
            case AttachedItemJson.E_Type.RuneGacha:
                rune.SetActive(true);
                string stringRuneNameKey2 = string.Empty;
                if (LocaleString.Has("Mail.Gacha.Rune." + attachItem.index))
                {
                    stringRuneNameKey2 = LocaleString.Find("Mail.Gacha.Rune." + attachItem.index);
                }
                else
                {
                    stringRuneNameKey2 = LocaleString.Find("Mail.Gacha.Rune.0");
                }
                title = title.Replace("item_value", stringRuneNameKey2);
                message = message.Replace("item_value", stringRuneNameKey2) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount");
                break;
            // The rune name comes from the record's NameKey through LocaleString. Unlike the hero
            // index case, the amount suffix is part of the replacement, so it lands where
            // item_value sits in the message rather than at its end.
            case AttachedItemJson.E_Type.RuneIndex:
                rune.SetActive(true);
                if (title.IndexOf("item_value") != -1)
                {
                    Record_Rune_Info tmpRune = GameKernel.GameDatabase.FindRecord("Table_Rune_Info", attachItem.index) as Record_Rune_Info;
                    if (tmpRune != null)
                    {
                        title = title.Replace("item_value", LocaleString.Find(tmpRune.NameKey));
                        message = message.Replace("item_value", LocaleString.Find(tmpRune.NameKey) + " " + attachItem.amount + LocaleString.Find("Shop.Mail.ForAmount"));
                    }
                }
                break;
            // Potion amounts are durations in hours and are rendered by ConvertPeriod, so 72
            // becomes "3" followed by the day word.
            case AttachedItemJson.E_Type.StaminaPotion:
                stamanaPotion.SetActive(true);
                string stamPeriod = ConvertPeriod(attachItem.amount);
                title = title.Replace("item_value", LocaleString.Find("Shop.Mail.StaminaPotion") + stamPeriod);
                message = message.Replace("item_value", LocaleString.Find("Shop.Mail.StaminaPotion") + stamPeriod);
                break;
            case AttachedItemJson.E_Type.ExpPotion:
                expPotion.SetActive(true);
                string expPeriod = ConvertPeriod(attachItem.amount);
                title = title.Replace("item_value", LocaleString.Find("Shop.Mail.ExpPotion") + expPeriod);
                message = message.Replace("item_value", LocaleString.Find("Shop.Mail.ExpPotion") + expPeriod);
                break;
            case AttachedItemJson.E_Type.GoldPotion:
                goldPotion.SetActive(true);
                string goldPeriod = ConvertPeriod(attachItem.amount);
                title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GoldPotion") + goldPeriod);
                message = message.Replace("item_value", LocaleString.Find("Shop.Mail.GoldPotion") + goldPeriod);
                break;
            case AttachedItemJson.E_Type.DailyGemPotion:
                gemPotion.SetActive(true);
                string gemPeriod = ConvertPeriod(attachItem.amount);
                title = title.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion") + gemPeriod);
                message = message.Replace("item_value", LocaleString.Find("Shop.Mail.GemPotion") + gemPeriod);
                break;
            // Index 1 is the gold box and index 2 the honor point box. Any other index shows no
            // icon and leaves item_value unreplaced.
            case AttachedItemJson.E_Type.LuckyBox:
                if (attachItem.index == 1)
                {
                    luckyGoldBox.SetActive(true);
                    title = title.Replace("item_value", LocaleString.Find("Shop.Gold") + " " + LocaleString.Find("Shop.LuckyBox"));
                    message = message.Replace("item_value", LocaleString.Find("Shop.Gold") + " " + LocaleString.Find("Shop.LuckyBox"));
                }
                else if (attachItem.index == 2)
                {
                    luckyHPBox.SetActive(true);
                    title = title.Replace("item_value", LocaleString.Find("Shop.HonorPT") + LocaleString.Find("Shop.LuckyBox"));
                    message = message.Replace("item_value", LocaleString.Find("Shop.HonorPT") + LocaleString.Find("Shop.LuckyBox"));
                }
                break;
            // Guild rewards branch on the index the same way points do and use the ForPoint
            // suffix.
            case AttachedItemJson.E_Type.Clan:
                switch ((AttachedItemJson.E_GuildType)attachItem.index)
                {
                    case AttachedItemJson.E_GuildType.GuildPoint:
                        guildPoint.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Shop.GuildPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.GuildPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        break;
                    case AttachedItemJson.E_GuildType.LoyaltyPoint:
                        loyaltyPoint.SetActive(true);
                        title = title.Replace("item_value", LocaleString.Find("Shop.LoyaltyPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        message = message.Replace("item_value", LocaleString.Find("Shop.LoyaltyPT") + attachItem.amount.ToString("#,0") + LocaleString.Find("Shop.Mail.ForPoint"));
                        break;
                }
                break;
            case AttachedItemJson.E_Type.UserPointReset:
                userLvExtensionReset.SetActive(true);
                title = title.Replace("item_value", LocaleString.Find("Shop.UserLvExtensionResetTicketMail"));
                message = message.Replace("item_value", LocaleString.Find("Shop.UserLvExtensionResetTicketMail"));
                break;
            case AttachedItemJson.E_Type.Nickname:
                nickNameChange.SetActive(true);
                title = title.Replace("item_value", LocaleString.Find("Shop.NickNameChange"));
                message = message.Replace("item_value", LocaleString.Find("Shop.NickNameChange"));
                break;
        }

        // The labels are written only after every replacement, so each receives its final text in
        // one assignment.
        labelName.text = title;
        labelMessage.text = message;
    }

	/// <summary>
	/// Refreshes the countdown once per activeTime seconds instead of every frame.
	/// </summary>
	void Update () 
    {
        delaTime += Time.deltaTime;
        if (delaTime < activeTime)
            return;

        // Restart the interval from zero; any time beyond activeTime in a long frame is dropped.
        delaTime = 0;

        if (mail == null) return;

        // Ticks left until expiry, measured against local DateTime.Now. After expiry the value is
        // negative, and the day, hour and minute parts below become zero or negative.
        long delaTick = mail.expire_time.Ticks - System.DateTime.Now.Ticks;

        StringBuilder sb = new StringBuilder();
        sb.Append(LocaleString.Find("Common.RemainTime"));
        sb.Append(" ");
        // Days, Hours and Minutes are components of the span, not totals. With 1 day 5 hours 30
        // minutes left it prints 1, 5 and 30, and seconds are not shown.
        sb.Append(new System.TimeSpan(delaTick).Days.ToString());
        sb.Append(LocaleString.Find("Common.Day"));
        sb.Append(" ");
        sb.Append(new System.TimeSpan(delaTick).Hours.ToString());
        sb.Append(LocaleString.Find("Common.Hour"));
        sb.Append(" ");
        sb.Append(new System.TimeSpan(delaTick).Minutes.ToString());
        sb.Append(LocaleString.Find("Common.Minute"));
        labelTime.text = sb.ToString();
	}
    #region Button
    /// <summary>
    /// Claim handler. TryLock must succeed first, so a press while the touch blocker is held does
    /// nothing. The attachment type then chooses between a pre-check notice, a selection panel and
    /// a claim coroutine.
    /// </summary>
    void OnPress_Button_Get()
    {
        if (UITouchBlocker.TryLock(string.Empty) == false)
            return;
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.Gold:
            case AttachedItemJson.E_Type.Gemstone:
            case AttachedItemJson.E_Type.LuckyBox:
                StartCoroutine(Coroutine_UpdateGoldJam());
                break;
            case AttachedItemJson.E_Type.Point:
                switch ((AttachedItemJson.E_PointType)attachItem.index)
                {
                    // Stamina is refused with a notice once the Mission play coin is at or above
                    // MaxStamana. With a max of 100 and a current value of 100 the notice shows
                    // and nothing is requested; below the cap the request goes ahead.
                    case AttachedItemJson.E_PointType.Stamina:
                        PlayCoin mission = Player_Info.instance.GetPlayCoin(PlayCoin.PlayCoinType.Mission);
                        if (mission.Current >= MailManager.instance.MaxStamana)
                        {
                            var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                            UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                            panelConfirm.ShowMessage(LocaleString.Find("Lobby.Mail.MaxStamana"));
                        }
                        else
                        {
                            StartCoroutine(Coroutine_UpdateStamina());
                        }
                        break;
                    case AttachedItemJson.E_PointType.FriendShipPoint:
                        // Friendship points are checked against the cap after adding the amount.
                        // With max 1000, current 950 and amount 100, 1000 < 1050, so the claim is
                        // refused; a total of exactly 1000 proceeds.
                        if (Player_Info.instance.FriendShip_Point_Max < (Player_Info.instance.Friendship_point + attachItem.amount))
                        {
                            var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                            UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                            panelConfirm.ShowMessage(LocaleString.Find("Lobby.Mail.MaxFriendShopPoint"));
                        }
                        else
                        {
                            StartCoroutine(Coroutine_UpdateGoldJam());
                        }
                        break;
                    // Honor, ticket, stamp, karma and essence points go to the shared reward
                    // coroutine with no cap check here.
                    case AttachedItemJson.E_PointType.HonorPoint:
                        StartCoroutine(Coroutine_UpdateGoldJam());
                        break;
                    case AttachedItemJson.E_PointType.RandEvolutionTicket:
                        StartCoroutine(Coroutine_UpdateGoldJam());
                        break;
                    case AttachedItemJson.E_PointType.SoulStamp:
                        StartCoroutine(Coroutine_UpdateGoldJam());
                        break;
                    case AttachedItemJson.E_PointType.Karma:
                    case AttachedItemJson.E_PointType.elemIcePoint:
                    case AttachedItemJson.E_PointType.elemElectricPoint:
                    case AttachedItemJson.E_PointType.elemEarthPoint:
                    case AttachedItemJson.E_PointType.elemFirePoint:
                        StartCoroutine(Coroutine_UpdateGoldJam());
                        break;
                }
                break;
            // The hero inventory must have room for the new heroes. With 48 heroes, amount 3 and
            // 50 slots, 50 < 51, so the shortage notice shows, and confirming it opens the hero
            // inventory extension through OnOpenExtendHeroInven.
            case AttachedItemJson.E_Type.HeroGachaGrade:
            case AttachedItemJson.E_Type.HeroGachaIndex:
                int nextAmount = Player_Info.instance.HeroList.Count + attachItem.amount;
                if (Player_Info.instance.HeroSlotCount < nextAmount)
                {
                    var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                    UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                    panelConfirm.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
                }
                else
                {
                    // Selection sequence 0 is passed for a direct claim.
                    StartCoroutine(Coroutine_UpdateHero(0));
                }
                break;
            case AttachedItemJson.E_Type.RuneGacha:
            case AttachedItemJson.E_Type.RuneIndex:
                StartCoroutine(Coroutine_UpdateRune());
                break;
            // Packages are claimed through the selection panel, which receives the package kind,
            // its index and this MailIndex; no request is made here.
            case AttachedItemJson.E_Type.HeroPackage:
                PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.HeroPackage, attachItem.index, MailIndex);
                break;

            case AttachedItemJson.E_Type.RunePackage:
                PanelRoot.Show<UIPanel_SelectPackage>().ShowCard(AttachedItemJson.E_Type.RunePackage, attachItem.index, MailIndex);
                break;
            case AttachedItemJson.E_Type.StaminaPotion:
            case AttachedItemJson.E_Type.ExpPotion:
            case AttachedItemJson.E_Type.GoldPotion:
                StartCoroutine(Coroutine_UpdatePotion());
                break;
            case AttachedItemJson.E_Type.DailyGemPotion:
                StartCoroutine(Coroutine_UpdateDailyGameBuff());
                break;

            // Uses the same slot check as the other hero rewards, but the claim goes through the
            // max-level hero request.
            case AttachedItemJson.E_Type.HeroGachaGradeMaxLevel:
                int nextAmount2 = Player_Info.instance.HeroList.Count + attachItem.amount;
                if (Player_Info.instance.HeroSlotCount < nextAmount2)
                {
                    var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                    UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                    panelConfirm.ShowMessage(LocaleString.Find("Shop.InvenShortage"), OnOpenExtendHeroInven);
                }
                else
                {
                    StartCoroutine(Coroutine_GetHeroMaxLevel(0));
                }
                break;

            case AttachedItemJson.E_Type.Clan:
                // Guild rewards need guild membership. Without it a notice shows and the handler
                // returns before any request.
                if (GuildManager.instance.guildBaseInfo.joined_Guild == false)
                {
                    var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                    UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                    panelConfirm.ShowMessage(LocaleString.Find("Lobby.Guild.Withdrawal.Not2"));
                    return;
                }
                StartCoroutine(Coroutine_UpdateGuildPoint());
                break;
            case AttachedItemJson.E_Type.UserPointReset:
                StartCoroutine(Coroutine_UpdateUserLvExtensionReset());
                break;
            // Rename mail opens the name change panel in nickname mode, then hands it MailIndex
            // through Get so that panel acts on this mail.
            case AttachedItemJson.E_Type.Nickname:
                nGUI.PanelRoot.Show<UIPanel_ChangeName>().Mode = UIPanel_ChangeName.eMode.NICK_NAME;
                nGUI.PanelRoot.Get<UIPanel_ChangeName>().MailIndex = MailIndex;
                break;
        }
    }

    /// <summary>
    /// 영웅 인벤 확장 창이 뜨게 하기
    /// </summary>
    void OnOpenExtendHeroInven()
    {
        // Passed as the confirm callback of the inventory shortage notice in OnPress_Button_Get.
        ShopManager.instance.OnOpenExtendHeroInven();
    }


    /// <summary>
    /// Shared claim flow for gold, gems, lucky boxes and most point kinds. It waits for the point
    /// reward request, refreshes the mail list, then reports the reward. The reported number is the
    /// locally parsed amount, except for lucky boxes, whose contents are read from MailManager
    /// after the request.
    /// </summary>
    IEnumerator Coroutine_UpdateGoldJam()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetPointReward(MailIndex));
        // RefreshMailList runs only after the request coroutine has finished.
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.Gold:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGold"), attachItem.amount);
                var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
                UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
                panelConfirm.ShowMessage(msg);
                break;
            case AttachedItemJson.E_Type.Gemstone:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGem"), attachItem.amount);
                var panelRoot1 = PanelRoot.Show<UIPanel_Message_Confirm>();
                UIPanel_Message_Confirm panelConfirm1 = panelRoot1 as UIPanel_Message_Confirm;
                panelConfirm1.ShowMessage(msg);
                break;
            // The index picks the message. An index not in this chain leaves msg empty, but the
            // confirm panel is still shown.
            case AttachedItemJson.E_Type.Point:
                if (attachItem.index == (int)AttachedItemJson.E_PointType.FriendShipPoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeFriendShopPT"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.HonorPoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeHonorPT"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.RandEvolutionTicket)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeRandomEvolutionTicket"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.SoulStamp)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeSoulStamp"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.Karma)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeKarma"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.elemIcePoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeIceEssence"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.elemElectricPoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeElectricEssence"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.elemEarthPoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeEarthEssence"), attachItem.amount);
                }
                else if (attachItem.index == (int)AttachedItemJson.E_PointType.elemFirePoint)
                {
                    msg = string.Format(LocaleString.Find("Lobby.Mail.TakeFireEssence"), attachItem.amount);
                }

                var panelRoot2 = PanelRoot.Show<UIPanel_Message_Confirm>();
                UIPanel_Message_Confirm panelConfirm2 = panelRoot2 as UIPanel_Message_Confirm;
                panelConfirm2.ShowMessage(msg);
                break;
            // Lucky box results open the rooting popup instead of a text message, filled with the
            // gold or honor amount that MailManager holds once the request finishes.
            case AttachedItemJson.E_Type.LuckyBox:
                if (attachItem.index == 1)
                {
                    var panelRoot3 = PanelRoot.Show<UIPanel_Rooting_Item_Popup>();
                    UIPanel_Rooting_Item_Popup rootingPopup = panelRoot3 as UIPanel_Rooting_Item_Popup;
                    rootingPopup.luckyGold = MailManager.instance.luckyGold;
                }
                else if (attachItem.index == 2)
                {
                    var panelRoot3 = PanelRoot.Show<UIPanel_Rooting_Item_Popup>();
                    UIPanel_Rooting_Item_Popup rootingPopup = panelRoot3 as UIPanel_Rooting_Item_Popup;
                    rootingPopup.luckyHP = MailManager.instance.luckyHonorPoint;
                }
                break;
        }
        // Wait for the end of the frame before the coroutine completes.
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Stamina claim: waits for the play coin request, refreshes the list, then shows the amount
    /// taken. msg is filled only for the Point type, which is the only type routed here.
    /// </summary>
    IEnumerator Coroutine_UpdateStamina()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetPlayCoin(MailIndex));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.Point:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStamina"), attachItem.amount);
                break;
        }
        var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
        UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
        panelConfirm.ShowMessage(msg);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Hero claim calls MailManager.GetHero without waiting on it and ends at once; this coroutine
    /// does no list refresh and shows no message of its own.
    /// </summary>
    IEnumerator Coroutine_UpdateHero(long i_selectSeqNo = 0)
    {
        MailManager.instance.GetHero(MailIndex, i_selectSeqNo);

        yield break;
    }

    /// <summary>
    /// Waits for the max-level hero request, then refreshes the mail list; no message is shown
    /// here.
    /// </summary>
    IEnumerator Coroutine_GetHeroMaxLevel(long i_selectSeqNo = 0)
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetMaxLevelHero(MailIndex, i_selectSeqNo));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList(); 
    }

    /// <summary>
    /// Both rune kinds use the same request with selection 0, followed by a list refresh.
    /// </summary>
    IEnumerator Coroutine_UpdateRune()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetRune(MailIndex, 0));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
    }

    /// <summary>
    /// Potion claim: after the request and the refresh, the message names the potion's duration
    /// through ConvertPeriod, so an amount of 30 is formatted as 1 day and 6 hours.
    /// </summary>
    IEnumerator Coroutine_UpdatePotion()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetPotion(MailIndex));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.GoldPotion:
                string goldTime = ConvertPeriod(attachItem.amount);
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGoldPotion1"), goldTime);
                break;
            case AttachedItemJson.E_Type.ExpPotion:
                string expTime = ConvertPeriod(attachItem.amount);
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeExpPotion1"), expTime);
                break;
            case AttachedItemJson.E_Type.StaminaPotion:
                string staminaTime = ConvertPeriod(attachItem.amount);
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeStamanaPotion1"), staminaTime);
                break;
        }
        var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
        UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
        panelConfirm.ShowMessage(msg);
        yield return new WaitForEndOfFrame();
    }


    /// <summary>
    /// Same shape as the potion flow, for the daily gem buff, whose duration also goes through
    /// ConvertPeriod.
    /// </summary>
    IEnumerator Coroutine_UpdateDailyGameBuff()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetDailyGemBuff(MailIndex));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch ((AttachedItemJson.E_Type)attachItem.type)
        {
            case AttachedItemJson.E_Type.DailyGemPotion:
                string time = ConvertPeriod(attachItem.amount);
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeDailyGem1"), time);
                break;
        }
        var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
        UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
        panelConfirm.ShowMessage(msg);
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Guild claim stops after the request when MailManager reports failure, skipping both the list
    /// refresh and the message. On success the value shown comes from MailManager's guildPoint or
    /// loyaltyPoint rather than the parsed amount.
    /// </summary>
    IEnumerator Coroutine_UpdateGuildPoint()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_GetGuildPoint(MailIndex));
        if (MailManager.instance.isSuccessGuildPoint == false) yield break;

        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();

        string msg = string.Empty;
        switch ((AttachedItemJson.E_GuildType)attachItem.index)
        {
            case AttachedItemJson.E_GuildType.GuildPoint:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeGuildPT"), MailManager.instance.guildPoint);
                break;
            case AttachedItemJson.E_GuildType.LoyaltyPoint:
                msg = string.Format(LocaleString.Find("Lobby.Mail.TakeLoyaltyPT"), MailManager.instance.loyaltyPoint);
                break;
        }
        var panelRoot = PanelRoot.Show<UIPanel_Message_Confirm>();
        UIPanel_Message_Confirm panelConfirm = panelRoot as UIPanel_Message_Confirm;
        panelConfirm.ShowMessage(msg);
    }

    /// <summary>
    /// Level point reset claim: waits for its request, then refreshes the list without a message.
    /// </summary>
    IEnumerator Coroutine_UpdateUserLvExtensionReset()
    {
        yield return StartCoroutine(MailManager.instance.Coroutine_P_MAILBOX_USER_LEVEL_POINT_RESET_D(MailIndex));
        PanelRoot.Get<UIPanel_Mail>().RefreshMailList();
    }

    /// <summary>
    /// Formats a count of hours as days and remaining hours, each followed by its localized word
    /// and skipped when it is zero. 50 gives 2 days and 2 hours, 24 gives only 1 day, and 5 gives
    /// only 5 hours. 0 or any negative value gives an empty string, because both parts are then not
    /// above zero.
    /// </summary>
    string ConvertPeriod(int i_period)
    {
        StringBuilder time = new StringBuilder();
        int day = i_period / 24;
        int hour = i_period % 24;
        if (day > 0)
        {
            time.Append(day.ToString());
            time.Append(LocaleString.Find("Common.Day"));
        }
        if (hour > 0)
        {
            time.Append(hour.ToString());
            time.Append(LocaleString.Find("Common.Hour"));
        }
        return time.ToString();
    }

    #endregion
}
