/*
 * A scroll list item that shows one board message as "[name] : msg", then sizes its BoxCollider to
 * the label's relative size.
 */
using UnityEngine;
using AssetBundles;
using System;

public class UIItem_GuildBoard : cUIScrollListBase
{
    [SerializeField] private UILabel m_Label_Msg;

    [Serializable]
    public class ITEM_GUILD_BOARD_INFO
    {
        public string  name;
        public string msg;
        public DateTime last_msg_time;
    }

    public void SettingDatas(ITEM_GUILD_BOARD_INFO data)
    {
        if (m_Label_Msg != null)
        {
            m_Label_Msg.text = string.Format("[{0}] : {1}", data.name, data.msg);
        }

        // The collider follows the label size, so the touch area grows with the message text.
        BoxCollider _col = base.collider as BoxCollider;
        _col.size = (Vector3)m_Label_Msg.relativeSize;
    }



}
