/*
 * Lists the player's mails whose attachment is a Compose_Item of produce type eChange, in a
 * scrolling NGUI grid. Enabling the component or calling ReFreshMailList runs one refresh: update
 * the total-count label, empty the draggable panel, then refill it. The refill filters
 * MailManager's mails into expireTimeList and sorts them. It then sizes the panel's
 * UIDraggablePanel2 to that count. The panel calls UpdateItem back to bind each visible row to a
 * mail by index, so expireTimeList must stay unchanged while rows are being bound.
 */
using System.Collections;
using System.Collections.Generic;

using LitJson;

using UnityEngine;

public class UIGrid_Mail_FriendShip : MonoBehaviour
{
    public GameObject Grid;
    public UILabel LabelMailCount;

    /// <summary>
    /// Filtered, sorted mails that back the grid; UpdateItem reads row data from here by index.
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
        LabelMailCount.text = string.Format( LocaleString.Find("Lobby.Community.ToTalMail"),MailManager.instance.MailCount.ToString());
        // The delete step runs to completion before the add step starts, so old rows are removed
        // before the panel is sized for the new list.
        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());
	}
	
	IEnumerator Coroutine_AddMailList()
	{
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // Saves the panel's static-widget setting and turns it off while rows are created and
        // moved, so the panel tracks them. The setting is restored at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();
        foreach (mailinfo mail in MailManager.instance.MailList.Values)
        {
            AttachedItemJson attachItem = JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            // A mail whose attachment JSON maps to null is logged and left out; the rest of the
            // list is still built.
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = "+mail.mail_no);
                continue;
            }

            if (attachItem.type != (int)AttachedItem.Compose_Item)
                continue;

            if(attachItem.index !=(int)eProduceType.eChange)
                continue;

            // Mails whose expire_time is already past are left out.
            if (mail.expire_time < System.DateTime.Now)
                continue;

            expireTimeList.Add(mail);
        }
        expireTimeList.Sort(new ExpireTimeComparer());

        // Sizes the draggable panel to the filtered count and passes UpdateItem as the row-binding
        // callback. It then polls every frame until the panel reports InitComplete before laying
        // out the grid.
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
        // The panel may ask for an index past the list, for example with pooled rows after a
        // shorter refill; such rows are left as they are.
        if (index >= expireTimeList.Count)
            return;

        // Skips UpdateInfo when the row already shows this mail_no, so scrolling over rows that
        // are already bound does no rework.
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
