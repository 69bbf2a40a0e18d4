/*
 * Sets up one shop tile from the item kind chosen in the inspector and handles its click. The gem
 * tile starts an in-app purchase through TALNORELPayment with payReturn as the callback; the other
 * tile opens a shop URL taken from the locale table. payReturn logs every result field. On success
 * it starts a balance refresh coroutine and sends analytics events for a first purchase and for
 * the pack size bought.
 */
using UnityEngine;

public class UIItem_GarenaShopItem : MonoBehaviour 
{
    public enum E_GARENASHOPITEM
    {
        GemStone,
        GarenaShell,
    }

    public E_GARENASHOPITEM item;
    public UILabel title;
    public UILabel desc;
    public GameObject spriteGem;
    public GameObject spriteGrenaShell;

    // Use this for initialization
    void Start()
    {
        // Only the sprite for the chosen kind is switched on; the other sprite keeps the state it
        // has in the scene.
        switch (item)
        {
            case E_GARENASHOPITEM.GemStone:
                title.text = LocaleString.Find("Shop.Gem");
                desc.text = LocaleString.Find("Shop.GemStone.Desc");
                spriteGem.SetActive(true);
                break;
            case E_GARENASHOPITEM.GarenaShell:
                title.text = LocaleString.Find("Shop.GarenaShell");
                desc.text = LocaleString.Find("Shop.GarenaShell.Desc");
                spriteGrenaShell.SetActive(true);
                break;
        }
    }

    void OnClick_Button_ShopItem()
    {
        switch (item)
        {
            case E_GARENASHOPITEM.GemStone:
                // The purchase call takes 0 and the player's server ID. Its outcome arrives later
                // through payReturn, not as a return value.
                TALNORELPayment.Instance.PurchaseRequest(0, Player_Info.instance.GarenaServerID, payReturn);
                break;
            case E_GARENASHOPITEM.GarenaShell:
                Application.OpenURL(LocaleString.Find("System.Garena.Url.Shop"));
                break;
        }        
    }

  

    public void payReturn(TORVITRO.IAPPayRequestInfo paymentRet)
    {
        // Builds a multi-line dump of all returned fields, one "name : value" per line, for the
        // debug log.
        string str = string.Empty;
        str = "purchaseRetFlag : " + paymentRet.purchaseRetFlag;
        str = str + "\ntransaction_id : " + paymentRet.transaction_id;
        str = str + "\nproduct_id : " + paymentRet.product_id;
        str = str + "\npoint_amount : " + paymentRet.point_amount;
        str = str + "\nrole_id : " + paymentRet.role_id;
        str = str + "\nserver_id : " + paymentRet.server_id;
        str = str + "\nquantity : " + paymentRet.quantity;
        str = str + "\nvarItem : " + paymentRet.varItem;
        str = str + "\nmethod : " + paymentRet.method;
        Debug.Log("IAPPayRequestInfo = " + str);

        // A flag of 0 counts as success; any other value is only logged.
        if (paymentRet.purchaseRetFlag == 0)
        {
            Debug.Log("purchase Success garenashopitem " + paymentRet.point_amount);

            StartCoroutine(TALNORELPayment.Instance.Coroutine_GopGetBalance());

            // The first-purchase event fires when CurrentGem reads 0 here. The stage part falls
            // back to 0 when no last stage is found, for example "Level12 stage0".
            if (VIPManager.instance.CurrentGem == 0)
            {
                StageManager.Stage stageinfo = WorldMapManager.instance.FindLastStageInfo();
                if (stageinfo != null)
                {
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + stageinfo.Index);
                }
                else
                {
                    PlatformService.instance.SendTrackingWithEvent("1st purchase stage", "Level" + Player_Info.instance.Lv + " stage" + 0);
                }
            }

            // Known pack sizes map to a USD price that is sent as the event value. For example,
            // 330 sends "purchase 330 jade" with "29.99". Any amount not listed sends no pack
            // event.
            float USDPrice = 0f;
            switch (paymentRet.point_amount)
            {
                case 30:
                    USDPrice = 2.99f;
					PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade",paymentRet.point_amount) , USDPrice.ToString());
                    break;

                case 100:
                    USDPrice = 9.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), USDPrice.ToString());
                    break;

                case 330:
                    USDPrice = 29.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), USDPrice.ToString());
                    break;

                case 560:
                    USDPrice = 49.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), USDPrice.ToString());
                    break;

                case 800:
                    USDPrice = 69.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), USDPrice.ToString());
                    break;

                case 1200:
                    USDPrice = 99.99f;
                    PlatformService.instance.SendTrackingWithEvent(string.Format("purchase {0} jade", paymentRet.point_amount), USDPrice.ToString());
                    break;
            }
            

        }
    }
}
