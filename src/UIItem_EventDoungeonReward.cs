/*
 * One item in the event dungeon coin shop. UpdateInfo fills the labels from
 * EventDungeon_RewardInfo. OnClick_Buy checks the local coin count and asks for confirmation, and
 * OnBuy_OK starts a coroutine that calls the encrypted P_MAILBOX_EVENT_COIN_SHOP_C service. On
 * success the coroutine rechecks the mail, stores the remaining coins and shows a done message.
 * The use flag blocks a second purchase while a request is running.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIItem_EventDoungeonReward : cUIScrollListBase
{
#region custom variables    
    public UILabel	label_Title;
    public UILabel	label_Desc;
    public UILabel  label_Coin;
    /// <summary>
    /// Set when the purchase coroutine starts and cleared on a success or an error result.
    /// </summary>
    private bool    use = false;
    public UITextureFromAssetBundle sprite_Item;

    public MailBoxShopInfo EventDungeon_RewardInfo;

#endregion
#region public methods

    public void UpdateInfo()
    {
        if (null == EventDungeon_RewardInfo)
            return;

        label_Desc.text = EventDungeon_RewardInfo.Desc;
        label_Title.text = EventDungeon_RewardInfo.Title;
        label_Coin.text = EventDungeon_RewardInfo.Price.ToString();
        sprite_Item.spriteName = EventDungeon_RewardInfo.SpriteName;
    }

    public void OnClick_Buy()
    {
        if( !UITouchBlocker.TryLock(string.Empty) )
            return;

        // Compares the locally cached coin count; when it is short, a message is shown and no
        // request is made.
        if (Player_Info.instance.EventDungeonInfo.coin < EventDungeon_RewardInfo.Price)
        {
            PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Shop.EventStoneShortage"));
            return;
        }
        // "{0:#,0}" adds group separators, so a price of 12000 reads "12,000" under an English
        // culture.
        string strNum = string.Format("{0:#,0}", EventDungeon_RewardInfo.Price);
        string msg = string.Format(LocaleString.Find("Shop.UseEventStone"), strNum);
        PanelRoot.Show<UIPanel_Message_YesNo_UseGoods>().ShowMessage(msg, EventDungeon_RewardInfo.Price, UIPanel_Message_YesNo_UseGoods.Type.eEventStone, OnBuy_OK);
    }

#endregion
#region private methods

    void OnBuy_OK()
    {
        if (use == true)
            return;
        else
            StartCoroutine(Coroutine_P_MAILBOX_EVENT_COIN_SHOP_C());
    }
    
    IEnumerator Coroutine_P_MAILBOX_EVENT_COIN_SHOP_C()
    {
        use = true;
        // The reward Index is 1-based into shopInfo, so an Index larger than the array length
        // stops before any request.
        if(EventDungeon_RewardInfo.Index > Player_Info.instance.EventDungeonInfo.shopInfo.Length)
        {
            yield break;
        }

        // Index 1 reads shopInfo[0]; the server receives that entry's own Index, not the reward
        // index.
        int ShopIndex = Player_Info.instance.EventDungeonInfo.shopInfo[EventDungeon_RewardInfo.Index - 1].Index;

        DebugEditor.Log("P_MAILBOX_EVENT_COIN_SHOP_C ShopIndex = " + ShopIndex);
        WebServiceFacade<Mailbox> webFacade = new WebServiceFacade<Mailbox>();
        webFacade.Service.EShdValue = CryptoFacade._header;

        CoroutineExention.Coroutine<o_mailbox_event_coin_shop_c> arEncrypt
            = CryptoFacade.EncryptCallServiceEx<o_mailbox_event_coin_shop_c, i_mailbox_event_coin_shop_c, Mailbox>
                                                                (webFacade,
                                                                new CryptoFacade.serviceMethod<o_mailbox_event_coin_shop_c, i_mailbox_event_coin_shop_c>(webFacade.Service.P_MAILBOX_EVENT_COIN_SHOP_C),
                                                                new CryptoFacade.encryptServiceMethod(webFacade.Service.BeginSP_CALL_RAW),
                                                                new CryptoFacade.encryptServiceMethodEnd(webFacade.Service.EndSP_CALL_RAW),
                                                                new i_mailbox_event_coin_shop_c
                                                                {
                                                                    i_user_no = Player_Info.instance.User_no,
                                                                    i_event_key = Player_Info.instance.EventDungeonInfo.eventKey,
                                                                    i_shop_info_index = ShopIndex
                                                                });
        // The service call is awaited before its Value is read.
        yield return arEncrypt.coroutine;        

        var output = arEncrypt.Value;
        // Any non-OK result clears use so the player can retry. A mismatched event or shop key
        // clears the local event dungeon info, coin shortages show a message, and other codes go
        // to the shared error handler.
        if (output.o_result != (int)Defines.eInvenErrorCode.OK)
        {
            use = false;
            switch (output.o_result)
            {
                case (int)Defines.eInvenErrorCode.EventKey: //이벤트 키 맞지 않을때
                case (int)Defines.eInvenErrorCode.EventShopKey: //이벤트 샵 키가 맞지 않을 경우
                    Player_Info.instance.EventDungeonInfo.Clear();
                    break;
                case (int)Defines.eInvenErrorCode.NOT_EVENT_COIN: //이벤트코인이 부족  
                case (int)Defines.eInvenErrorCode.NOT_SHOP_COIN: //이벤트샵코인이 부족 
                    PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDungeon.NotEnough"));
                    break;

                default:
                    yield return RootScript.HandleLogicErrorWebService(output);
                    break;
            }
            yield break;
        }

        // The mail check is waited on before the coin count is updated and the message is shown.
        yield return StartCoroutine(MailManager.instance.Coroutine_MailCheck(true, false));

        // The remaining coin count reported by the server replaces the local value.
        Player_Info.instance.EventDungeonInfo.coin = output.o_remain_event_coin;

        PanelRoot.Show<UIPanel_Message_Confirm>().ShowMessage(LocaleString.Find("Lobby.EventDoungeonItem.Msg"));
        use = false;
    }

#endregion

}
