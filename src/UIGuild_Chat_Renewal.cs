/*
 * Guild tab with an empty Refresh; SetActive only toggles its GameObject.
 */
using UnityEngine;

public class UIGuild_Chat_Renewal : UIPanel_Guild_Info.GuildTabFunction
{
    public override void Refresh()
    {

    }

    public override void SetActive(bool isActive)
    {
        base.gameObject.SetActive(isActive);
    }
}
