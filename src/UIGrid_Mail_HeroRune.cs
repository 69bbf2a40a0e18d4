/*
 * Fills a scrolling mail list with the unexpired mails whose attachment type is one of a fixed set
 * of codes. A refresh starts on enable or through ReFreshMailList. It sets the total-mail label,
 * clears the panel's rows, then rebuilds expireTimeList and passes its count and UpdateItem to
 * UIDraggablePanel2. UpdateItem then maps each row index to the mail at that position in
 * expireTimeList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid_Mail_HeroRune : MonoBehaviour
{
    

    public GameObject Grid;

    public UILabel LabelMailCount;

    /// <summary>
    /// Shared by Coroutine_AddMailList, which fills it, and UpdateItem, which reads it by row
    /// index, so it is only rebuilt inside a refresh.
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
        // The label uses MailManager's MailCount, not the number of mails this list keeps after
        // filtering.
        LabelMailCount.text = string.Format(LocaleString.Find("Lobby.Community.ToTalMail"), MailManager.instance.MailCount.ToString());
        // Each step is awaited with yield return, so rows are added only after the old ones are
        // removed.
        yield return StartCoroutine(Coroutine_DeleteAllMailList());
        yield return StartCoroutine(Coroutine_AddMailList());
    }

    IEnumerator Coroutine_AddMailList()
    {
        UIPanel panel = NGUITools.FindInParents<UIPanel>(Grid);
        // The current widgetsAreStatic value is saved and switched off so widgets can be rebuilt,
        // then restored at the end.
        bool widgetsAreStatic = panel.widgetsAreStatic;
        panel.widgetsAreStatic = false;

        expireTimeList.Clear();          
        foreach (mailinfo mail in MailManager.instance.MailList.Values)
        {           
            // Mails whose attachment JSON maps to null are logged and skipped.
            AttachedItemJson attachItem = LitJson.JsonMapper.ToObject<AttachedItemJson>(mail.attach_item_string);
            if (attachItem == null)
            {
                Debug.LogWarning("unknow mail!!!!!!!  mail_no = " + mail.mail_no);
                continue;
            }
            // Mails whose attachment type is not one of these codes are left out.
            if ( attachItem.type != 3
                 && attachItem.type != 4
                 && attachItem.type != 6
                 && attachItem.type != 7
                && attachItem.type != 8
                && attachItem.type != 14
                && attachItem.type != 13
                && attachItem.type != 15
                )
                continue;
            // Compared against local time, so a mail whose expire_time has already passed is never
            // listed.
            if (mail.expire_time < DateTime.Now)
                continue;
            expireTimeList.Add(mail);
        }

        expireTimeList.Sort(new ExpireTimeComparer()); 

        yield return StartCoroutine(panel.GetComponent<UIDraggablePanel2>().Coroutine_Init(expireTimeList.Count, UpdateItem, new WaitForEndOfFrame()));

        // Init has to report InitComplete before layout runs, so this polls once per end of frame.
        while (!panel.GetComponent<UIDraggablePanel2>().InitComplete)
            yield return new WaitForEndOfFrame();
            

        Grid.GetComponent<UIGrid>().Reposition();
        panel.GetComponent<UIDraggablePanel2>().ResetPosition();
        panel.Refresh();
        panel.widgetsAreStatic = widgetsAreStatic;

    }

    void UpdateItem(UIListItem item, int index)
    {
        // Rows past the end of the list are left unchanged.
        if (index >= expireTimeList.Count)
            return;

        // A row is redrawn only when it shows a different mail; a reused row that already holds
        // this mail_no skips UpdateInfo.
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
