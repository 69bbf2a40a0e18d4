/*
 * Notice popup with two ways to fill it. Coroutine_Open requests the friend-help reward from
 * CommunityManager, fills a help summary, then waits until the panel is gone. Coroutine_Redeem
 * lists redeemed rebate items and returns at once. Closing goes through the undo-stack callback,
 * which hides the panel and clears the payment redeem flag.
 */
using UnityEngine;
using System.Collections;

[UIPanelPrefab(@"Prefabs/UI/FriendShipNotice/Panel_FriendShipNotice", "Anchor_Center")]
public class UIPanel_FriendShipNotice : MonoBehaviour {

    public UILabel label_contends;
    public UILabel label_title;

    private void Awake() {
        PanelRoot.Register<UIPanel_FriendShipNotice>(this);
        // Registers the close handler with the undo stack, so an undo action runs
        // OnButton_Click_Close.
        UndoRoot.StackCommand(this, OnButton_Click_Close);
    }

    public IEnumerator Coroutine_Open() {
        // Labels are filled only after the request coroutine has finished.
        yield return StartCoroutine(CommunityManager.instance.Coroutine_P_FRIEND_HELP_REWARD_U());

        // Example: a help_count of 3 fills the format arguments with 3, 30 and
        // FriendShip_Point_Max.
        label_contends.text = string.Format(LocaleString.Find("Lobby.FriendShipNotice.Contents"),
                CommunityManager.instance.UserCountInfo.help_count,
                CommunityManager.instance.UserCountInfo.help_count * 10,
                Player_Info.instance.FriendShip_Point_Max);

        label_title.text = LocaleString.Find("Lobby.FriendShipNotice.Title");

        // PanelRoot.Contains<UIPanel_FriendShipNotice>() 가 false 가 될때까지 대기
        while (PanelRoot.Contains<UIPanel_FriendShipNotice>()) {
            // A caller that yields on Coroutine_Open stays blocked until the panel is no longer
            // contained in PanelRoot.
            yield return new WaitForEndOfFrame();
        }
    }

    public IEnumerator Coroutine_Redeem(TORVITRO.RedeemRet ret) {
        // Each item appends a newline, a title and its contents, so the text begins with a
        // newline. An empty list leaves the text empty. Ids 1 and 2 pass only remainingDays; any
        // other id also passes appPoints.
        label_contends.text = string.Empty;
        foreach (var item in ret.redeemItems) {
            Debug.Log("redeem rebateId " + item.rebateId);
            Debug.Log("redeem remainingDays " + item.remainingDays);
            Debug.Log("redeem appPoints " + item.appPoints);
            switch (item.rebateId) {
                case 1:
                    label_contends.text += "\n";
                    label_contends.text += LocaleString.Find("Lobby.Billing.Payment.Rebate.Product1.Title");
                    label_contends.text += string.Format(LocaleString.Find("Lobby.Billing.Payment.Rebate.Product1.Contents"), item.remainingDays);
                    break;
                case 2:
                    label_contends.text += "\n";
                    label_contends.text += LocaleString.Find("Lobby.Billing.Payment.Rebate.Product2.Title");
                    label_contends.text += string.Format(LocaleString.Find("Lobby.Billing.Payment.Rebate.Product2.Contents"), item.remainingDays);
                    break;
                default:
                    label_contends.text += "\n";
                    label_contends.text += LocaleString.Find("Lobby.Billing.Payment.Rebate.ProductDefault.Title");
                    label_contends.text += string.Format(LocaleString.Find("Lobby.Billing.Payment.Rebate.ProductDefault.Contents"), item.appPoints, item.remainingDays );
                    break;
            }
        }

        label_title.text = LocaleString.Find("Lobby.Billing.Payment.RedeemTitle");
        // Returns immediately, unlike Coroutine_Open, which waits for the panel to close.
        yield break;
    }

    private void OnButton_Click_Close() {
        PanelRoot.Hide(this);
        TALNORELPayment.Instance.isRedeem = false;
    }
}
