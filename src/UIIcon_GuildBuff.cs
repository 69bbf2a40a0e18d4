/*
 * Shows one guild buff as an icon and a level label. A negative index hides the icon and keeps the
 * previously stored buff. Any other index stores the buff, shows the icon, and sets the sprite and
 * level text.
 */
using UnityEngine;
using AssetBundles;

public class UIIcon_GuildBuff : MonoBehaviour
{
    [SerializeField] private GameObject m_Icon;
    [SerializeField] private UISprite m_Sprite_SkillIcon;
    [SerializeField] private UILabel m_Label_SkillLevel;

    private BuffInfo m_BuffInfo;
    public BuffInfo BuffInfo
    {
        get { return m_BuffInfo; }
    }

    public void SettingDatas(int index, BuffInfo buffInfo)
    {
        if (index < 0)
        {
            m_Icon.SetActive(false);
            return;
        }

        m_Icon.SetActive(true);
        m_BuffInfo = buffInfo;
        Refresh();
    }

    void Refresh()
    {
        m_Sprite_SkillIcon.spriteName = m_BuffInfo.sprite;
        // The level comes from a GuildManager lookup by buff type and the buff's first value,
        // prefixed with "Lv.".
        m_Label_SkillLevel.text = "Lv." + GuildManager.instance.FindGuildBuffLevel(m_BuffInfo.buff_type, m_BuffInfo.buff_value_1);
    }

    void ShowPopup()
    {

    }
}
