/*
 * Lists the player's mails that carry currency or material rewards, in a scrolling NGUI grid. Its
 * refresh flow matches the FriendShip mail grid: count label, clear the panel, then filter, sort
 * and bind by index through UpdateItem. Only the filter differs. It drops a fixed set of
 * attachment types, and it keeps a Compose_Item only when its produce type is one of eight. Any
 * attachment type the filter does not name passes through. Expired mails are still left out.
 */
using System.Collections;
using System.Collections.Generic;

using LitJson;

using UnityEngine;

public class UIGrid_Mail_GoldGem : MonoBehaviour
{
    public GameObject Grid;
    public UILabel LabelMailCount;

    /// <summary>
    /// Filtered, sorted mails backing the grid; UpdateItem indexes into this list.
    /// </summary>
    List<mailinfo> expireTimeList = new List<mailinfo>();

    void OnEnable()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

    public void ReFreshMailList()
    {
        StartCoroutine(Coroutine_ReFreshFriendsList());
    }

	IEnumerator Coroutine_ReFreshFriendsList()
	{
        LabelMailCount.text = string.Format(LocaleString.Find("Lobby.Community.ToTalMail"), MailManager.instance.MailCount.ToString());
        
		// Clearing finishes before filling begins, so the panel is never sized while old rows
		// remain.
		yield return StartCoroutine(Coroutine_DeleteAllMailList());
		yield return StartCoroutine(Coroutine_AddMailList());
	}

    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        // Static widgets are turned off during the rebuild so moved rows are tracked; the old
        // setting is put back once layout is done.
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();
        foreach (mailinfo mail in MailManager.instance.MailList.Values)
        {
            AttachedItemJson attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
                continue;
            }

            // Each of these attachment types is always excluded from this grid, whatever its
            // index.
            if (attachItem.type == (int)AttachedItem.GiveFriend)
                continue;

            if (attachItem.type == (int)AttachedItem.GuildMessage)
                continue;

            if (attachItem.type == (int)AttachedItem.Item_Card)
                continue;

            if (attachItem.type == (int)AttachedItem.Item_NormalMoney)
                continue;

            if (attachItem.type == (int)AttachedItem.Item_EnergyPoint)
                continue;

            if (attachItem.type == (int)AttachedItem.Item_PhysicalPower)
                continue;
            
            if (attachItem.type == (int)AttachedItem.Item_Equip)
                continue;

            if (attachItem.type == (int)AttachedItem._SPECIAL)
                continue;

            // For Compose_Item, only produce types eGold, eGem, eTrainingTechStone, eExp, eSkill,
            // ePVPCoin, eGemStone and eCardStone are kept. For example, a Compose_Item whose index
            // is eGold passes, while any other index is skipped.
            if (attachItem.type == (int)AttachedItem.Compose_Item
                &&
                attachItem.index != (int)eProduceType.eGold
                &&
                attachItem.index != (int)eProduceType.eGem
                &&
                attachItem.index != (int)eProduceType.eTrainingTechStone
                &&
                attachItem.index != (int)eProduceType.eExp
                &&
                attachItem.index != (int)eProduceType.eSkill
                &&
                attachItem.index != (int)eProduceType.ePVPCoin
                &&
                attachItem.index != (int)eProduceType.eGemStone &&
                attachItem.index != (int)eProduceType.eCardStone
                )
                continue;
            if (mail.expire_time < System.DateTime.Now)
                continue;

            expireTimeList.Add(mail);
        }
        expireTimeList.Sort(new ExpireTimeComparer());

        // Sizes the draggable panel to the filtered count with UpdateItem as the binder, then
        // waits each frame for InitComplete before the grid is repositioned.
        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));
        while (panel.GetComponent<UIDraggablePanel2>().InitComplete == false)
            yield return new WaitForEndOfFrame();

        Grid.GetComponent<UIGrid>().Reposition();

        panel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();

        panel.widgetsAreStatic = widgetsAreStatic;
    }

    void UpdateItem(UIListItem item, int index)
    {
        // Rows asked for beyond the current list are left untouched.
        if (index >= expireTimeList.Count)
            return;

        // A row already showing this mail_no is not refreshed again.
        if (expireTimeList[index].mail_no.Equals(item.Target.GetComponent<UIMailInfo>().MailIndex))
            return;

        item.Target.GetComponent<UIMailInfo>().MailIndex = expireTimeList[index].mail_no;
        item.Target.GetComponent<UIMailInfo>().UpdateInfo();
    }

    IEnumerator Coroutine_DeleteAllMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        panel.GetComponent<UIDraggablePanel2>().RemoveAll();
        
        yield break;
    }

}
