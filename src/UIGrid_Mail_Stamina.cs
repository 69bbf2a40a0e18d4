/*
 * Builds the same kind of scrolling mail list, but keeps only unexpired mails whose attachment has
 * type 5 and index 1. On enable or through ReFreshMailList, it updates the total-mail label and
 * clears the panel rows. It then refills expireTimeList and hands its count and UpdateItem to
 * UIDraggablePanel2. UpdateItem binds each row to the mail at that index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid_Mail_Stamina : MonoBehaviour
{
    

    public GameObject Grid;

    public UILabel LabelMailCount;

    /// <summary>
    /// Filled by Coroutine_AddMailList and read by index in UpdateItem.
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
        // Removal is awaited before rows are added again.
        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());
    }

    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        bool widgetsAreStatic = panel.widgetsAreStatic;
        // Widgets are made non-static while rows are rebuilt; the saved value is restored after
        // layout.
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();          
        foreach (mailinfo mail in MailManager.instance.MailList.Values)
        {           
            AttachedItemJson attachItem = LitJson.JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            // Unparsable attachments are logged and dropped.
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
                continue;
            }           
            // Both checks must pass: type 5 and index 1. For example, a mail with type 5 and index
            // 2 is skipped.
            if (attachItem.type != 5)
                continue;
            if (attachItem.index != 1)
                continue;
            // Expired mails, measured against local time, are not shown.
            if (mail.expire_time < DateTime.Now)
                continue;
            expireTimeList.Add(mail);
        }

        expireTimeList.Sort(new ExpireTimeComparer()); 

        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));

        // Waits frame by frame until the panel reports init complete before repositioning.
        while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();
            

        Grid.GetComponent<UIGrid>().Reposition();
        panel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

    }

    void UpdateItem(UIListItem item, int index)
    {
        // Indexes beyond the filtered list are ignored.
        if (index >= expireTimeList.Count)
            return;

        // UpdateInfo runs only when the row's MailIndex differs from the mail at this index.
        if (!expireTimeList[index].mail_no.Equals(item.Target.GetComponent<UIMailInfo>().MailIndex))
        {
            item.Target.GetComponent<UIMailInfo>().MailIndex = expireTimeList[index].mail_no;
            item.Target.GetComponent<UIMailInfo>().UpdateInfo();
        }
    }

    IEnumerator Coroutine_DeleteAllMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        panel.GetComponent<UIDraggablePanel2>().RemoveAll();
        yield break;
    }
}
