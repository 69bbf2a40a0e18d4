/*
 * Fills one row of the guild giant boss helper list from a help_record: the hero sprite, a
 * localized level prefix with the level, and the nickname. The stored record is then used by the
 * two click handlers, which first take the UITouchBlocker lock and do nothing more if no record
 * has been set.
 */
using UnityEngine;

public class UIItem_GuildGiantBossHelper : cUIScrollListBase
{
    private help_record m_HelperRecord;

    public UITextureFromAssetBundle m_Sprite_HeroItem;
    public UILabel m_Label_Lv;
    public UILabel m_Label_NickName;

    public void SettingDatas(help_record helper)
    {
        // A null record leaves the row and any previously stored record untouched.
        if(null == helper)
        {
            return;
        }

        m_HelperRecord = helper;

        Record_Hero_Info record = GameKernel.GameDatabase.FindRecord("Table_Hero_Info", m_HelperRecord.char_index) as Record_Hero_Info;

        if(null == record)
        {
            // A character index with no hero record falls back to the sprite name "000".
            m_Sprite_HeroItem.spriteName = "000";
        }
        else
        {
            m_Sprite_HeroItem.spriteName = record.HeroDescInfo.SpriteName;
        }

        m_Label_Lv.text = LocaleString.Find("Arena.Revenge.Lv") + m_HelperRecord.user_level.ToString();
        m_Label_NickName.text = m_HelperRecord.nick_name;
    }

    void OnClick_Reward()
    {
        if(false == UITouchBlocker.TryLock()) return;

        if(null != m_HelperRecord)
        {
            // Requests the helper reward for this record, identified by its seq_no.
            StartCoroutine(GuildManager.instance.Coroutine_BOSS_HELPER_RECORD_D(m_HelperRecord.seq_no));
        }
    }

    void OnClick_Visit()
    {
        if(false == UITouchBlocker.TryLock()) return;

        if(null != m_HelperRecord)
        {
            //방문으로 넘겨주는 것은 길드 거인을 박제 시켜 솬다.
            RootScript.Get<UIEventReceiver_SelectCharState>().CurrentBackState = UIEventReceiver_SelectCharState.eBackState.eState_Guild_GiantBoss;
            // The back state is set first, so it is already in place when the visit to the
            // helper's user begins.
            VisitFriendManager.instance.OnVisit(m_HelperRecord.from_user_no, false);
        }
    }
}
