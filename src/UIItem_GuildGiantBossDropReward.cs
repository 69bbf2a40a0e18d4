/*
 * Shows one drop reward entry. Setting ShopReward stores the reward and calls UpdateInfo.
 * UpdateInfo turns on only the icon object whose literal name equals the reward's Icon string,
 * hides the rest, and sets the label from the localized item name.
 */
using UnityEngine;

public class UIItem_GuildGiantBossDropReward : cUIScrollListBase
{
    [SerializeField]
    UILabel m_Label_ItemName;

    [SerializeField]
    GameObject m_Icon_4HeroLottery;
    [SerializeField]
    GameObject m_Icon_5GoldRuneLottery;
    [SerializeField]
    GameObject m_Icon_5GoldRuneSelect;
    [SerializeField]
    GameObject m_Icon_5HeroLottery;
    [SerializeField]
    GameObject m_Icon_6HeroSelect;
    [SerializeField]
    GameObject m_Icon_6RuneSelect;
    [SerializeField]
    GameObject m_Icon_6GoldRuneSelect;
    [SerializeField]
    GameObject m_Icon_6HeroLottery;
    [SerializeField]
    GameObject m_Icon_6RuneLotterry;
    [SerializeField]
    GameObject m_Icon_GoldRuneLottery;

    private GuildGiantBossDropReward m_ShopReward;

    public GuildGiantBossDropReward ShopReward
    {
        set
        {
            m_ShopReward = value;
            UpdateInfo();
        }
        get { return m_ShopReward; }
    }

    public void UpdateInfo()
    {
        // Each line tests Icon against a single literal, so at most one icon is active. An Icon
        // value matching none of them leaves every icon hidden. The comparison is exact, so case
        // matters.
        m_Icon_4HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_4HeroLottery"));
        m_Icon_5GoldRuneLottery.SetActive(m_ShopReward.Icon.Equals("Icon_5GoldRuneLottery"));
        m_Icon_5GoldRuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_5GoldRuneSelect"));
        m_Icon_5HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_5HeroLottery"));
        m_Icon_6HeroSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6HeroSelect"));
        m_Icon_6RuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6RuneSelect"));
        m_Icon_6GoldRuneSelect.SetActive(m_ShopReward.Icon.Equals("Icon_6GoldRuneSelect"));
        m_Icon_6HeroLottery.SetActive(m_ShopReward.Icon.Equals("Icon_6HeroLottery"));
        // The string literal decides the match, not the field's spelling.
        m_Icon_6RuneLotterry.SetActive(m_ShopReward.Icon.Equals("Icon_6RuneLottery"));
        m_Icon_GoldRuneLottery.SetActive(m_ShopReward.Icon.Equals("Icon_GoldRuneLottery"));
        // ItemName is treated as a locale key, not as display text.
        m_Label_ItemName.text = LocaleString.Find(m_ShopReward.ItemName);
    }
}
